/*
 * Drives the player object from input. CFInput buttons trigger five timed attacks and, while
 * allowed, vertical moves, and the jump key starts a timed rise with gravity off. Each attack and
 * the jump run as coroutines that set a flag, wait a configured time and then clear it, and Update
 * refuses to start an action while its blocking flags are set. Attack state and damage values sit
 * in static fields, so every instance shares them and other classes can read them. Trigger
 * contacts toggle flight settings and which vertical moves are allowed, and boat triggers spawn an
 * effect at LevelManager positions.
 */
using UnityEngine;
using System.Collections;

public class PlayerController : MonoBehaviour {


/// <summary>
/// Start activates the first two entries, so the array needs at least two.
/// </summary>
public GameObject[] dirlight;
	
	public float runSpeed = 5.0f;
	public float walkSpeed = 1.0f;
	public float jumpSpeed = 7.0f;
	public float jumpHeight = 0.5f;
	public float turnAnglePerSec = 80.0f;
	public float WaitAfterDeath = 1.0f;
	public float timeOfAttack = 1.5f;
	public float timeOfAttack2 = 2.65f;
	public float timeOfAttack4 = 2.65f;
	public float timeOfAttack5 = 2.65f;
	
	public bool isbusy;
	
	public string goForwardKey = "w";
	public string goBackwardKey = "s";
	public string turnLeftKey = "a";
	public string turnRightKey = "d";
	public string jumpKey = "space";
	public string walk_runChange = "f";
	public string attack1Key = "e";
	public string attack2Key = "r";
	public string attack3Key = "t";
	
	public AnimationClip idleAnimation;
		public bool useIdleAnimation2;
		public AnimationClip idleAnimation2;
	public AnimationClip runAnimation;
		public bool useWalkAnimation;
		public AnimationClip walkAnimation;
			public bool walkIsDefault;
	public AnimationClip jumpAnimation;
	public float delayBeforeJump = 0f;
	public AnimationClip dieAnimation;
	public AnimationClip attackAnimation;
			public int damageFromAttack;
			public AudioClip SoundOfAttack;
		public bool useAtack2;
		public AnimationClip attackAnimation2;
			public int damageFromAttack2;
			public AudioClip SoundOfAttack2;
		public bool useAtack3;
		public AnimationClip attackAnimation3;
			public int damageFromAttack3;
			public float timeOfAttack3 = 2.65f;
			public AudioClip SoundOfAttack3;
		public bool useAtack4;
		public AnimationClip attackAnimation4;
			public int damageFromAttack4;
			public AudioClip SoundOfAttack4;
		public bool useAtack5;
		public AnimationClip attackAnimation5;
			public int damageFromAttack5;
			public AudioClip SoundOfAttack5;
	
	private LevelManager lvl;
	private EasyJoystick stick;
	
	public static int damage1;
	public static int damage2;
	public static int damage3;
	public static int damage4;
	public static int damage5;
	
		private System.Random randIdle;
		private bool chosenIdle;
	
	private bool walking;
	private bool turningR;
	private bool turningL;
	private bool jumping;
	private bool jumpingNow;
	
	/// <summary>
	/// These flags are static, so each attack has one flag shared by all instances, and each is
	/// true only while its AttackProcess coroutine is waiting.
	/// </summary>
	public static bool attack;
	public static bool attack2;
	public static bool attack3;
	public static bool attack4;
	public static bool attack5;
	
	private bool going;
	private bool dead;
	// Use this for initialization
	void Start () {
     	for (int i=0; i<2; i++)
        {
            dirlight[i].SetActive(true);
        }

        dirlight[0].SetActive(true);

	isbusy= false;

		damage1 = damageFromAttack;
		damage2 = damageFromAttack2;
		damage3 = damageFromAttack3;
		
		randIdle = new System.Random();
		if(walkIsDefault) walking = true;
	}
	// Update is called once per frame
	void Update () {

		// Holding Fire3 raises the player and holding Fire2 lowers it, at 10 units per second.
		// These checks run before the dead test, so they act even while dead. Trigger entries and
		// exits switch useAtack3 and useAtack2 to allow or block these moves.
		if(CFInput.GetButton ("Fire3") && useAtack3){
					transform.Translate(Vector3.up*Time.deltaTime*10);
		}
		
		if(CFInput.GetButton ("Fire2") && useAtack2){
					transform.Translate(Vector3.down*Time.deltaTime*10);
		}
		
		if(!dead){
			if(jumpingNow){
				// While jumpingNow is set the player rises at jumpSpeed per second, and
				// JumpProcess decides for how long.
				transform.Translate(0, jumpSpeed * Time.deltaTime, 0);
				}
			// jumping stays set for all of JumpProcess, so the key is ignored until the jump has
			// fully ended.
			if(Input.GetKeyDown(jumpKey) && !jumping){
				transform.animation.clip = jumpAnimation;
				transform.animation.Play();
				StartCoroutine(JumpProcess());
				}
			// An attack starts only when none of the first three is running, and Fire4 and Fire5
			// also wait on their own flags. The coroutine sets its flag before its first yield, so
			// a held button cannot restart the attack on the next frame.
			if(CFInput.GetButton ("Fire1") && !attack && !attack2 && !attack3){
				chosenIdle = false;
				transform.animation.clip = attackAnimation;
				transform.animation.Play();
				StartCoroutine(AttackProcess());
				}
				
				if(CFInput.GetButton ("Fire2") && !attack && !attack2 && !attack3 && useAtack2){
				chosenIdle = false;
				transform.animation.clip = attackAnimation2;
				transform.animation.Play();
				StartCoroutine(AttackProcess2());
				}
				
				if(CFInput.GetButton ("Fire3") && !attack && !attack2 && !attack3 && useAtack3){
				chosenIdle = false;
				transform.animation.clip = attackAnimation3;
				transform.animation.Play();
				StartCoroutine(AttackProcess3());
				}
				
				if(CFInput.GetButton ("Fire4") && !attack && !attack2 && !attack3 && !attack4 && useAtack4){
				chosenIdle = false;
				transform.animation.clip = attackAnimation4;
				transform.animation.Play();
				StartCoroutine(AttackProcess4());
				}
				
				if(CFInput.GetButton ("Fire5") && !attack && !attack2 && !attack3 && !attack5 && useAtack5){
				chosenIdle = false;
				transform.animation.clip = attackAnimation5;
				transform.animation.Play();
				StartCoroutine(AttackProcess5());
				}
		}
	}
	
		/// <summary>
		/// Uses the first LevelManager and Enemy found in the scene. It hides the enemy's animated
		/// object, spawns blood particles at the enemy, and disables cfpp. When isbusy is false it
		/// shows Cam2 for 5 seconds, then restores Cam1 and cfpp and calls the health and score
		/// updates. It then deactivates the enemy, and isbusy ends false either way.
		/// </summary>
		IEnumerator enemydead()
	{
		LevelManager lvl = FindObjectOfType(typeof(LevelManager)) as LevelManager;
		Enemy enemy = FindObjectOfType(typeof(Enemy)) as Enemy;
enemy.Objectwithanim.SetActive(false);
					Instantiate(lvl.blodParticles, enemy.EnemyPlayer.transform.position, enemy.EnemyPlayer.transform.rotation);
					lvl.cfpp.SetActive(false);
					
					if(!isbusy)
					{
					lvl.Cam1.enabled = false;
					lvl.Cam2.enabled = true;
					yield return new WaitForSeconds(5f);
					lvl.Cam1.enabled = true;
					lvl.Cam2.enabled = false;
						lvl.cfpp.SetActive(true);
						lvl.Updatehealths(20f);
						lvl.Updatehealthrs(5);
					lvl.UpdateScr(25);
						isbusy = true;
						
					}
					isbusy = false;
					
					enemy.EnemyPlayer.SetActive(false);
	}
	
	/// <summary>
	/// The dead guard makes repeated calls count once: a life is taken and DieAndAgain is started
	/// only on the first call, until the revival clears dead.
	/// </summary>
	void Die(){
		if(!dead){
			
			dead = true;
			animation.clip = dieAnimation;
			
			animation.wrapMode = WrapMode.Once;
			animation.Play();
			
			LevelManager.lives--;
			
			StartCoroutine(DieAndAgain());
		}
	}
	
	void OnTriggerEnter(Collider other)
	{
	LevelManager levelManagar = FindObjectOfType(typeof(LevelManager)) as LevelManager;
	EasyJoystick joystic = FindObjectOfType(typeof(EasyJoystick)) as EasyJoystick;
		// Upstop clears JoystickEvent.fly and sets the joystick's y gravity to zero. StopFly sets
		// fly, sets the gravity to 20, and blocks the downward move until OnTriggerExit restores
		// it.
		if(other.gameObject.tag == ("Upstop")){
			JoystickEvent.fly = false;
			joystic.yAxisGravity = 0;

		}
		if(other.gameObject.tag == ("StopFly")){
			JoystickEvent.fly = true;
			joystic.yAxisGravity = 20;
			useAtack2 = false;
	}		
	
	
		// STopUP blocks the upward move and sets the y gravity to zero, and OnTriggerExit turns
		// useAtack3 back on.
		if(other.gameObject.tag == ("STopUP")){
	
			useAtack3 = false;
			joystic.yAxisGravity = 0;
		}
		// Boat1 to Boat6 map to Innocents entries 19 to 24. An effect is spawned at the matching
		// entry and the touched boat is deactivated, so each boat fires once, and Innocents needs
		// at least 25 entries.
		if(other.gameObject.tag == ("Boat1")){
		Instantiate(levelManagar.backgroundeffect, levelManagar.Innocents[19].transform.position, levelManagar.Innocents[19].transform.rotation);
		other.gameObject.SetActive(false);
		}
		
		if(other.gameObject.tag == ("Boat2")){
		Instantiate(levelManagar.backgroundeffect, levelManagar.Innocents[20].transform.position, levelManagar.Innocents[20].transform.rotation);
		other.gameObject.SetActive(false);
		}
		if(other.gameObject.tag == ("Boat3")){
		Instantiate(levelManagar.backgroundeffect, levelManagar.Innocents[21].transform.position, levelManagar.Innocents[21].transform.rotation);
		other.gameObject.SetActive(false);
		}
		if(other.gameObject.tag == ("Boat4")){
		Instantiate(levelManagar.backgroundeffect, levelManagar.Innocents[22].transform.position, levelManagar.Innocents[22].transform.rotation);
		other.gameObject.SetActive(false);
		}
		if(other.gameObject.tag == ("Boat5")){
		Instantiate(levelManagar.backgroundeffect, levelManagar.Innocents[23].transform.position, levelManagar.Innocents[23].transform.rotation);
		other.gameObject.SetActive(false);
		}if(other.gameObject.tag == ("Boat6")){
		Instantiate(levelManagar.backgroundeffect, levelManagar.Innocents[24].transform.position, levelManagar.Innocents[24].transform.rotation);
		other.gameObject.SetActive(false);
		}
		
	}
	
	void OnTriggerExit(Collider other)
	{
		if(other.gameObject.tag == ("StopFly")){
			
			useAtack2 = true;
		}
			if(other.gameObject.tag == ("STopUP")){
			
			useAtack3 = true;
		}

	
	}
	
	/// <summary>
	/// After WaitAfterDeath seconds this refills LevelManager.playerH to playerMH and clears dead,
	/// so Update accepts input again.
	/// </summary>
	IEnumerator DieAndAgain(){
		yield return new WaitForSeconds(WaitAfterDeath);
		
		animation.Stop();
		LevelManager.playerH = LevelManager.playerMH;
		dead = false;
		
		animation.Play();
	}
	
	/// <summary>
	/// Worked timeline with delay 0, jumpHeight 0.5 and jumpSpeed 7: the player rises with gravity
	/// off for 0.5 s, about 3.5 units, then gravity returns. jumping clears 1 s later, so a new
	/// jump can start 1.5 s after the key press.
	/// </summary>
	IEnumerator JumpProcess(){
		jumping = true;
				
		yield return new WaitForSeconds(delayBeforeJump);
		jumpingNow = true;
		rigidbody.useGravity = false;
		
		yield return new WaitForSeconds(jumpHeight);
		rigidbody.useGravity = true;
		jumpingNow = false;			
		
		yield return new WaitForSeconds(jumpHeight * 2);
		jumping = false;						
	}
	
	IEnumerator AttackProcess(){
	
	
	// Only the first attack spawns backgroundeffect at levelManagar.target before it plays its
	// sound.
	LevelManager levelManagar = FindObjectOfType(typeof(LevelManager)) as LevelManager;
	Instantiate(levelManagar.backgroundeffect, levelManagar.target.transform.position, levelManagar.target.transform.rotation);

		attack = true;
		audio.clip = SoundOfAttack;
		audio.Play();
		yield return new WaitForSeconds(timeOfAttack);
attack = false;	
	}
	
		IEnumerator AttackProcess2(){
		attack2 = true;
		audio.clip = SoundOfAttack2;
		audio.Play();
		yield return new WaitForSeconds(timeOfAttack2);
			attack2 = false;	
	}
		IEnumerator AttackProcess3(){
		attack3 = true;
		audio.clip = SoundOfAttack3;
		audio.Play();
		yield return new WaitForSeconds(timeOfAttack3);
			attack3 = false;	
	}
		IEnumerator AttackProcess4(){
		attack4 = true;
		audio.clip = SoundOfAttack4;
		audio.Play();
		yield return new WaitForSeconds(timeOfAttack4);
			attack4 = false;	
	}
		IEnumerator AttackProcess5(){
		attack5 = true;
		audio.clip = SoundOfAttack5;
		audio.Play();
		yield return new WaitForSeconds(timeOfAttack5);
		attack5 = false;	
	}
}
