using UnityEngine;

/// <summary>
/// Escorted civilian: starts following after a delay, walks to target, takes hits, and ends the
/// level as a loss or a win.
/// </summary>
public class civillanCinematics : MonoBehaviour {

    public AudioClip hitSound, DeathSound;
    public NavMeshAgent self;
    
	public bool isEscapeLevel=false;
	public bool isKeyLevel=false;
	public GameObject target;
	public Animator anim;
	public GameObject safeArea;
	bool checkPointReached=false;
	public float health;
	public GameObject healthBar;
	public bool ismovingPartnerLevel;
	private float totalHealth=15f;
	public bool startedFollowing=false;
	bool firsttime=true;
	bool alive=true;
	// Use this for initialization
	void Start () {
		self.enabled=true;
		anim.SetInteger("State",0);
		// Following begins 18 seconds after start, whatever happens first.
		Invoke("EnableFollowing",18f);
	}
	
	// Update is called once per frame
	void Update () {
		// Keeping the Rigidbody awake lets trigger contacts keep firing while the civilian stands
		// still.
		this.GetComponent<Rigidbody>().WakeUp();
		// alive is cleared by the death blow; a dead civilian follows no more and keeps its death
		// animation.
		if(startedFollowing && alive)
		{
			// The agent is re-enabled every frame, so disabling it elsewhere has no lasting effect
			// while following.
			self.enabled=true;
			if(self.enabled)
			{
				self.destination=target.transform.position;
			}
			// Within 2 units the civilian idles (State 0); otherwise it walks (State 1).
			if(self.remainingDistance<=2f)
			{
			 	anim.SetInteger("State",0);
                if (safeArea == target && firsttime)
                {
                }
		               
			} 
			else{
				anim.SetInteger("State",1);
			}
			
			float lerpTime=2f;
		    Quaternion targetRotation = Quaternion.LookRotation( target.transform.position -this.gameObject.transform.position);
		        // Turns toward the target at a rate of twice deltaTime, independent of the agent's
		        // steering.
		        this.gameObject.transform.rotation =  Quaternion.Slerp( this.gameObject.transform.rotation, targetRotation, Time.deltaTime * lerpTime);
		}
		if(healthBar!=null){
			// The bar's width is the remaining fraction: 10 of 15 health gives 0.667. At zero, the
			// y and z scale are zeroed too.
			healthBar.transform.localScale=new Vector3((health/totalHealth),1,1);
		if(health==0){
			healthBar.transform.localScale=new Vector3((health/totalHealth),0,0);
		}
		} 		
	}
	
	void OnTriggerEnter(Collider collision)
	{
		if(collision.gameObject.tag==Constants.TANK3D_TAG_ENEMY_WEAPON){
		// Health must already be zero or below for a hit to kill, so the blow that brings it to
		// zero only counts as a hit. The alive flag stops gameOver from firing twice.
		if(health<=0f)
		{
		    if(alive)
		    {
                playSound(hitSound);
                playSound(DeathSound);
                alive = false;
                anim.SetInteger("State", 2);
                GameObject.FindGameObjectWithTag("Hud").GetComponent<HudScript_old>().gameOver();
                ismovingPartnerLevel = false;
            }

		    }
		    else{
		        playSound(hitSound);
                anim.SetBool("GotHit", true);
                // Health drops by one per enemy-weapon trigger, regardless of weapon.
                health--;
                self.enabled = true;
            }
		}
		if(collision.gameObject.tag==Constants.TANK3D_TAG_ESCAPE_CHECKPOINT)
		{
			this.reachSafeArea();
		}
		
	}
	public void reachSafeArea()
	{
        checkPointReached = true;
        // From here on the civilian walks to the safe area. The level is reported complete at
        // once, not on arrival.
        target =safeArea;

		GameObject.FindGameObjectWithTag("Hud").GetComponent<HudScript_old>().lvlComplete(true);
	}
	private void playSound(AudioClip sound)
	{
		this.gameObject.GetComponent<AudioSource>().PlayOneShot(sound);
	}
	public void  EnableFollowing()
	{
		startedFollowing=true;
	}
}
