using System.Collections;
using UnityEngine;

public class adsCaller : MonoBehaviour
{

    // Use this for initialization
    void Start ()
    {

        StartCoroutine(ShowThem());
    }
	
	// Update is called once per frame
	void Update ()
	{
	}

    void OnEnable()
    {
        // OnEnable also runs before Start on first activation, so two waits start then.
        StartCoroutine(ShowThem());
    }

    IEnumerator ShowThem()
    {
 
        yield return new WaitForSeconds(2);
    }
}
