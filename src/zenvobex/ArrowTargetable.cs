/*
 * Declares an empty component with no fields or behaviour.
 */
using UnityEngine;

namespace zenvobex
{
	public class ArrowTargetable : MonoBehaviour 
	{
		
	}
}
