/*
 * Runs one timed mission. Start reads the MadLevel argument string to set the time limit, move
 * rhino to a spawn point and choose which soldiers and enemies are active. Update counts the timer
 * down, redraws the score and timer texts, and turns power, targets and the remaining time into
 * levelDecsion. levelDecsion then picks a win, lose or congratulation canvas. UpdatePower,
 * UpdateTarget, UpdateScr and Updatelvld are the public methods that change this shared state. The
 * coroutines show canvases for a fixed time, or swap cameras while the "Jump Low" animation plays.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.UI;

public class Missions : MonoBehaviour
{
	/// <summary>
	/// Set to 1 by deathslowmotion, two seconds after that coroutine starts.
	/// </summary>
	[HideInInspector]
	public int ntarget ;
	public GameObject ragdoll;
	public int totalpower;
	public GameObject[] setpower;
	public Canvas[] Canvases;
	public GameObject[] enemy ;
	public GameObject[] enemy2 ;
	public GameObject[] enemy3 ;
	public int speed;
	public GameObject[] arowLoc;
	public GameObject german;
	public bool isBusy;
	public Text scoretext;
	public Text timetext;
	public GameObject[] targettext;
	/// <summary>
	/// Raised by one each time a started Destry coroutine finishes its three-second wait.
	/// </summary>
	public int value = 1;
	/// <summary>
	/// Starts at 101 and is lowered by UpdatePower. Each band of ten below 90 shows one setpower
	/// segment, and 1 or less sets levelDecsion to 0, the lose case.
	/// </summary>
	public int power = 101;
	public float dist;
	private float timeRemaining;
	public float totalTime;
	private float timeConsumed;
	/// <summary>
	/// Counts down from 10 seconds in Update and stops once it is at or below 0.
	/// </summary>
	public float timebomb = 10f;
	/// <summary>
	/// Set to 24 in Start and lowered by UpdateTarget. When time runs out, 21 or fewer means a win,
	/// and each count from 23 to 0 starts a camera swap.
	/// </summary>
	public int targets;
	public int totaltargets;

	public int scorePoints;
	public int prevScore;
	public int levelScore;
	public int l ;
	/// <summary>
	/// Read by Update as -1 no result yet, 0 lose, 1 win, 3 and 4 the two congratulation screens.
	/// Updatelvld adds to it.
	/// </summary>
	public int levelDecsion;
	private bool completed;
	public Transform rhino;
	/// <summary>
	/// Lowered by one each time a ShowTimeWarning run finishes.
	/// </summary>
	int lvl1;
	int ragdollSpawns;
	int lvl3;
	int powerHints;
	int lvl5;
	int lvl6;
	int lvl7;
	int lvl8;
	int lvl9;
	int lvl10;
	int lvl11;
	int lvl12;

	/// <summary>
	/// Raised after each forest canvas run; Update starts forest only while this is 0.
	/// </summary>
	int forestShows;
	/// <summary>
	/// Raised by HidePowerHint only when power is below 20, which gates the second eat hint in
	/// UpdatePower.
	/// </summary>
	int lowPowerHints;
	int lvl15;
	int lvl16;
	int lvl17;
	int lvl18;
	int lvl19;
	int lvl20;



	public float currentslowmo ;
	public float slowtimeallowed;
	public int party ;

	public GameObject joysticks;
	public GameObject[] soliders;
	public Camera cam2;
	public Camera cam;
	public GameObject body2;
	public GameObject blodParticles;

	public GameObject[] walls;

	/// <summary>
	/// The level-specific blocks run after every soldier, enemy3, setpower and canvas has been
	/// reset, so each mission only switches on what it needs.
	/// </summary>
	void Start ()
	{
		cam2.enabled = false;
		value = 1;
		// GetInt gives 0 when the key was never saved, so the first level starts from a score of
		// 0.
		prevScore  = PlayerPrefs.GetInt ("TotalScore");
		scorePoints = prevScore;
		totalpower = power;
		// None of Update's checks for 0, 1, 3 or 4 match -1, so no screen shows until something
		// changes it.
		levelDecsion = -1;
		// timeRemaining is still its default 0 here, so the timer text reads 0 until the first
		// Update redraws it.
		SetTimerText();
        Setscore();
        settargets();
		// The loop reads indices 0 to 9, so soliders needs at least ten entries.
		l = 0;
		while(l<10)
		{
			soliders[l].SetActive(false);
			l++;
		}
		for (int i = 0; i < 3;i++) 
		{
			targettext[i].SetActive(true);
		}
		for (int i = 0; i < 10; i++) 
		{
			enemy [i].SetActive (true);
		}
		for (int i = 0; i < 6; i++) 
		{
			enemy2 [i].SetActive (true);
	    }
		for (int i = 0; i < 6; i++) 
		{
			enemy3 [i].SetActive (false);
		}
		for (int i = 0; i < 10; i++) 
		{
			setpower [i].SetActive (false);
		}
			for (int i = 0; i < 10; i++) 
		{
			Canvases [i].enabled = false;
		}
		// Canvases 3 and 5 are the only canvases left enabled when a mission starts.
		Canvases [3].enabled = true;
		Canvases [5].enabled = true;
		// Three targets must be removed (24 to 21) before time runs out for the timeout to count
		// as a win.
		targets = 24;



		// If the argument matches none of M1 to M11, timeRemaining stays 0, and the first Update
		// sets levelDecsion to 0 because 24 targets are still left.
		if (MadLevelManager.MadLevel.arguments == "M1") {
			timeRemaining = 60;
		}

		if (MadLevelManager.MadLevel.arguments == "M2") {
			timeRemaining = 100;
		    // From M2 on, mission Mn moves rhino to arowLoc[n - 2]; M1 keeps its scene position.
		    rhino.transform.position = arowLoc [0].transform.position;
		}

		if (MadLevelManager.MadLevel.arguments == "M3") {
			timeRemaining = 100;
			rhino.transform.position = arowLoc [1].transform.position;
			soliders[2].SetActive(true);
			soliders[5].SetActive(true);
		}
		if (MadLevelManager.MadLevel.arguments == "M4") {
			timeRemaining = 100;
			rhino.transform.position = arowLoc [2].transform.position;
			soliders[2].SetActive(true);
			soliders[5].SetActive(true);
			soliders[3].SetActive(true);
			soliders[4].SetActive(true);
		}
		if (MadLevelManager.MadLevel.arguments == "M5") {
			timeRemaining = 200;
			rhino.transform.position = arowLoc [3].transform.position;
			soliders[1].SetActive(true);
			soliders[6].SetActive(true);
			soliders[9].SetActive(true);
		}
		if (MadLevelManager.MadLevel.arguments == "M6") {
			rhino.transform.position = arowLoc [4].transform.position;
		    timeRemaining = 200;
			soliders[1].SetActive(true);
			soliders[6].SetActive(true);
			soliders[7].SetActive(true);
			soliders[8].SetActive(true);
			soliders[9].SetActive(true);
		}
		if (MadLevelManager.MadLevel.arguments == "M7") {
			timeRemaining = 200;
		    rhino.transform.position = arowLoc [5].transform.position;
			soliders[7].SetActive(true);
			soliders[8].SetActive(true);
			soliders[3].SetActive(true);
			soliders[4].SetActive(true);
		}
		if (MadLevelManager.MadLevel.arguments == "M8") {
			timeRemaining = 200;
		    rhino.transform.position = arowLoc [6].transform.position;
			soliders[1].SetActive(true);
			soliders[6].SetActive(true);
			soliders[7].SetActive(true);
			soliders[8].SetActive(true);
			soliders[9].SetActive(true);
			soliders[2].SetActive(true);
			soliders[3].SetActive(true);
			soliders[4].SetActive(true);
			soliders[5].SetActive(true);
		}
		if (MadLevelManager.MadLevel.arguments == "M9") {
			timeRemaining = 200;
			rhino.transform.position = arowLoc [7].transform.position;

		}
		// M10 activates soldiers 1 to 9, and Update turns its timeout into levelDecsion 3 instead
		// of 1 or 0.
		if (MadLevelManager.MadLevel.arguments == "M10") {
			soliders[1].SetActive(true);
			soliders[6].SetActive(true);
			soliders[7].SetActive(true);
			soliders[8].SetActive(true);
			soliders[9].SetActive(true);
			soliders[2].SetActive(true);
			soliders[3].SetActive(true);
			soliders[4].SetActive(true);
			soliders[5].SetActive(true);
			timeRemaining = 200;
			rhino.transform.position = arowLoc [8].transform.position;
		}
		if (MadLevelManager.MadLevel.arguments == "M11") {
			timeRemaining = 300;
			enemy[1].SetActive(true);
			enemy[2].SetActive(true);
			enemy[3].SetActive(true);
			enemy[4].SetActive(true);
			enemy[5].SetActive(true);
			enemy[6].SetActive(true);
			enemy[7].SetActive(true);
			enemy[8].SetActive(true);
			enemy[9].SetActive(true);
			enemy[10].SetActive(true);

		}
		// Saved after the mission block so that timeConsumed in Update equals the time used so
		// far.
		totalTime = timeRemaining;
		totaltargets = targets;
	}
		/// <summary>
		/// Each collider on layer 10 that enters is hidden, and the fixed set of walls 0 to 3 and
		/// enemy 0 to 9 is swapped for enemy3 0 to 5.
		/// </summary>
		void OnTriggerEnter(Collider other)
		{
		if (other.gameObject.layer == 10) {
			other.gameObject.SetActive (false);
			walls [0].SetActive (false);
			walls [1].SetActive (false);
			walls [2].SetActive (false);
			walls [3].SetActive (false);   
			enemy [0].SetActive (false);
			enemy [1].SetActive (false);
			enemy [2].SetActive (false);
			enemy [3].SetActive (false);
			enemy [4].SetActive (false);
			enemy [5].SetActive (false);
			enemy [6].SetActive (false);
			enemy [7].SetActive (false);
			enemy [8].SetActive (false);
			enemy [9].SetActive (false);
			enemy3 [1].SetActive (true);
			enemy3 [0].SetActive (true);
			enemy3 [2].SetActive (true);
			enemy3 [3].SetActive (true);
			enemy3 [4].SetActive (true);
			enemy3 [5].SetActive (true);
	

	
		}
	}


	public void settargets()
	{
	}

	public void Setscore ()
	{
		// Shows prevScore; UpdateScr keeps scorePoints equal to it.
		scoretext.text = (prevScore).ToString ();
	}
	public void SetTimerText()
	{
		// "f0" rounds to whole seconds, so 59.6 remaining shows as 60.
		timetext.text = timeRemaining.ToString ("f0");
	}

	/// <summary>
	/// Saves scorePoints under TotalScore, which Start reads back, so the score carries over into
	/// the next level.
	/// </summary>
	private void MarkLevelCompleted ()
	{
		MadLevelManager.MadLevelProfile.SetCompleted (MadLevelManager.MadLevel.currentLevelName, true);
		PlayerPrefs.SetInt ("TotalScore", scorePoints);
		completed = true;
	}
	/// <summary>
	/// Shows cam2 and plays "Jump Low" at 0.9 speed for four seconds, then restores the main camera
	/// and joysticks. It sets isBusy to true, the state Update checks before starting joystickr on
	/// the next, even count.
	/// </summary>
	IEnumerator joystick()
	{   
		cam.enabled = false;
		cam2.enabled = true;
		isBusy = true;
		joysticks.SetActive (false);
		german.GetComponent<Animation>().Play("Jump Low");
		german.animation["Jump Low"].speed = 0.9f;
		yield return new WaitForSeconds (4f);
		cam.enabled = true;
		cam2.enabled = false;
		joysticks.SetActive (true);
		isBusy = true;
	}

	/// <summary>
	/// Mirrors joystick but sets isBusy to false, which allows joystick to start again on the next
	/// odd count.
	/// </summary>
	IEnumerator joystickr()
	{    
		isBusy = false;
		cam.enabled = false;
		cam2.enabled = true;
		joysticks.SetActive (false);
		german.GetComponent<Animation>().Play("Jump Low");
		german.animation["Jump Low"].speed = 0.9f;
	  	yield return new WaitForSeconds (4f);
		joysticks.SetActive (true);
		cam2.enabled = false;
		cam.enabled = true;
		isBusy = false;
	}

	IEnumerator Destry()
	{     
		yield return new WaitForSeconds (3f);
		value = value + 1;
	}

	IEnumerator deathslowmotion()
	{     
		yield return new WaitForSeconds (2f);
		ntarget = 1;
	}

	/// <summary>
	/// Time.timeScale 0 freezes scaled time, so waits in other coroutines that are still running do
	/// not finish while the screen is up.
	/// </summary>
	IEnumerator ShowWinScreen()
	{   
		yield return new WaitForSeconds (1f);
		Canvases [0].enabled = true;
		Time.timeScale = 0.0f;
	}
	IEnumerator ShowCong1Screen()
	{   
		yield return new WaitForSeconds (4f);
		Canvases [2].enabled = true;
		Time.timeScale = 0.0f;
	}
	IEnumerator ShowCong2Screen()
	{   
		yield return new WaitForSeconds (4f);
		Canvases [4].enabled = true;
		Time.timeScale = 0.0f;
	}

	/// <summary>
	/// Update starts this every frame while under three seconds remain, so several copies run at
	/// once, and each lowers lvl1 when it ends.
	/// </summary>
	IEnumerator ShowTimeWarning()
	{   
		Canvases [8].enabled = true;
		yield return new WaitForSeconds (2.5f);
		lvl1  = lvl1 - 1;
		Canvases [8].enabled = false;
	}
	/// <summary>
	/// Hides the eat hint and counts powerHints, and lowPowerHints too once power is below 20, so
	/// each low power hint shows only once per level.
	/// </summary>
	IEnumerator HidePowerHint()
	{   
		yield return new WaitForSeconds (2.5f);
		Canvases [9].enabled = false;
		powerHints  = powerHints + 1;
		if (power < 20)
			lowPowerHints  = lowPowerHints + 1;
	}
		IEnumerator score()
		{   
		Canvases [6].enabled = true;
		yield return new WaitForSeconds (2.5f);

		Canvases [6].enabled = false;
	}
	/// <summary>
	/// Until the 2.5-second wait ends and forestShows goes up, Update starts another copy each
	/// frame while targets is 21.
	/// </summary>
	IEnumerator forest()
	{   
		Canvases [7].enabled = true;
		yield return new WaitForSeconds (2.5f);

		Canvases [7].enabled = false;
		forestShows  = forestShows + 1;
	}

	IEnumerator ShowLoseScreen()
	{   
		yield return new WaitForSeconds (3f);
		Canvases [1].enabled = true;
		Time.timeScale = 0.0f;
	}



	/// <summary>
	/// Adds to the current value. From -1, adding 2 gives 1 (win) and adding 1 gives 0 (lose).
	/// </summary>
	public void Updatelvld(int ld)
	{    
		levelDecsion = levelDecsion +  ld;
	}


	/// <summary>
	/// Subtracts pow, then picks the segment for the new band. Example: 101 - 35 = 66, so the loop
	/// hides segments 1 and 2 (66 is at or below 80 and 70), and the 61-70 band shows segment 3 and
	/// hides segment 0.
	/// </summary>
	public void UpdatePower (int pow)
	{
	
		power = power - pow;
		// One hit can cross several bands, so every segment above the new band is hidden first.
		for (int i = 1; i < 8; i++)
		{
			if (power <= 90 - 10 * i)
				setpower [i].SetActive (false);
		}
		


		// Each band check hides the segment of the band just above and shows its own; segment 0 is
		// the full bar.
		if (power <= 90 && power > 80)
		{   
		  
		setpower [0].SetActive (false);
		setpower [1].SetActive (true);
       }

		if (power <= 80 && power > 70) 
		{
		 
		setpower [0].SetActive (false);
		setpower [1].SetActive (false);
		setpower [2].SetActive (true);
	   }

		if (power <= 70 && power > 60) 
		{
		  
		setpower [0].SetActive (false);
		setpower [2].SetActive (false);
		setpower [3].SetActive (true);
		}
		if (power <= 60 && power > 50) 
		{
			
			setpower [3].SetActive (false);
			setpower [4].SetActive (true);
			setpower [0].SetActive (false);
		
		
		}

		if (power <= 50 && power > 40) 
		{
		  
		setpower [4].SetActive (false);
		setpower [5].SetActive (true);
		setpower [0].SetActive (false);
		}

		// The hint shows only while powerHints is 0; HidePowerHint sets it to 1 after 2.5 seconds,
		// and until then each call in this band starts another hint.
		if (power <= 40 && power > 30 && powerHints == 0) 
		{
			Canvases [9].enabled = true;
			StartCoroutine (HidePowerHint ());
		  
		setpower [5].SetActive (false);
		setpower [6].SetActive (true);
		setpower [0].SetActive (false);
		}

		// Unlike the other bands, this one includes both ends, 20 and 30.
		if (power <= 30 && power >= 20) 
		{
			
		setpower [6].SetActive (false);
		setpower [7].SetActive (true);
		setpower [0].SetActive (false);
		}

		// The second hint is gated by lowPowerHints, which only moves once power is below 20, so
		// it is separate from the 31-40 hint.
		if (power < 20 && power > 1 && lowPowerHints == 0) 
		{
			Canvases [9].enabled = true;
			StartCoroutine (HidePowerHint ());
		
		setpower [7].SetActive (false);
		setpower [8].SetActive (true);
		setpower [0].SetActive (false);
		}
		// Sets the lose result right away; Update shows the lose screen on its next frame.
		if (power <= 1) 
		{
			levelDecsion = 0;
			setpower [8].SetActive (false);
			setpower [9].SetActive (true);
			setpower [0].SetActive (false);
			}
	}


	public void UpdateCitizen(int cit)
	{


	}

	/// <summary>
	/// A negative argument raises targets.
	/// </summary>
	public void UpdateTarget (int targt)
	{
		targets = targets - targt;
	}

	/// <summary>
	/// Keeps scorePoints equal to prevScore, so MarkLevelCompleted saves the updated total, and
	/// shows the score canvas for 2.5 seconds.
	/// </summary>
	public void UpdateScr (int scr)
	{
		prevScore = prevScore + scr;
		scorePoints = prevScore;
		StartCoroutine (score ());

	}



   /// <summary>
   /// The levelDecsion checks run before the timer and target checks below, so a result set later
   /// in this frame is acted on in the next frame.
   /// </summary>
   void Update ()
	{
		Setscore ();
        settargets();

		if (power < 1) 
		{
		  levelDecsion = 0;
		  // ragdollSpawns limits the ragdoll and body swap to the first frame with power below 1.
		  if (ragdollSpawns == 0) 
			{
				// The ragdoll is placed at the main camera's position and rotation, and cam2 takes
				// over from it.
				Instantiate(ragdoll , cam.transform.position, cam.transform.rotation);
				cam2.enabled = true;
				body2.SetActive (false);
				ragdollSpawns = ragdollSpawns + 1;
			}

		}

		// These checks repeat every frame while the value holds, so the coroutine and
		// MarkLevelCompleted are called again each frame until timeScale is 0.
		if (levelDecsion == 1) 
		{
			StartCoroutine (ShowWinScreen ());
			MarkLevelCompleted ();
		}

		if (levelDecsion == 3) 
		{
			StartCoroutine (ShowCong1Screen ());
			MarkLevelCompleted ();
		}

		if (levelDecsion == 4) 
		{
			StartCoroutine (ShowCong2Screen ());

			MarkLevelCompleted ();
	   }

		if (levelDecsion == 0) 
		{
			StartCoroutine (ShowLoseScreen ());
		}


		// Stops once at or below 0, which can leave the value slightly negative by the last
		// frame's deltaTime.
		if (timeRemaining > 0) 
		{
			timeRemaining -= Time.deltaTime;
			SetTimerText ();
		}



		if (timebomb > 0) 
		{
			timebomb -= Time.deltaTime;
		}




		timeConsumed = totalTime - timeRemaining;


		if (timeRemaining < 3) 
		{
			StartCoroutine (ShowTimeWarning ());


		}

		// Decides the result only after the timer has run out. For example, 21 targets left is a
		// win and 22 is a loss.
		if (timeRemaining <= 0 && targets <= 21) 
		{
			levelDecsion = 1;

		} else if (timeRemaining <= 0 && targets > 21) 
		{
			levelDecsion = 0;

		} 
		
		if (targets == 21 && forestShows == 0) 
		{
			StartCoroutine (forest ());
		} 

		// Runs after the win/lose check, so on M10 a timeout ends as 3 whatever the target count.
		if (MadLevelManager.MadLevel.arguments == "M10" && timeRemaining <= 0) 
		{
			levelDecsion = 3;
			MarkLevelCompleted ();
		}





		// Each count switches the camera only in the isBusy state the previous coroutine set, which
		// makes the two coroutines take turns. Each sets that state as it starts, so it is not
		// started again while its count stays.
		if (targets == 23 && isBusy == false) 
		{
			StartCoroutine (joystick ());
		    // The three target texts are hidden in turn as targets drops to 23, 22 and 21.
		    targettext[0].SetActive (false);
		}

		if (targets == 22 && isBusy == true) 
		{
			StartCoroutine (joystickr ());
			targettext[0].SetActive (false);
           targettext[1].SetActive (false);
		}

		if (targets == 21 && isBusy == false) 
		{
			StartCoroutine (joystick ());
		    targettext[0].SetActive (false);
			targettext[1].SetActive (false);
			targettext[2].SetActive (false);
		}

		if (targets == 20 && isBusy == true) 
		{
		  StartCoroutine (joystickr ());
		}

		if (targets == 19 && isBusy == false) 
		{
		  StartCoroutine (joystick ());
		}

		if (targets == 18 && isBusy == true) 
		{
			StartCoroutine (joystickr ());
		}

		if (targets == 17 && isBusy == false) 
		{
			StartCoroutine (joystick ());
		}

		if (targets == 16 && isBusy == true) 
		{
			StartCoroutine (joystickr ());
		}

		if (targets == 15 && isBusy == false) 
		{
			StartCoroutine (joystick ());
		}

		if (targets == 14 && isBusy == true) 
		{
			StartCoroutine (joystickr ());
		}

		if (targets == 13 && isBusy == false) 
		{
			StartCoroutine (joystick ());
		}

		if (targets == 12 && isBusy == true) 
		{
			StartCoroutine (joystickr ());
		}

		if (targets == 11 && isBusy == false) 
		{

			StartCoroutine (joystick ());
		}

		if (targets == 10 && isBusy == true) 
		{

			StartCoroutine (joystickr ());
		}

		if (targets == 9 && isBusy == false) 
		{

			StartCoroutine (joystick ());
		}

		if (targets == 8 && isBusy == true) 
		{

			StartCoroutine (joystickr ());
		}

		if (targets == 7 && isBusy == false) 
		{

			StartCoroutine (joystick ());
		}

		if (targets == 6 && isBusy == true) 
		{

			StartCoroutine (joystickr ());
		}

		if (targets == 5 && isBusy == false) 
		{

			StartCoroutine (joystick ());
		}

		if (targets == 4 && isBusy == true) 
		{

			StartCoroutine (joystickr ());
		}

		if (targets == 3 && isBusy == false) 
		{

			StartCoroutine (joystick ());
		}

		if (targets == 2 && isBusy == true) 
		{

			StartCoroutine (joystickr ());
		}

		if (targets == 1 && isBusy == false) 
		{

			StartCoroutine (joystick ());
		}

		// The last swap runs at 0; nothing below that starts one.
		if (targets == 0 && isBusy == true) 
		{

			StartCoroutine (joystickr ());
		}

		// Hides the warning canvas once timebomb, which starts at 10 seconds, falls to 1, except
		// while the last three seconds run out.
		if (timebomb <= 1 && (timeRemaining >= 3 || timeRemaining <= 0)) 
		{
			Canvases [8].enabled = false;
		}

	 	
	}	

}
