/*
 * Jitters the object's local position by random offsets within a 0.7 radius for one second, then
 * pins it to a fixed local position.
 */
using UnityEngine;

public class shakerCS : MonoBehaviour
{
    private float shake = 1f;
    private float shakeAmount = 0.7f;
    private float decreaseFactor = 1.0f;
    // Use this for initialization
    void Start()
    {

    }

    // Update is called once per frame
    void Update()
    {

        if (shake > 0)
        {
            print(Random.insideUnitSphere);
            transform.localPosition = Random.insideUnitSphere * shakeAmount;
            // Shake starts at 1 and only ever decreases, so shaking happens once per component.
            shake -= Time.deltaTime * decreaseFactor;
        }
        else
        {
            shake = 0f;
            transform.localPosition = new Vector3(7.089314f, 1.06163f, -30.49245f);
        }
    }// update
}// cs
