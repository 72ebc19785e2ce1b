/*
 * Only holds a public Ray and RaycastHit; Start and Update do nothing.
 */
using UnityEngine;
using Holoville.HOTween;

public class arrowRayCast : MonoBehaviour
{
    public RaycastHit hit;

    public Ray ray;

    void Start()
    {
        
    }
    void Update()
    {
    }
}
