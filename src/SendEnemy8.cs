using UnityEngine;

public class SendEnemy8 : MonoBehaviour 
{
		

	public GameObject enemy;

	// Use this for initialization
	void Start () 
	{
	
	}
	
	// Update is called once per frame
	void Update () 
	{

	// Each frame the dying clip plays, the linked enemy is activated, spawning the next one.
	if(gameObject.animation.IsPlaying("ARCH_Dying"))
		{
			enemy.SetActive(true);
		}
	}
}
