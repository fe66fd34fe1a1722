/*
 * Holds the in-level UI panels and the button handlers wired to them. Other scripts reach it
 * through the static _instance to show or hide panels such as the success, fail, rate-us and
 * vehicle panels. Each handler first plays the button sound when a SoundManager instance exists.
 * It then pauses, resumes, reloads a scene, or opens a store link. Handlers that leave the level
 * reset Time.timeScale to 1 before loading, because pause and the level-end step leave it near
 * zero and Unity keeps that value across scene loads.
 */
using UnityEngine;
using UnityEngine.UI;
using DG.Tweening;
using UnityEngine.SceneManagement;

public class GamePlayUI : MonoBehaviour {


	/// <summary>
	/// Set by the most recent instance to run Awake. GamePlaymanager, HeliCopterActivities and the
	/// level scripts read the panels through it.
	/// </summary>
	public static GamePlayUI _instance;

	public GameObject pauseBtn;

	public GameObject timer;

	/// <summary>
	/// GamePlaymanager checks the activeSelf of successPanel and failPanel, so each end-of-level
	/// body runs only once.
	/// </summary>
	public GameObject successPanel;

	public GameObject failPanel;

	public GameObject timesUpPanel;

	public GameObject pausePanel;

	public GameObject rateUsPanel;

	public GameObject playercarPanel;

	public GameObject playerCharacterPanel;

	public GameObject objectivPanel;

	public GameObject heliUIPanel;
	// Use this for initialization

	void Awake () {
		_instance = this;
	}

	void Update () {
		
	}

	public void pause()
	{
		if (SoundManager.instance != null)
		{	
			SoundManager.instance.playGenralButtonSound ();
		}
		AdsNetwork.ShowNonIncentiveAd ("chartboost");
		// A near-zero time scale slows physics, animation and scaled timers almost to a stop while
		// the pause panel is up. resume sets it back to 1.
		Time.timeScale = 0.000001f;
		pausePanel.SetActive (true);
	}

	public void resume()
	{
		if (SoundManager.instance != null)
		{	
			SoundManager.instance.playGenralButtonSound ();
		}
		Time.timeScale = 1;
		pausePanel.SetActive (false);
	}

	public void pauseRestart()
	{
		if (SoundManager.instance != null)
		{	
			SoundManager.instance.playGenralButtonSound ();
		}
		Time.timeScale = 1;
		AdsNetwork.ShowNonIncentiveAd ("startapp");
		// Reloads scene index 1 without touching the "levelno" pref.
		SceneManager.LoadScene(1);
	}

	public void pauseMainMenu()
	{
		if (SoundManager.instance != null)
		{	
			SoundManager.instance.playGenralButtonSound ();
		}
		AdsNetwork.ShowNonIncentiveAd ("adcolony");
		Time.timeScale = 1;
		SceneManager.LoadScene (0);
	}

	public void levelEndMainMenu()
	{
		if (SoundManager.instance != null)
		{	
			SoundManager.instance.playGenralButtonSound ();
		}
		AdsNetwork.ShowNonIncentiveAd ("adcolony");
		Time.timeScale = 1;
		SceneManager.LoadScene (0);
	}

	public void levelCompRestart()
	{
		if (SoundManager.instance != null)
		{	
			SoundManager.instance.playGenralButtonSound ();
		}
		AdsNetwork.ShowNonIncentiveAd ("startapp");
		Time.timeScale = 1;
		// levelComplete has already added one to "levelno", so stepping it back restores the
		// number of the level just finished. For example, finishing level 3 stores 4, and this
		// puts 3 back before scene 1 loads.
		int level = PlayerPrefs.GetInt("levelno");
		level = level -1;
		PlayerPrefs.SetInt("levelno",level);
		SceneManager.LoadScene(1);
	}

	public void levelFailRestart()
	{
		if (SoundManager.instance != null)
		{	
			SoundManager.instance.playGenralButtonSound ();
		}
		AdsNetwork.ShowNonIncentiveAd ("startapp");
		Time.timeScale = 1;
		// No decrement is needed here, because levelFail leaves "levelno" unchanged.
		SceneManager.LoadScene(1);
	}

	public void next()
	{
		if (SoundManager.instance != null)
		{	
			SoundManager.instance.playGenralButtonSound ();
		}
		AdsNetwork.ShowNonIncentiveAd ("chartboost");
		Time.timeScale = 1;
		// Stores 1 under "levelselection" before returning to scene 0. After levelComplete,
		// "levelno" already holds the next level.
		PlayerPrefs.SetInt ("levelselection", 1);
		SceneManager.LoadScene(0);
	}

	public void skipObjective()
	{
		if (SoundManager.instance != null)
		{	
			SoundManager.instance.playGenralButtonSound ();
		}
		objectivPanel.SetActive (false);
		// Only swaps the objective panel for the timer and leaves the time scale as it is.
		timer.SetActive (true);
	}

	public void rateUS()
	{
		if (SoundManager.instance != null)
		{	
			SoundManager.instance.playGenralButtonSound ();
		}
		Application.OpenURL (UserPreferences.rateUsLink);
	}

	public void no()
	{
		if (SoundManager.instance != null)
		{	
			SoundManager.instance.playGenralButtonSound ();
		}
		rateUsPanel.SetActive (false);
	}

	public void promotionImpossibleTracks()
	{
		if (SoundManager.instance != null)
		{	
			SoundManager.instance.playGenralButtonSound ();
		}

		// The promotion and S_promotion handlers open hard-coded store pages. The W_PromotionAd
		// handlers open links held in UserPreferences instead.
		Application.OpenURL ("https://play.google.com/store/apps/details?id=com.example.promotion.one");
	}

	public void promotionUSTruck()
	{
		if (SoundManager.instance != null)
		{	
			SoundManager.instance.playGenralButtonSound ();
		}

		Application.OpenURL ("https://play.google.com/store/apps/details?id=com.example.promotion.two");
	}

	public void promotionPoliceHorse()
	{
		if (SoundManager.instance != null)
		{	
			SoundManager.instance.playGenralButtonSound ();
		}

		Application.OpenURL ("https://play.google.com/store/apps/details?id=com.example.promotion.three");
	}

	public void S_promotionImpossibleTracks()
	{
		if (SoundManager.instance != null)
		{	
			SoundManager.instance.playGenralButtonSound ();
		}

		Application.OpenURL ("https://play.google.com/store/apps/details?id=com.example.promotion.four");
	}

	public void S_promotionUSTruck()
	{
		if (SoundManager.instance != null)
		{	
			SoundManager.instance.playGenralButtonSound ();
		}

		Application.OpenURL ("https://play.google.com/store/apps/details?id=com.example.promotion.five");
	}


	public void W_PromotionAd1()
	{
		if (SoundManager.instance != null)
		{	
			SoundManager.instance.playGenralButtonSound ();
		}

		Application.OpenURL (UserPreferences.ad1Link);
	}

	public void W_PromotionAd2()
	{
		if (SoundManager.instance != null)
		{	
			SoundManager.instance.playGenralButtonSound ();
		}

		Application.OpenURL (UserPreferences.ad2Link);
	}

	public void W_PromotionAd3()
	{
		if (SoundManager.instance != null)
		{	
			SoundManager.instance.playGenralButtonSound ();
		}

		Application.OpenURL (UserPreferences.ad3Link);
	}

	public void W_PromotionAd4()
	{
		if (SoundManager.instance != null)
		{	
			SoundManager.instance.playGenralButtonSound ();
		}

		Application.OpenURL (UserPreferences.ad4Link);
	}

}
