// Stand-in for the shooter kit's gun handler: the scope zoom that the level's zoom buttons change.
using UnityEngine;

public class GunHanddle : MonoBehaviour {
	public int zoom;

	public void ZoomAdjust(int steps) {
		zoom += steps;
	}
}
