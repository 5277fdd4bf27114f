/*
 * Resets Time.timeScale to 1, hides all five dog, camera and joystick objects, then shows only the
 * set at index gameplay.count, which must be between 0 and 4.
 */
using UnityEngine;

public class dogsactive : MonoBehaviour {

	public GameObject[] germanshepherds;
	public GameObject[] Cams;
	public GameObject[] joysticks;

	// Use this for initialization
	void Start () 
	{
		
		// Undoes a timeScale of 0, such as the one Missions' end screens leave behind.
		Time.timeScale = 1;
		for (int i = 0; i < 5; i++) 
		{
			germanshepherds [i].SetActive (false);
		}

		for (int i = 0; i < 5; i++) 
		{
		Cams [i].SetActive (false);
		}


		for (int i = 0; i < 5; i++) 
		{
		    joysticks [i].SetActive (false);
		}

        germanshepherds [gameplay.count].SetActive(true);
	    Cams [gameplay.count].SetActive (true);
	    joysticks [gameplay.count].SetActive (true);

	}
	
	// Update is called once per frame
	void Update () 
	{
		


	}
}
