using UnityEngine;

public class PlayerControl : MonoBehaviour, IResetLevel {
	[HideInInspector]
	public bool facingRight = true;
	[HideInInspector]
	public bool jump;
	bool applyJumpBoost;
	float jumpBoostTimer;
	Transform groundCheck;
	Transform groundCheck2;
	Transform groundCheck3;
	public bool grounded;
	
	public float moveForce = 365f;
	public float maxSpeed = 10f;
	public float jumpForce = 900f;

	public float jumpGravity = 1.6f;
	public float jumpBoostGravity = 0.4f;

	public float jumpBoostDuration = 0.3f;

	public bool playerAlive = true;

	private Animator anim;

	private bool prevJumpButtonState;

	public bool horizontalReversed;

	AudioSource SoundJump;
	AudioSource SoundDeath;

	Animator animator;

	/// <summary>
	/// Needs children groundCheck, groundCheck2 and groundCheck3, and at least two AudioSources:
	/// the first for jump, the second for death.
	/// </summary>
	void Awake()
	{
		groundCheck = transform.Find("groundCheck");
		groundCheck2 = transform.Find("groundCheck2");
		groundCheck3 = transform.Find("groundCheck3");
		
		SoundJump = GetComponents<AudioSource> () [0];
		SoundDeath = GetComponents<AudioSource> () [1];

		animator = GetComponent<Animator> ();
	}
	
	
	void Update()
	{
		// Input and gravity changes stop while a comment pauses or a reset is pending.
		if(GameManager.IsPausing() || GameManager.WillReset()){
			return;
		}

		// Grounded if any of the three lines from the centre hits the Ground layer.
		grounded = Physics2D.Linecast(transform.position, groundCheck.position, 1 << LayerMask.NameToLayer("Ground")) ||
			Physics2D.Linecast(transform.position, groundCheck2.position, 1 << LayerMask.NameToLayer("Ground")) ||
				Physics2D.Linecast(transform.position, groundCheck3.position, 1 << LayerMask.NameToLayer("Ground"));
		
		animator.SetBool ("in_air",!grounded);

		// Check if a jump is needed
		bool jumpButtonState = Input.GetAxisRaw("Vertical")>0;
		
		// Jumps only on the press edge, so holding the button never rejumps.
		if(!prevJumpButtonState){
			if(jumpButtonState && grounded){
				jump = true;
				applyJumpBoost = true;
				jumpBoostTimer = jumpBoostDuration;
				SoundJump.Play();
			}
		}

		// Holding jump keeps gravity low for up to jumpBoostDuration, e.g. 0.4 against 1.6 is a
		// quarter, so release shortens the jump.
		if(applyJumpBoost && jumpButtonState && jumpBoostTimer>0.0f){
			rigidbody2D.gravityScale = jumpBoostGravity;
			jumpBoostTimer -= Time.deltaTime;
		}else{
			applyJumpBoost = false;
			rigidbody2D.gravityScale = jumpGravity;
		}
		prevJumpButtonState = jumpButtonState;
    }
    
    
    void FixedUpdate()
    {
        float h;
		if (playerAlive) {
			h = Input.GetAxisRaw ("Horizontal");
		
		// Mirrors the controls when horizontalReversed is set.
		if(horizontalReversed){
				h*=-1f;
			}
			
		}else{
			// A dead player gets no input, but existing motion is still damped.
			h=0f;
		}
        // If the player is changing direction (h has a different sign to velocity.x) or hasn't reached maxSpeed yet...
        if(h * rigidbody2D.velocity.x < maxSpeed)
		{
				rigidbody2D.AddForce(Vector2.right * h * moveForce);
        }
        // If the player's horizontal velocity is greater than the maxSpeed...
        if(Mathf.Abs(rigidbody2D.velocity.x) > maxSpeed)
            // ... set the player's velocity to the maxSpeed in the x axis.
            rigidbody2D.velocity = new Vector2(Mathf.Sign(rigidbody2D.velocity.x) * maxSpeed, rigidbody2D.velocity.y);
       
        
        
        // With no input, x velocity loses 30% every physics step.
        if(Mathf.Abs(h)<=0.05f){
			
			rigidbody2D.velocity = new Vector2(rigidbody2D.velocity.x*0.7f,rigidbody2D.velocity.y);
				

				}
			
			
			// Tilts with speed, 20 degrees at maxSpeed.
			transform.localRotation = Quaternion.AngleAxis(rigidbody2D.velocity.x/maxSpeed*20f,new Vector3(0,0,1));
		
		animator.SetFloat("abs_speed",Mathf.Abs(rigidbody2D.velocity.x));
		
        // If the input is moving the player right and the player is facing left...
        if(h > 0 && !facingRight)
		{
            // ... flip the player.
			Flip();
		}
        // Otherwise if the input is moving the player left and the player is facing right...
        else if(h < 0 && facingRight)
		{
            // ... flip the player.
			Flip();
		}
        
        // If the player should jump...
        if(jump)
        {
            // Add a vertical force to the player.
            rigidbody2D.AddForce(new Vector2(0f, jumpForce));
            
            // Make sure the player can't jump again until the jump conditions from Update are satisfied.
            jump = false;
        }
	}

		/// <summary>
		/// With the collider disabled the body falls through, pushed against gravity first; gravity
		/// -50 gives an upward jumpForce.
		/// </summary>
		public void killPlayer(){
		playerAlive = false;
		animator.SetTrigger("is_dead");
		animator.SetBool("dead",true);
		rigidbody2D.fixedAngle = false;
		SoundDeath.Play();
		
		
		GetComponent<PolygonCollider2D>().enabled = false;
		
		
		float currentGravityDir = Mathf.Sign(GameObject.Find("LevelSettings").GetComponent<LevelSettings>().gravity);
		rigidbody2D.AddForce(new Vector2(0f,jumpForce)*-1*currentGravityDir);
		
	}
	
	/// <summary>
	/// Position and velocity are not restored here.
	/// </summary>
	public void ResetLevel(){
		playerAlive = true;
		animator.SetTrigger("is_alive");
		animator.SetBool("dead",false);
		rigidbody2D.fixedAngle = true;
		GetComponent<PolygonCollider2D>().enabled = true;
	}
	
	void Flip()
	{
		// Switch the way the player is labelled as facing.
		facingRight = !facingRight;
		
		// Multiply the player's x local scale by -1.
		Vector3 theScale = transform.localScale;
		// Negating x scale mirrors the sprite and its children.
		theScale.x *= -1;
		transform.localScale = theScale;
	}
}
