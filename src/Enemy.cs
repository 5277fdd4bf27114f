/*
 * Drives one enemy: it idles or patrols, attacks once activated, takes hits from the player, and
 * dies with rewards and a short camera sequence. Update runs every frame as a chain of flag
 * checks. It clamps and regenerates health, handles death once, switches animation clips when
 * activation changes, chases the player, and patrols between the spawn point and PointToGo.
 * Activation comes from Activate and DeActivate, sent by EnemyField, or from any hit taken; while
 * active, the Attack coroutine repeats itself. Player health, bonuses and score live on
 * LevelManager, partly static and partly on the instance found in the scene.
 */
using UnityEngine;
using System.Collections;

public class Enemy : MonoBehaviour
{
    public bool Agressive;
    public float Health;
    public float MaxHeath;
    public bool EnableRegeneration;
    public float RegenerationPerSecond = 0.15f;
    public float TimeBetweenTakingDamage = 1.0f;
    public float TimeBetweenAttacks = 1.0f;
    public int Damage;
    public float MovementSpeed = 1.0f;
    public Transform target2;
    public AnimationClip idleAnimation;
    public AnimationClip runAnimation;
    public AnimationClip attackAnimation;
    public AnimationClip dieAnimation;
	public GameObject Objectwithanim;
    public GameObject EnemyPlayer;
    public movementType Movement;
    public Vector3 PointToGo;
	public bool isbusy;
    public int ScoreForKilling;
    public int BonusesForKilling;
    public int AddHealthForKilling;
    public int RemoveHealthForKilling;
    public AudioClip sound_fail;
    public AudioClip soundScreeming;
    /// <summary>
    /// Set for five seconds by waitSeconds after either sound clip starts.
    /// </summary>
    bool soundPlayed = false;
    /// <summary>
    /// Set while a TakeDamage coroutine waits out TimeBetweenTakingDamage; OnTriggerStay starts no
    /// new hit while it is set.
    /// </summary>
    bool takingDamage = false;
    bool dead = false;
    /// <summary>
    /// activeEn says whether the enemy fights. onceActive and onceNotActive make the attack and
    /// calm branches in Update run once per change rather than every frame. onceNotActive starts
    /// true so the calm branch does not run before the first activation.
    /// </summary>
    bool activeEn = false;
    bool onceActive = false;
    bool onceNotActive = true;
    bool plNear = false;
    public bool goodAttack = false;
    /// <summary>
    /// False while the patrol heads to PointToGo, true while it heads back to startPoint.
    /// </summary>
    bool toPoint = false;
    Vector3 startPoint;
    bool move = false;
	/// <summary>
	/// Once set, the run clip is not restarted by the first-move check in Update.
	/// </summary>
	bool firstMove = false;
	[HideInInspector]
    public LevelManager lvl;
	[HideInInspector]
	public eatbutton eat;
    /// <summary>
    /// Reference time for the patrol interpolation; it is shifted rather than reset, so the enemy's
    /// position stays continuous.
    /// </summary>
    float startTime;
    Transform target;
    public float dist;
    /// <summary>
    /// Generation counter for Attack; each run keeps the value it started with and stops
    /// rescheduling once the counter moves on.
    /// </summary>
    int attackChain = 0;


    void Start()
    {
        // Needs an object tagged Player in the scene when Start runs; this target is later used
        // only for the chase distance.
        target = GameObject.FindGameObjectWithTag("Player").transform;
        // The spawn position is one end of the patrol line; PointToGo is the other.
        startPoint = transform.position;
        startTime = Time.time;
        soundPlayed = false;

    }
    void Play_FailSound()
    {
        // Stop comes first, so the isPlaying check passes and the one-shot fail clip replaces any
        // scream.
        audio.Stop();
        if (!audio.isPlaying)
        {
            audio.clip = sound_fail;
            audio.volume = 1.0f;
            audio.loop = false;
            audio.Play();
            StartCoroutine("waitSeconds");
        }
    }
    void Play_Screeming()
    {

        // A scream already playing goes on; any other clip is stopped for it.
        if (audio.clip != soundScreeming)
            audio.Stop();
        if (!audio.isPlaying)
        {
            audio.clip = soundScreeming;
            audio.volume = 1.0f;
            audio.loop = true;
            audio.Play();
            StartCoroutine("waitSeconds");
        }
    }
    IEnumerator waitSeconds()
    {
        soundPlayed = true;
        yield return new WaitForSeconds(5);
        soundPlayed = false;
    }
	
/// <summary>
/// Started once per death from Update. It hides Objectwithanim and lvl.cfpp. Unless isbusy is set,
/// it plays the player's Attack3 clip and shows Cam2 with blood at lvl.target for five seconds. It
/// then restores Cam1 and cfpp and adds score and health on top of what Update already gave.
/// EnemyPlayer is deactivated at the end in either case.
/// </summary>
IEnumerator enemydead()
	{
	
		LevelManager lvl = FindObjectOfType(typeof(LevelManager)) as LevelManager;
		PlayerController player = FindObjectOfType(typeof(PlayerController)) as PlayerController;
		Objectwithanim.SetActive(false);
		lvl.cfpp.SetActive(false);
		if (isbusy == false) {
			player.animation.Play ("Attack3");
			lvl.Cam1.enabled = false;
			lvl.Cam2.enabled = true;
			Instantiate(lvl.blodParticles, lvl.target.transform.position, lvl.target.transform.rotation);
			yield return new WaitForSeconds(5);
			player.animation.Stop();
			lvl.Cam1.enabled = true;
			lvl.Cam2.enabled = false;
			lvl.cfpp.SetActive(true);
			lvl.Updatehealths(20f);
			lvl.Updatehealthrs(5);
			lvl.UpdateScr(25);
			isbusy = true;	
		}
		isbusy = false;
		EnemyPlayer.SetActive(false);
		

	}
    void Update()
    {
        // Health above MaxHeath, for example from the Inspector, is cut back before regeneration
        // runs.
        if (Health > MaxHeath)
        {
            Health = MaxHeath;
        }
        if (EnableRegeneration == true)
        {
            // A dead enemy, at 0 or below, does not come back before the death check below.
            if (Health < MaxHeath && Health > 0)
            {
                // Example: at the default 0.15 per second, an enemy at 9 of 10 health needs about
                // 6.7 seconds to refill.
                Health += RegenerationPerSecond * Time.deltaTime;
            }
        }
        // Nine blocks follow, one per layer from 13 to 21; they are identical except for the
        // LevelManager flag each clears. dead is set first, so at most one block runs, and only
        // once. An EnemyPlayer on any other layer gets no death handling and keeps acting at zero
        // health.
        if (Health <= 0 && dead == false && EnemyPlayer.gameObject.layer == 13)
        {
			
            dead = true;
            animation.clip = dieAnimation;
            animation.wrapMode = WrapMode.Once;
            animation.Play();
            LevelManager lvl = FindObjectOfType(typeof(LevelManager)) as LevelManager;
            lvl.UpdateScr(25);
            lvl.Updatehealths(15f);
            lvl.Updatehealthrs(10);
			lvl.snake = false;
			StartCoroutine(enemydead());
            Play_FailSound();
            // Rewards go to LevelManager's static counters. For example, AddHealthForKilling 10
            // and RemoveHealthForKilling 3 give the player a net 7.
            LevelManager.bonuses += BonusesForKilling;
            LevelManager.playerH += AddHealthForKilling;
            LevelManager.playerH += (-RemoveHealthForKilling);
        }
        if (Health <= 0 && dead == false && EnemyPlayer.gameObject.layer == 14)
        {
            dead = true;
            animation.clip = dieAnimation;
            animation.wrapMode = WrapMode.Once;
            animation.Play();
            LevelManager lvl = FindObjectOfType(typeof(LevelManager)) as LevelManager;
            lvl.UpdateScr(25);
            lvl.Updatehealths(15f);
            lvl.Updatehealthrs(10);
            lvl.elephant = false;
            StartCoroutine(enemydead());
            Play_FailSound();
            LevelManager.bonuses += BonusesForKilling;
            LevelManager.playerH += AddHealthForKilling;
            LevelManager.playerH += (-RemoveHealthForKilling);
        }
        if (Health <= 0 && dead == false && EnemyPlayer.gameObject.layer == 15)
        {
            dead = true;
            animation.clip = dieAnimation;
            animation.wrapMode = WrapMode.Once;
            animation.Play();
            LevelManager lvl = FindObjectOfType(typeof(LevelManager)) as LevelManager;
            lvl.UpdateScr(25);
            lvl.Updatehealths(15f);
            lvl.Updatehealthrs(10);
			lvl.cheetah = false;
			StartCoroutine(enemydead());
            Play_FailSound();
            LevelManager.bonuses += BonusesForKilling;
            LevelManager.playerH += AddHealthForKilling;
            LevelManager.playerH += (-RemoveHealthForKilling);
        }
        if (Health <= 0 && dead == false && EnemyPlayer.gameObject.layer == 16)
        {
            dead = true;
            animation.clip = dieAnimation;
            animation.wrapMode = WrapMode.Once;
            animation.Play();
            LevelManager lvl = FindObjectOfType(typeof(LevelManager)) as LevelManager;
            lvl.UpdateScr(25);
            lvl.Updatehealths(15f);
            lvl.Updatehealthrs(10);
            lvl.bear = false;
			StartCoroutine(enemydead());
            Play_FailSound();
            LevelManager.bonuses += BonusesForKilling;
            LevelManager.playerH += AddHealthForKilling;
            LevelManager.playerH += (-RemoveHealthForKilling);
        }
        if (Health <= 0 && dead == false && EnemyPlayer.gameObject.layer == 17)
        {
            dead = true;
            animation.clip = dieAnimation;
            animation.wrapMode = WrapMode.Once;
            animation.Play();
            LevelManager lvl = FindObjectOfType(typeof(LevelManager)) as LevelManager;
            lvl.UpdateScr(25);
            lvl.Updatehealths(15f);
            lvl.Updatehealthrs(10);
			lvl.tiger = false;
			StartCoroutine(enemydead());
            Play_FailSound();
            LevelManager.bonuses += BonusesForKilling;
            LevelManager.playerH += AddHealthForKilling;
            LevelManager.playerH += (-RemoveHealthForKilling);
        }
        if (Health <= 0 && dead == false && EnemyPlayer.gameObject.layer == 18)
        {
            dead = true;
            animation.clip = dieAnimation;
            animation.wrapMode = WrapMode.Once;
            animation.Play();
            LevelManager lvl = FindObjectOfType(typeof(LevelManager)) as LevelManager;
            lvl.UpdateScr(25);
            lvl.Updatehealths(15f);
            lvl.Updatehealthrs(10);
			lvl.lion = false;
			StartCoroutine(enemydead());
            Play_FailSound();
            LevelManager.bonuses += BonusesForKilling;
            LevelManager.playerH += AddHealthForKilling;
            LevelManager.playerH += (-RemoveHealthForKilling);
        }
        if (Health <= 0 && dead == false && EnemyPlayer.gameObject.layer == 19)
        {
            dead = true;
            animation.clip = dieAnimation;
            animation.wrapMode = WrapMode.Once;
            animation.Play();
            LevelManager lvl = FindObjectOfType(typeof(LevelManager)) as LevelManager;
            lvl.UpdateScr(25);
            lvl.Updatehealths(15f);
            lvl.Updatehealthrs(10);
			lvl.Wildhuman = false;
			StartCoroutine(enemydead());
            Play_FailSound();
            LevelManager.bonuses += BonusesForKilling;
            LevelManager.playerH += AddHealthForKilling;
            LevelManager.playerH += (-RemoveHealthForKilling);
        }
        if (Health <= 0 && dead == false && EnemyPlayer.gameObject.layer == 20)
        {
            dead = true;
            animation.clip = dieAnimation;
            animation.wrapMode = WrapMode.Once;
            animation.Play();
            LevelManager lvl = FindObjectOfType(typeof(LevelManager)) as LevelManager;
            lvl.UpdateScr(25);
            lvl.Updatehealths(15f);
            lvl.Updatehealthrs(10);
			lvl.HorseFighter = false;
			StartCoroutine(enemydead());
            Play_FailSound();
            LevelManager.bonuses += BonusesForKilling;
            LevelManager.playerH += AddHealthForKilling;
            LevelManager.playerH += (-RemoveHealthForKilling);
        }
		if (Health <= 0 && dead == false && EnemyPlayer.gameObject.layer == 21)
		{
			dead = true;
			animation.clip = dieAnimation;
			animation.wrapMode = WrapMode.Once;
			animation.Play();
			LevelManager lvl = FindObjectOfType(typeof(LevelManager)) as LevelManager;
			lvl.UpdateScr(25);
			lvl.Updatehealths(15f);
			lvl.Updatehealthrs(10);
			lvl.Dragon = false;
			StartCoroutine(enemydead());
			Play_FailSound();
			LevelManager.bonuses += BonusesForKilling;
			LevelManager.playerH += AddHealthForKilling;
			LevelManager.playerH += (-RemoveHealthForKilling);
		}

		// move is set near the end of Update, so this starts the run clip on the frame after
		// patrol first begins.
		if (move == true && firstMove == false)
        {
			firstMove = true;
            animation.clip = runAnimation;
            animation.wrapMode = WrapMode.Loop;
            animation.Play();
        }
        // Runs on the first frame after activation ends and restores the patrol or idle clip.
        if (activeEn == false && onceNotActive == false && dead == false)
        {
            onceNotActive = true;
            onceActive = false;
            if (Movement == movementType.MovingBetweenPoints)
            {
                animation.clip = runAnimation;
                animation.wrapMode = WrapMode.Loop;
            }
            else
            {
                animation.clip = idleAnimation;
                animation.wrapMode = WrapMode.Loop;
            }
            animation.Play();
        }
        // When the player's health reaches zero, the enemy stands down: activeEn is cleared, the
        // calm clip plays, and Attack stops rescheduling.
        if (activeEn == true && LevelManager.playerH <= 0 && dead == false)
        {
            activeEn = false;
            onceNotActive = true;
            onceActive = false;
            if (Movement == movementType.MovingBetweenPoints)
            {
                animation.clip = runAnimation;
                animation.wrapMode = WrapMode.Loop;
            }
            else
            {
                animation.clip = idleAnimation;
                animation.wrapMode = WrapMode.Loop;
            }
            animation.Play();
        }

        // Runs on the first frame of each activation and switches to the looping attack clip.
        if (activeEn == true && onceActive == false && dead == false)
        {

            onceNotActive = false;
            onceActive = true;
            animation.clip = attackAnimation;
            animation.wrapMode = WrapMode.Loop;
            animation.Play();
            // Attack reschedules itself every TimeBetweenAttacks while active and alive, so it is
            // started only once per activation; a new activation ends the chain of the last one.
            attackChain++;
            StartCoroutine("Attack");
            Play_Screeming();
           
           
        }

        if (activeEn == true && dead == false && LevelManager.playerH > 0)
        {

            transform.LookAt(GameObject.FindGameObjectWithTag("Player").transform);
            Transform player = GameObject.FindGameObjectWithTag("Player").transform;
            // The offset to the player on the ground gives the direction, and the step's size grows
            // with distance. The move is applied in world space.
            Vector3 offset = new Vector3(player.position.x - this.transform.position.x, 0.0f, player.position.z - this.transform.position.z);
            // dist is the full 3D distance to the target found in Start, while the offset is flat;
            // closing in stops at 10 units. Example: 20 units away at 60 frames per second, this
            // frame moves about 0.33 units, and the step shrinks as the gap closes.
            dist = Vector3.Distance(target.position, transform.position);
            if(dist >= 10.0f){
                transform.position += offset * Time.deltaTime;     
            
            }

            // Called every chase frame; once the looping scream is playing, the checks inside
            // leave it alone.
            Play_Screeming();
        }
        // Arriving within 1 unit of either end reverses the patrol and sets the timer used for
        // interpolation so the way back starts where the enemy is.
        if (CheckPoints(transform.position, PointToGo) == true && toPoint == false)
        {
            toPoint = true;
            // Example: with MovementSpeed 2, arriving 0.8 units short of PointToGo sets startTime
            // 0.4 seconds back. The return leg then starts with journey equal to 0.8 divided by
            // the line length, which is 0.8 units from PointToGo.
            startTime = Time.time - Vector3.Distance(transform.position, PointToGo) / MovementSpeed;

        }
        if (CheckPoints(transform.position, startPoint) == true && toPoint == true)
        {
            toPoint = false;
            startTime = Time.time - Vector3.Distance(transform.position, startPoint) / MovementSpeed;
        }
        // Vector3.Lerp clamps journey to the range 0 to 1, so the enemy rests exactly at an end
        // until CheckPoints flips toPoint.
        if (activeEn == false && dead == false && Movement == movementType.MovingBetweenPoints)
        {
            move = true;
            if (toPoint == false)
            {

                float distCovered = (Time.time - startTime) * MovementSpeed;
                float journeyLength = Vector3.Distance(startPoint, PointToGo);
                float journey = distCovered / journeyLength;
                transform.position = Vector3.Lerp(startPoint, PointToGo, journey);
                transform.LookAt(PointToGo);
            }
            else
            {
                float distCovered = (Time.time - startTime) * MovementSpeed;
                float journeyLength = Vector3.Distance(startPoint, PointToGo);
                float journey = distCovered / journeyLength;
                transform.position = Vector3.Lerp(PointToGo, startPoint, journey);
                transform.LookAt(startPoint);
            }
        }
        else
        {
            // Taken while active, while dead, or when Movement is not MovingBetweenPoints.
            move = false;
            // The patrol's timer stands still meanwhile, so patrol goes on from where it stopped.
            startTime += Time.deltaTime;
        }

    }
    /// <summary>
    /// True when the points are within 1 unit on every axis, which is a cube rather than a sphere:
    /// (0,0,0) and (1,1,1) match although they are 1.73 apart.
    /// </summary>
    bool CheckPoints(Vector3 first, Vector3 second)
    {
        if (Mathf.Abs(first.x - second.x) <= 1.0f)
        {
            if (Mathf.Abs(first.y - second.y) <= 1.0f)
            {
                if (Mathf.Abs(first.z - second.z) <= 1.0f)
                {
                    return true;
                }
                else
                {
                    return false;
                }
            }
            else
            {
                return false;
            }
        }
        else
        {
            return false;
        }
    }
    void OnTriggerStay(Collider other)
    {


        // A TakeDamage coroutine sets takingDamage before its first yield, inside StartCoroutine,
        // so the later checks in this same call see it. attack wins over attack2, which wins over
        // attack3, and at most one hit lands per TimeBetweenTakingDamage.
        if (other.gameObject.tag == "Player")
        {

            if (PlayerController.attack == true && takingDamage == false)
            {
                StartCoroutine(TakeDamage());
            }

            if (PlayerController.attack2 == true && takingDamage == false)
            {
                StartCoroutine(TakeDamage2());
            }

            if (PlayerController.attack3 == true && takingDamage == false)
            {
                StartCoroutine(TakeDamage3());
            }
        }
    }

    void OnTriggerEnter(Collider other)
    {

        if (other.gameObject.tag== "Player")
        {
            // goodAttack marks the player as inside this enemy's own collider; Attack deals damage
            // only while it is set.
            goodAttack = true;
        }
    }

    void OnTriggerExit(Collider other)
    {

        if (other.gameObject.tag == "Player")
        {
            goodAttack = false;
        }
    }

    /// <summary>
    /// Sent by EnemyField through SendMessage. A non-aggressive enemy ignores it, though a hit in
    /// TakeDamage still activates it.
    /// </summary>
    public void Activate()
    {
        if (Agressive)
        {
            activeEn = true;
        }
    }
    /// <summary>
    /// Clears activeEn only for aggressive enemies; a non-aggressive enemy activated by a hit stays
    /// active.
    /// </summary>
    public void DeActivate()
    {
        if (Agressive)
        {
            activeEn = false;
        }
    }
    /// <summary>
    /// Deals Damage once per TimeBetweenAttacks while the player is in range, then restarts itself.
    /// Damage is taken both from the static LevelManager.playerH and through Updatehealth, and
    /// blood spawns at lvl.target. chain holds this run's generation, so after the wait the loop
    /// ends if the enemy was deactivated, died, or was reactivated.
    /// </summary>
    IEnumerator Attack()
    {
        int chain = attackChain;
        if (activeEn == true && dead == false && goodAttack == true)
        {
            LevelManager.playerH -= Damage;
            LevelManager lvl = FindObjectOfType(typeof(LevelManager)) as LevelManager;
            Instantiate(lvl.blodParticles, lvl.target.transform.position, lvl.target.transform.rotation);
            lvl.Updatehealth(Damage);

        }

        yield return new WaitForSeconds(TimeBetweenAttacks);
        if (activeEn == true && dead == false && chain == attackChain)
            StartCoroutine(Attack());

    }
    /// <summary>
    /// Subtracts PlayerController.damage1 and forces activeEn on regardless of Agressive. It spawns
    /// lvl.BloodParticle at target2, then blocks further hits for TimeBetweenTakingDamage.
    /// </summary>
    IEnumerator TakeDamage()
    {
        activeEn = true;
        takingDamage = true;
        Health -= PlayerController.damage1;
        LevelManager lvl = FindObjectOfType(typeof(LevelManager)) as LevelManager;
        Instantiate(lvl.BloodParticle,target2.transform.position, target2.transform.rotation);
        yield return new WaitForSeconds(TimeBetweenTakingDamage);
        takingDamage = false;
    }

    /// <summary>
    /// Same as TakeDamage but with damage2; here the blood spawns before health changes.
    /// </summary>
    IEnumerator TakeDamage2()
    {
        activeEn = true;
        takingDamage = true;
        LevelManager lvl = FindObjectOfType(typeof(LevelManager)) as LevelManager;
        Instantiate(lvl.BloodParticle, target2.transform.position, target2.transform.rotation);
        Health -= PlayerController.damage2;
        yield return new WaitForSeconds(TimeBetweenTakingDamage);
        takingDamage = false;
    }

    /// <summary>
    /// Same as TakeDamage but with damage3.
    /// </summary>
    IEnumerator TakeDamage3()
    {
        activeEn = true;
        takingDamage = true;
        Health -= PlayerController.damage3;
        LevelManager lvl = FindObjectOfType(typeof(LevelManager)) as LevelManager;
        Instantiate(lvl.BloodParticle, target2.transform.position, target2.transform.rotation);
        yield return new WaitForSeconds(TimeBetweenTakingDamage);
        takingDamage = false;
    }
        
}
