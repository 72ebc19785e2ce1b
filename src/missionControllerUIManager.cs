using UnityEngine;

/// <summary>
/// Both methods are empty; attaching the component has no effect.
/// </summary>
public class missionControllerUIManager : MonoBehaviour {

	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}
}
