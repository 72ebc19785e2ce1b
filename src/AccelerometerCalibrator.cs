using UnityEngine;

public class AccelerometerCalibrator : MonoBehaviour {

	private static Vector3 FirstInput;

	public static Vector3 CalliberatedInput;

	// Use this for initialization
	void Start () {

		FirstInput = Vector3.zero;
	}
	
	// Update is called once per frame
	void Update () {

		// Offset by the tilt stored at the last Calliberate call; raw until then.
		CalliberatedInput = Input.acceleration - FirstInput;
	
	}

	public static void Calliberate()
	{
		FirstInput = Input.acceleration;
	}
}
