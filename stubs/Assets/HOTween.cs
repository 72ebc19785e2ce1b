// Stand-in for the HOTween tweening library's namespace, which scripts import and do not call.
namespace Holoville.HOTween {
	public static class HOTween {
	}
}
