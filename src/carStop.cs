/*
 * Moves a character along an SWS minimalMove path and sets its pace from its distance to the
 * "Player"-tagged object: walk at speed 4 beyond 20 units, run at speed 8 with a looping scream
 * from 10 to 20. When the player's hierarchy touches its trigger, it stops, plays "Death", passes
 * health and score to LevelManager, spawns blood and a background effect, and swaps cameras for
 * three seconds if no swap is already running. It then hides EnemyPlayer. example5 is the only
 * serialized holder that the code uses.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.UI;

public class carStop : MonoBehaviour {

	[System.Serializable]
	public class ExampleClass1
	{
		public GameObject walkerPrefab;
		public GameObject pathPrefab;
		public bool done;
	}


	[System.Serializable]
	public class ExampleClass2
	{
		public SWS.splineMove moveRef;
		public string pathName1;
		public string pathName2;
	}


	[System.Serializable]
	public class ExampleClass3
	{
		public SWS.splineMove moveRef;
	}


	[System.Serializable]
	public class ExampleClass4
	{
		public SWS.splineMove moveRef;
	}

	[System.Serializable]
	public class ExampleClass5
	{
		public SWS.minimalMove moveRef;
	}


	[System.Serializable]
	public class ExampleClass6
	{
		public SWS.splineMove moveRef;
		public GameObject target;
		public bool done;
	}

	public ExampleClass5 example5;

	//minimal
	private SWS.minimalMove minimove;
	/// <summary>
	/// Static, so every carStop shares it and it holds the distance from whichever instance updated
	/// last.
	/// </summary>
	public static float dist ;
	private Transform target;

	public Canvas failWind;
	public static bool failed = false;
	private PlayerController player;
	private LevelManager lvl;
	public AudioClip sound_fail;
	public AudioClip soundScreeming;
	private bool soundPlayed;
	bool isbzi = true;
	[HideInInspector]
	public Animation anim;
	public Transform blood;
	public bool isbusy;
	public GameObject EnemyPlayer;

	// Use this for initialization
	void Start () {
		isbzi = true;
		failWind = failWind.GetComponent<Canvas>();
		soundPlayed = false;
		anim = GetComponent<Animation>();
		player = FindObjectOfType(typeof(PlayerController)) as PlayerController;
		lvl = FindObjectOfType(typeof(LevelManager)) as LevelManager;
		// The target is found once in Start, so a Player that is spawned later is not picked up.
		target = GameObject.FindGameObjectWithTag("Player").transform;
}
	



	void Play_FailSound () {
	
		audio.Stop();
		if (!audio.isPlaying) 
		{		
			audio.clip = sound_fail;
			audio.volume = 1;
			audio.loop = false;
			audio.Play();
			StartCoroutine("waitSeconds");
		}
	}

	/// <summary>
	/// While the scream is playing, audio.isPlaying stays true, so the clip is not restarted each
	/// frame that Update calls this.
	/// </summary>
	void Play_Screeming () {

		// A scream already playing goes on; any other clip is stopped for it.
		if (audio.clip != soundScreeming)
			audio.Stop();
		if (!audio.isPlaying) {		

			audio.clip = soundScreeming;
			audio.volume = 1;
			audio.loop = true;
			audio.Play();
			StartCoroutine("waitSeconds");
		}
	}

	/// <summary>
	/// soundPlayed is true for five seconds after each clip starts.
	/// </summary>
	IEnumerator waitSeconds() {
		soundPlayed = true;
		yield return new WaitForSeconds(5);
		soundPlayed = false;
	}

	/// <summary>
	/// The camera swap runs only when isbusy is false. Either way, cfpp is shown again, isbusy ends
	/// as false and EnemyPlayer is hidden.
	/// </summary>
	IEnumerator enemydead()
	{   
		LevelManager lvl = FindObjectOfType(typeof(LevelManager)) as LevelManager;
		Instantiate (lvl.blodParticles, blood.transform.position, blood.transform.rotation);
		Instantiate (lvl.backgroundeffect, lvl.target.transform.position, lvl.target.transform.rotation);

		if (isbusy == false) 
		{
			lvl.cfpp.SetActive (false);
			lvl.Cam1.enabled = false;
			lvl.Cam2.enabled = true;
			yield return new WaitForSeconds (3);
			lvl.Cam1.enabled = true;
			lvl.Cam2.enabled = false;
			isbusy = true;
		}
		lvl.cfpp.SetActive (true);
		isbusy = false;
		EnemyPlayer.SetActive (false);
	}



	void Update () {
		
		dist = Vector3.Distance(target.position , transform.position);

		if (dist > 20) 
		{
			anim.Play ("Walk");
			example5.moveRef.ChangeSpeed (4);
		}

		// Within 10 units neither branch runs, so the last animation and speed stay in effect.
		if (dist <= 20 && dist >10) 
		{
			

			anim.Play ("Run");
			example5.moveRef.ChangeSpeed (8);
			Play_Screeming();
		}
		
	}
	void FixedUpdate () {
	}


	 void OnTriggerEnter(Collider collision)
	{
		// Checks the root's tag so that a hit on any child collider of the player counts.
		if (collision.transform.root.CompareTag ("Player")) 
		{
			example5.moveRef.ChangeSpeed (0.0f);
			StartCoroutine (enemydead ());
	    	anim.Play("Death");			
	    	lvl.Updatehealths (15);
			lvl.UpdateScr (25);
			Play_FailSound();


		} 
	}








}
