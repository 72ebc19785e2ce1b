/*
 * Walks a character toward targetPosition and then stands and shoots. Until it is within 1 unit of
 * that point, Update turns and moves it on the horizontal plane, with gravity decided by
 * GroundChecking. After that it faces target and keeps ShootingSound playing. Unity adds the
 * required CharacterController and DamageManager when they are missing.
 */
using UnityEngine;

[RequireComponent(typeof(CharacterController))]
[RequireComponent(typeof(DamageManager))]
public class MoveTo : MonoBehaviour{
	public float GravityMult = 1f;
	public float Slip = 10f;
	public float Speed = 3f;
	public string ShootingPose = "walk";
	
	public string idle = "Idle";
	public string Aim = "AimDown";
	public float DistanceToGround = 0.1f;
	public float damage;
	
	private float fallvelocity;
	private Vector3 moveDirection;
	
	public Transform target;
	public Transform Myself;
	public AudioClip[] footstepSound;
	public GameObject targetPosition;
	public int timethink;
	private int state;
	private bool reachedTarget;
	
	private AudioSource source;
	public AudioClip ShootingSound;
	
	private float posY;

    private CharacterController characterController;
    private bool isGrounded;

   
	void Awake(){
		source = transform.GetComponent<AudioSource>();
	}
    void Start()
    {
		reachedTarget = false;
        if (Myself == null)
        {
            Myself = gameObject.transform;
        }
        characterController = GetComponent<CharacterController>();
        if (Myself.animation)
        {
            Myself.animation.CrossFade(Aim, 0.3f);
        }
		posY = transform.position.y;
		print ("PosY: " + posY);
    }
	void Update(){
			if(!reachedTarget){
				isGrounded = GroundChecking();
				Quaternion targetRotation;
				Vector3 vo;
				Vector3 tp = targetPosition.transform.position;
				// Using this object's own height keeps the turn and the movement horizontal, so a
				// higher or lower target does not tilt it.
				tp.Set(targetPosition.transform.position.x, transform.position.y, targetPosition.transform.position.z);
				targetRotation = Quaternion.LookRotation ((tp - transform.position).normalized);
				transform.rotation = Quaternion.Lerp (transform.rotation, targetRotation, Time.deltaTime * 5); 
				
				if (Myself.animation) Myself.animation.CrossFade(ShootingPose,0.3f);
				
				vo = 
				(tp - transform.position).normalized;
				// Slip sets how fast the direction eases toward the target; higher values turn
				// more sharply.
				moveDirection = Vector3.Lerp (moveDirection, vo, Time.deltaTime * Slip); 
				// The vertical part is replaced by fallvelocity, so Move scales it by Speed as
				// well.
				moveDirection.y = fallvelocity; 
				characterController.Move ( moveDirection * Speed * Time.deltaTime);
				 	
                // With GravityMult 1 and a 0.02 s frame, fallvelocity drops by 1.8 on each
                // airborne frame and resets to 0 on the ground.
                if (!isGrounded){fallvelocity -= 90 * GravityMult * Time.deltaTime;
				}
				else{
					fallvelocity = 0;
				}
				if(Vector3.Distance(transform.position, tp) <= 1){
					// reachedTarget is never cleared, so the shooting branch runs for the rest of
					// this object's life.
					reachedTarget = true;
				}
			}
			else{
			transform.LookAt(target);
			if (Myself.animation) Myself.animation.CrossFade(ShootingPose,0.3f);
			if (animation) animation.Play("walk");
			source = gameObject.GetComponent<AudioSource>();
			source.clip = ShootingSound;
			if(!source.isPlaying){
				source.Play();
			}
		}

    }
    public bool GroundChecking()
    {
        if (collider)
        {
            if (characterController.isGrounded)
            {
                return true;
            }
            RaycastHit hitInfo;
            // The ray starts at the collider's center and reaches DistanceToGround + 0.1, which is
            // 0.2 units by default.
            if (Physics.Raycast(collider.bounds.center, -Vector3.up, out hitInfo, DistanceToGround + 0.1f))
            {
                return true;
            }
        }
        return false;
    }
}
