// Stand-in for the first-person input script of Unity's standard character assets: a player
// component that the level enables once the objective is read. The host's input moves nothing here.
using UnityEngine;

public class FPSInputController : MonoBehaviour {
}
