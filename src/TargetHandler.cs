/*
 * Every 15 seconds this hides targets 0 to 6 and shows one at random; select repeats by scheduling
 * itself again through Invoke.
 */
using System;
using Holoville.HOTween;
using UnityEngine;
using UnityEngine.UI;

public class TargetHandler :MonoBehaviour
{

    public GameObject[] Targets;

    private int i;
	// Use this for initialization
	void Start ()
	{
        this.Invoke("select",15);
	}

    void select()
    {
        for (i = 0; i <= 6; i++)
        {
            Targets[i].SetActive(false);
        }
        // The integer overload of Range excludes its max, so this picks 0 to 6.
        i = UnityEngine.Random.Range(0, 7);
        Targets[i].SetActive(true);
        this.Invoke("select", 15);
    }
	
	// Update is called once per frame
	void Update () {
	
	}
}
