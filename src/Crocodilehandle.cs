/*
 * Loops a NavMeshAgent through the points array, giving it the next point once it is within half a
 * unit of its current one.
 */
using UnityEngine;

public class Crocodilehandle : MonoBehaviour {

	public Transform[] points;
	private int Destpoint = 0;
	private NavMeshAgent agent;

	void Start () {
		agent = GetComponent<NavMeshAgent>();
		agent.autoBraking = false;
		GotoNextPoint();
	}

	void GotoNextPoint() {
		if (points.Length == 0)
			return;
		agent.destination = points[Destpoint].position;
		// Wraps back to 0 after the last point.
		Destpoint = (Destpoint + 1) % points.Length;
	}

	void  Update (){
		if (agent.remainingDistance < 0.5)
			GotoNextPoint();
	}
}
