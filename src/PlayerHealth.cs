/*
 * Tracks the player's health in static fields shared by all instances. ApplyDamage lowers hp,
 * Update sets isDead once hp reaches 0, and Start resets both.
 */
using UnityEngine;

public class PlayerHealth : MonoBehaviour 
{
	
	public GameObject Player;
	public static float hp = 100f;
	private RectTransform rectTrans;
	public GameObject GOFuel;
	public static bool isDead;
	
	private float fuel = 60f;
	private float fuelDeduct = 2f;
	
	
	private void Awake()
	{
		rectTrans = GOFuel.GetComponent<RectTransform>();
	}
    // Use this for initialization
    void Start()
    {
		isDead = false;
		hp = 100f;
        
    }
    public void ApplyDamage(float damage)
    {
        // Hits after death are ignored, but the last hit can push hp below 0; for example, 10
        // minus 25 gives -15.
        if (PlayerHealth.hp <= 0f)
            return;
        PlayerHealth.hp -= damage;
    }
	// Update is called once per frame
	void Update () 
	{

		if(PlayerHealth.hp <= 0.0f)
		{
			isDead = true;
			return;
	
		}
	}

}
