/*
 * Runs a per-frame state machine for a character, keyed on cruttentStatus, while dead is false.
 * Each state branch sets currentanimation and drives the NavMeshAgent: between petrolpoints,
 * toward hidingpoint, or turning to face player and spawning bullets through fireray. The states
 * hand off in a cycle. changeingposition and runtohide switch to firing when the agent is within 1
 * unit of its target. Firing drops to hiding after its fourth shot, and hiding returns to firing
 * after a random wait. Start must resolve player from targettag before firing can run.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using System;

public class neweeen : MonoBehaviour {
    /// <summary>
    /// Waypoints indexed by currentindex. The petrol, relaxedpetrol and changeingposition states
    /// index this array, so it must be non-empty for them.
    /// </summary>
    public GameObject[] petrolpoints;
	/// <summary>
	/// Parallel to petrolpoints and read at currentindex, so it must be at least as long. A value
	/// of 1 makes relaxedpetrol stop and idle at that waypoint.
	/// </summary>
	public int[] relaxingpoint;
	public int currentindex = 0;
	public int previousindex = 0;
	public Status cruttentStatus;

	public bool flag;
	public bool flag5;
	private string currentanimation;
    public string targettag;
    private bool dead = false;
    private bool pointchange;
	/// <summary>
	/// Counts shots fired; once it exceeds 3 the character switches to hiding.
	/// </summary>
	public int shotfired;
	private float timer = 0f;
	private float timer1 = 0f;
	private float timer2 = 0f;
	/// <summary>
	/// Seconds of firing between shots.
	/// </summary>
	public float firingrate = 3f;
	public GameObject firingpositionmain;
	public GameObject firingposition;
	public GameObject bullet;
	public GameObject player;	
	private float hidingtimer;
	public GameObject hidingpoint;
	/// <summary>
	/// Maximum random tilt, in degrees, applied to each shot on the x and y axes.
	/// </summary>
	public float accuracy;
	/// <summary>
	/// Set while the character is idling at a relaxing waypoint during relaxedpetrol.
	/// </summary>
	public bool flag2 = false;
	public float ideltimer;
	public float standwhilepetroltime;
    void Start()
    {
        Debug.Log("asdasdasd");
        // The firing branch and fireray dereference player, so a tag that matches nothing breaks
        // them.
        player =GameObject.FindGameObjectWithTag(targettag);
        if (this.transform.name == "Human")
        {
          
            currentanimation = "ShootStraight";
        }
        else
        {
            currentanimation = "CrouchRun";
        }

        // Only the patrol states need a starting destination; the other states set their own in
        // Update.
        if (cruttentStatus == Status.petrol || cruttentStatus == Status.relaxedpetrol)
        {
            this.gameObject.GetComponent<NavMeshAgent>().SetDestination(petrolpoints[currentindex].transform.position);
        }
    }
	
	// Update is called once per frame
	void Update()
    {
        Debug.DrawRay(transform.position, GameObject.FindGameObjectWithTag(targettag).transform.position, Color.red);
        if (!dead)
        {
            // Animation changes made by the branches below take effect on the next frame's Play.
            animation.Play(currentanimation);

			// The branches are separate ifs, not else-ifs. A state set by one branch can therefore
			// run its own branch later in the same frame, e.g. arriving here switches to firing
			// and fires on this very frame.
			if (cruttentStatus == Status.changeingposition)
			{
                this.gameObject.GetComponent<NavMeshAgent>().enabled = true;
                // Ensures a new waypoint is picked only once per move; entering hiding resets this
                // guard.
                if (!pointchange) { 
                    pointchange = true;
					currentanimation = "walking";
                   
                    this.gameObject.GetComponent<BoxCollider>().center = new Vector3(0f, 0.5f, 0.15f);
                    this.gameObject.GetComponent<BoxCollider>().size = new Vector3(0.63f, 1f, 0.79f);
                    // Rerolls until the index differs from the last one. For example, with 3
                    // points and previous 1, Range(0,3) yields 0 to 2 until it is not 1. With one
                    // point the loop is skipped and that point is reused.
                    while (currentindex == previousindex && petrolpoints.Length > 1)
                    {
                         this.currentindex=UnityEngine.Random.Range(0, petrolpoints.Length);
					}
					previousindex=currentindex;
					this.gameObject.GetComponent<NavMeshAgent>().SetDestination(petrolpoints[currentindex].transform.position);
                 }

				if (Vector3.Distance(this.transform.position, petrolpoints[currentindex].transform.position) < 1f)
				{
                  
                    cruttentStatus = Status.firing;
				}
				
			}

			if (cruttentStatus == Status.petrol)
			{
                this.gameObject.GetComponent<NavMeshAgent>().enabled = true;
                if (this.transform.name == "commander")
                {
                    currentanimation = "Move_Walk225";
                }
                else
                {
                    currentanimation = "RelaxedWalk";
                }
                this.gameObject.GetComponent<NavMeshAgent>().speed = 1f;
                // Arriving within 1 unit advances to the next waypoint and wraps around. For
                // example, with 4 points, index 3 becomes 0.
                if (Vector3.Distance(this.transform.position, petrolpoints[currentindex].transform.position) < 1f)
				{
					currentindex++;
					if (currentindex >= petrolpoints.Length)
					{
						currentindex = 0;
					}
					this.gameObject.GetComponent<NavMeshAgent>().SetDestination(petrolpoints[currentindex].transform.position);
				}

			}

            if (cruttentStatus == Status.relaxedpetrol)
            {
                if (Vector3.Distance(this.transform.position, petrolpoints[currentindex].transform.position) < 1f)
                {
                    Debug.Log("relax : " + relaxingpoint[currentindex]);
                    // The index is advanced even when stopping, so once idling ends the agent
                    // heads to the next waypoint.
                    if (relaxingpoint[currentindex] == 1)
                    {
                        currentanimation = "Idle";
                        this.gameObject.GetComponent<NavMeshAgent>().enabled = false;
                        flag2 = true;
                    }
                    else
                        currentanimation = "RelaxedWalk";
                    currentindex++;
					if (currentindex >= petrolpoints.Length)
					{
						currentindex = 0;
					}

					// Skips SetDestination while the agent is disabled; the idle timer below sets
					// it instead.
					if(this.gameObject.GetComponent<NavMeshAgent>().enabled)
				   this.gameObject.GetComponent<NavMeshAgent>().SetDestination(petrolpoints[currentindex].transform.position);
                }
                if (flag2)
                {
                   
                    // Counts idle time until standwhilepetroltime is reached, then re-enables the
                    // agent.
                    ideltimer += Time.deltaTime;
                    if (ideltimer >= standwhilepetroltime)
                    {
                        ideltimer = 0;
                        this.gameObject.GetComponent<NavMeshAgent>().enabled = true;
                        flag2 = false;
                        currentanimation = "RelaxedWalk";
                        if (this.gameObject.GetComponent<NavMeshAgent>().enabled)
                            this.gameObject.GetComponent<NavMeshAgent>().SetDestination(petrolpoints[currentindex].transform.position);
                    }

                }
            }

			if (cruttentStatus == Status.idel)
			{
				currentanimation = "Idle";
                this.gameObject.GetComponent<NavMeshAgent>().enabled = false;
            }


			if (cruttentStatus == Status.holdingcaptive)
			{
				currentanimation = "Standing";
			}
			if (cruttentStatus == Status.runtohide)
            {
                this.gameObject.GetComponent<NavMeshAgent>().enabled = true;
                if (this.transform.name == "commander")
                {
                    currentanimation = "Move_Sprint450";
                    this.gameObject.GetComponent<NavMeshAgent>().speed = 5;
                }
                else
                {
                    currentanimation = "CrouchRun";
                    this.gameObject.GetComponent<NavMeshAgent>().speed = 3;
				}
                this.gameObject.GetComponent<BoxCollider>().center = new Vector3(0f, 0.5f, 0.15f);
                this.gameObject.GetComponent<BoxCollider>().size = new Vector3(0.63f, 1f, 0.79f);
                // The destination is reassigned every frame while this state holds.
                this.gameObject.GetComponent<NavMeshAgent>().SetDestination(hidingpoint.transform.position);
				if (Vector3.Distance(this.transform.position, hidingpoint.transform.position) < 1f)
				{
					cruttentStatus = Status.firing;
				}
				
			}
			
			if (cruttentStatus == Status.firing)
			{
                this.gameObject.GetComponent<BoxCollider>().center = new Vector3(0.11f, 0.77f, 0.02f);
                this.gameObject.GetComponent<BoxCollider>().size = new Vector3(0.52f, 1.62f, 0.36f);
                this.currentanimation = "ShootStraight";
				// Zeroing y limits the turn to yaw. The turn limit Time.time * 2 grows with play
				// time, e.g. up to 20 degrees per frame at 10 seconds.
				Vector3 diff = player.transform.position - this.transform.position;
				diff.y = 0;
				this.transform.rotation = Quaternion.RotateTowards(this.transform.rotation, Quaternion.LookRotation(diff), Time.time * 2);
				
					// The first shot comes only after firingrate seconds in this state, e.g. 3
					// seconds at the default.
					timer += Time.deltaTime;
					if (timer > firingrate)
					{
						timer = 0;
						fireray();
					}
			}

			if (cruttentStatus == Status.hiding)
			{
				
				currentanimation = "Crouch";
                this.gameObject.GetComponent<BoxCollider>().center = new Vector3(0f, 0.5f, 0.15f);
                this.gameObject.GetComponent<BoxCollider>().size = new Vector3(0.63f, 1f, 0.79f);
                timer1 += Time.deltaTime;
				// The threshold is rerolled every frame as an integer from 6 to 9, so the time
				// spent hiding varies.
				if (timer1 > UnityEngine.Random.Range(6, 10))
				{
					timer1 = 0;
					this.cruttentStatus = Status.firing;
					pointchange = false;
				}
			}


			// Checked after every branch, so a shot fired earlier in this frame counts. The switch
			// to hiding happens on the fourth shot.
			if (shotfired > 3)
			{
				shotfired = 0;
				cruttentStatus = Status.hiding;
				pointchange = false;
			}
		}

	}
        
   
	/// <summary>
	/// Waits one second, then switches to runtohide. This only works when started as a coroutine.
	/// </summary>
	IEnumerator delaytochangestate()
	{
		yield return new WaitForSeconds(1f);
		cruttentStatus = Status.runtohide;
	}
	/// <summary>
	/// The states that Update switches on.
	/// </summary>
	public enum Status
	{
		firing,
		hiding,
		changeingposition,
		idel,
		runtohide,
		petrol,
		holdingcaptive,
		relaxedpetrol

	}



	/// <summary>
	/// Counts a shot and aims firingpositionmain at player. It then tilts firingposition randomly
	/// by up to accuracy degrees on x and y and spawns bullet at that pose. Finally it zeroes
	/// firingposition's local rotation so the spread does not add up across shots.
	/// </summary>
	public void fireray()
	{
		shotfired++;
		firingpositionmain.transform.LookAt(player.transform);
		firingposition.transform.Rotate(UnityEngine.Random.Range(-accuracy, accuracy), UnityEngine.Random.Range(-accuracy, accuracy), 0f);
		Instantiate(bullet, firingposition.transform.position, firingposition.transform.rotation);
		firingposition.transform.localEulerAngles = new Vector3(0f, 0f, 0f);
	}


}
