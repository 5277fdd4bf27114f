using UnityEngine;
using System.Collections;

public class eatbutton : MonoBehaviour
{
	private PlayerController playercon;
	private Enemy enemy;
	public GameObject eatbtn;
	public 	LevelManager lvl;
	public bool isbusy;
	// Use this for initialization
	void Start ()
	{
		
		playercon = FindObjectOfType(typeof(PlayerController)) as PlayerController;
		lvl = FindObjectOfType(typeof(LevelManager)) as LevelManager;
		eatbtn.SetActive (false);
		isbusy = false;
	}

	// Update is called once per frame
	void Update ()
	{
	}

	/// <summary>
	/// Adds 15 health through LevelManager and hides the button. The camera cut runs only while
	/// isbusy is false, that is while no cut is under way.
	/// </summary>
	public void EatButn ()
	{
	    lvl.Updatehealthrs (15);
 	    eatbtn.SetActive(false);

		if (isbusy == false) {
			StartCoroutine (CameraSwitch ());
		}
	}

	/// <summary>
	/// Shows Cam2 and hides cfpp for three seconds, then restores them.
	/// </summary>
	IEnumerator CameraSwitch()
	{
		isbusy = true;
		lvl.Cam1.enabled = false;
		lvl.Cam2.enabled = true;
		lvl.cfpp.SetActive (false);
		yield return new WaitForSeconds (3);
		lvl.cfpp.SetActive (true);
		lvl.Cam1.enabled = true;
		lvl.Cam2.enabled = false;
		isbusy = false;
	}
}
