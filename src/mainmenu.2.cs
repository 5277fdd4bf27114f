/*
 * Drives the main menu. Start resets the per-run score, hides the exit and rating canvases,
 * disables the rate button and calls the allAds loaders. The click handlers open or close
 * canvases, open URLs, load scenes or store the steering choice. Opening a window disables the
 * four main buttons. Nopressed, optTilt and optSteer enable them again, and each handler first
 * plays the touch sound.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class mainmenu : MonoBehaviour
{
	public Canvas exitwind;

	public Canvas ratewind;

	public Button playbtn;

	public Button morebtn;

	public Button ratebtn;

	public Button exitbtn;

	private int totalscore;

	public Button volumeBtn;

	public AudioClip sound_touch;

	/// <summary>
	/// The AudioSource on this GameObject. Start caches it, and the click sound and the looping
	/// clip both play through it.
	/// </summary>
	private AudioSource audio;

	/// <summary>
	/// The clip assigned to the AudioSource when Start runs, kept so waitSeconds can restore it.
	/// </summary>
	private AudioClip defaultClip;

	private void Start()
	{
		Screen.orientation = ScreenOrientation.LandscapeLeft;
		// A time scale of 0 set by another scene would otherwise carry over and freeze the
		// coroutine's WaitForSeconds.
		Time.timeScale = 1f;
		this.audio = base.GetComponent<AudioSource>();
		this.audio.volume = 1f;
		this.defaultClip = this.audio.clip;
		this.totalscore = PlayerPrefs.GetInt("Totalscore");
		// These GetComponent calls swap each inspector reference for the matching component on the
		// same GameObject.
		this.exitwind = this.exitwind.GetComponent<Canvas>();
		this.ratewind = this.ratewind.GetComponent<Canvas>();
		this.volumeBtn = this.volumeBtn.GetComponent<Button>();
		this.playbtn = this.playbtn.GetComponent<Button>();
		this.morebtn = this.morebtn.GetComponent<Button>();
		this.ratebtn = this.ratebtn.GetComponent<Button>();
		this.exitbtn = this.exitbtn.GetComponent<Button>();
		this.ratebtn.enabled = false;
		this.exitwind.enabled = false;
		this.ratewind.enabled = false;
		// The score saved under "Score" goes back to 0 every time the menu loads, while
		// "Totalscore" is only read.
		PlayerPrefs.SetInt("Score", 0);
		PlayerPrefs.SetInt("ads", 1);
		PlayerPrefs.Save();
		allAds.LoadAdsInterstitial();
		allAds.leadboltAds();
	}

	private void Play_ButtonClickSound()
	{
		// A volume scale of 5 makes the click louder than the source's own volume of 1.
		this.audio.PlayOneShot(this.sound_touch, 5f);
	}

	/// <summary>
	/// Waits 0.1 s of scaled time, then plays the cached default clip on loop.
	/// </summary>
	private IEnumerator waitSeconds()
	{
		yield return new WaitForSeconds(0.1f);
		this.audio.clip = this.defaultClip;
		this.audio.loop = true;
		this.audio.Play();
	}

	public void play()
	{
		this.Play_ButtonClickSound();
		allAds.chartboostAdsInter();
		Application.LoadLevel("InAppPurchase");
	}

	/// <summary>
	/// Opens the rating canvas and disables the four main buttons, which later does not re-enable.
	/// </summary>
	public void ratewind1()
	{
		this.Play_ButtonClickSound();
		this.ratewind.enabled = true;
		this.exitwind.enabled = false;
		this.playbtn.enabled = false;
		this.exitbtn.enabled = false;
		this.ratebtn.enabled = false;
		this.morebtn.enabled = false;
	}

	public void rateUrl()
	{
		this.Play_ButtonClickSound();
		allAds.appLovinAd();
		Application.OpenURL("market://details?id=" + allAds.PACKAGE_NAME);
	}

	public void moregames()
	{
		this.Play_ButtonClickSound();
		allAds.unityAds();
		Application.OpenURL(allAds.MORE_APPS_URL);
	}

	public void exit()
	{
		this.Play_ButtonClickSound();
		allAds.adMobInt();
		this.exitwind.enabled = true;
		this.playbtn.enabled = false;
		this.exitbtn.enabled = false;
		this.ratebtn.enabled = false;
		this.morebtn.enabled = false;
	}

	public void yespressed()
	{
		// Sets the time scale to 0 before quitting, so that gameplay halts wherever quitting does
		// not take effect.
		Time.timeScale = 0f;
		Application.Quit();
	}

	public void fbLink()
	{
		this.Play_ButtonClickSound();
		Application.OpenURL("https://www.facebook.com/examplegamestudio");
	}

	public void Nopressed()
	{
		this.Play_ButtonClickSound();
		this.exitwind.enabled = false;
		this.playbtn.enabled = true;
		this.exitbtn.enabled = true;
		this.ratebtn.enabled = true;
		this.morebtn.enabled = true;
	}

	public void settingWindow()
	{
		this.Play_ButtonClickSound();
		this.playbtn.enabled = false;
		this.exitbtn.enabled = false;
		this.ratebtn.enabled = false;
		this.morebtn.enabled = false;
	}

	public void back()
	{
		this.Play_ButtonClickSound();
		Application.LoadLevel("Menu");
	}

	public void optTilt()
	{
		this.Play_ButtonClickSound();
		PlayerPrefs.SetString("optSteering", "Tilt");
		this.playbtn.enabled = true;
		this.exitbtn.enabled = true;
		this.ratebtn.enabled = true;
		this.morebtn.enabled = true;
	}

	public void optSteer()
	{
		this.Play_ButtonClickSound();
		PlayerPrefs.SetString("optSteering", "Steer");
		this.playbtn.enabled = true;
		this.exitbtn.enabled = true;
		this.ratebtn.enabled = true;
		this.morebtn.enabled = true;
	}

	public void triggerAudio()
	{
		this.Play_ButtonClickSound();
		// Switches the global listener volume between 0 and 1 and swaps the button sprite to
		// match. The sprites "off" and "on" load from a Resources folder.
		if (AudioListener.volume > 0f)
		{
			AudioListener.volume = 0f;
			this.volumeBtn.GetComponent<Image>().sprite = Resources.Load<Sprite>("off");
		}
		else
		{
			AudioListener.volume = 1f;
			this.volumeBtn.GetComponent<Image>().sprite = Resources.Load<Sprite>("on");
		}
	}

	public void later()
	{
		this.Play_ButtonClickSound();
		// Moves from the rating canvas to the exit canvas, leaving the main buttons disabled until
		// Nopressed runs.
		this.ratewind.enabled = false;
		this.exitwind.enabled = true;
	}

	private void Update()
	{
	}
}
