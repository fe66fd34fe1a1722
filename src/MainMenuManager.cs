/*
 * Runs the main menu. It switches between the main, garage, level selection and exit panels, opens
 * store and promotion pages, saves the chosen level in PlayerPrefs and loads scene 1 to play it.
 * Start limits the saved unlocked-level count to 10. If another scene has set the "levelselection"
 * flag, Start opens straight into level selection. It then hides one lock image per unlocked
 * level. Almost every button handler first plays the general button sound if a SoundManager
 * instance exists, so the menu still works when there is none.
 */
using UnityEngine;
using System.Collections.Generic;
using UnityEngine.UI;
using UnityEngine.SceneManagement;

public class MainMenuManager : MonoBehaviour
{
    public GameObject[] items;
	/// <summary>
	/// One lock overlay per level, in display order. Index a covers level a+1.
	/// </summary>
	public GameObject[] lockImgs;
    public GameObject garagePanel, mainMenuPanel, levelSelectionPanel,exitPanel;
    /// <summary>
    /// vCounter is only logged by selectItem, and this class never changes it.
    /// </summary>
    public int vCounter, totalVehicles;
    public GameObject scrollValue,loading;
    static Dictionary<string, int> hl;
   
	void Start()
    {
		// Caps the stored progress at 10, for example by rewriting a stored 12 as 10. This keeps
		// the loop in unlockLevels to at most ten iterations.
		if (PlayerPrefs.GetInt("totallevels", 0) >=10) 
		{
		PlayerPrefs.SetInt("totallevels", 10);
		}
		// The flag is reset to 0 once used, so the menu skips to level selection only on the first
		// load after the flag was set.
		if (PlayerPrefs.GetInt("levelselection") == 1) {
                levelSelectionPanel.SetActive(true);
                mainMenuPanel.SetActive(false);
				PlayerPrefs.SetInt("levelselection",0);
            }
		// Starts the garage scroller at its first stop, 0.
		scrollValue.GetComponent<Scrollbar>().value = 0;
        unlockLevels();
    }
	
	void Update()
	{
		// On Android, Unity maps the back button to Escape. The activeSelf check stops the ad and
		// the panel from showing again while the exit panel is already open.
		if (Input.GetKeyDown (KeyCode.Escape) && !exitPanel.activeSelf)
		{
				AdsNetwork.ShowNonIncentiveAd("adcolony", true, false, true, true, true);
			exitPanel.SetActive(true);
			Debug.Log("unityad");
		}
	}
    /// <summary>
    /// Shows an interstitial through AdsNetwork before opening level selection.
    /// </summary>
    public void play()
    {
		          AdsNetwork.ShowNonIncentiveAd("unity", true, false, true, true, true);	
			
            levelSelectionPanel.SetActive(true);
            mainMenuPanel.SetActive(false);
			if (SoundManager.instance != null) {
				SoundManager.instance.playGenralButtonSound();
			}
    }  
    public void moreAps()
    {
		if (SoundManager.instance != null) {
			SoundManager.instance.playGenralButtonSound();
		}
	
		// The link comes from a static field on UserPreferences.
		Application.OpenURL(UserPreferences.moreAppsLink);
    }
	public void restore()
	{
		if (SoundManager.instance != null) {
			SoundManager.instance.playGenralButtonSound();
		}
		Debug.Log ("restore");

	}
	public void removeAds()
	{
		if (SoundManager.instance != null) {
			SoundManager.instance.playGenralButtonSound();
		}
		Debug.Log ("removeAds");
	}
    public void rateUS()
    {
		if (SoundManager.instance != null) {
			SoundManager.instance.playGenralButtonSound();
		}
		Application.OpenURL(UserPreferences.rateUsLink);
    }
    public void goToItems()
    {
        garagePanel.SetActive(true);
        mainMenuPanel.SetActive(false);
		if (SoundManager.instance != null) {
			SoundManager.instance.playGenralButtonSound();
		}
    }
    public void backItemSelection()
    {
        mainMenuPanel.SetActive(true);
        garagePanel.SetActive(false);
		if (SoundManager.instance != null) {
			SoundManager.instance.playGenralButtonSound();
		}
    }
    public void selectItem()
    {
        Debug.Log("Selected vehicle number is: " + vCounter);
		if (SoundManager.instance != null) {
			SoundManager.instance.playGenralButtonSound();
		}
    }

    /// <summary>
    /// Hides the locks of the first totallevels levels. With totallevels 3, lockImgs[0] to
    /// lockImgs[2] are hidden; with 0, none are.
    /// </summary>
    void unlockLevels()
    {
        int totalLevels = PlayerPrefs.GetInt("totallevels",0);
               for (int a = 0;a < totalLevels;a++) {
            lockImgs[a].SetActive(false);
        }       
    }
    /// <summary>
    /// Maps a clicked button whose GameObject name is "1" to "10" to that level number. Any other
    /// name leaves levelno unchanged, so level buttons must be named exactly by their number.
    /// </summary>
    public void currentLevelNo(GameObject button)
    {
		if (SoundManager.instance != null) {
			SoundManager.instance.playGenralButtonSound();
		}
        switch (button.name)
        {
            case "1":
                PlayerPrefs.SetInt("levelno", 1);
                break;
            case "2":
                PlayerPrefs.SetInt("levelno", 2);
                break;
            case "3":
                PlayerPrefs.SetInt("levelno", 3);
                break;
            case "4":
                PlayerPrefs.SetInt("levelno", 4);
                break;
            case "5":
                PlayerPrefs.SetInt("levelno", 5);
                break;
            case "6":
                PlayerPrefs.SetInt("levelno", 6);
                break;
			case "7":
				PlayerPrefs.SetInt("levelno", 7);
				break;
			case "8":
				PlayerPrefs.SetInt("levelno", 8);
				break;
			case "9":
				PlayerPrefs.SetInt("levelno", 9);
				break;
			case "10":
				PlayerPrefs.SetInt("levelno", 10);
                    break;
        }
    }
    /// <summary>
    /// Uses level 1 when no level has been chosen, since 0 is the PlayerPrefs default. It then
    /// shows the loading object and loads build index 1, saving the levelno value that
    /// LevelsManager.loadLevel reads.
    /// </summary>
    public void Next()
    {
		if (SoundManager.instance != null) {
			SoundManager.instance.playGenralButtonSound();
		}
		AdsNetwork.ShowNonIncentiveAd("admob", true, true, true, true, true);
        if (PlayerPrefs.GetInt("levelno") == 0)
        {
            PlayerPrefs.SetInt("levelno", 1);
        }
        else
        {
            PlayerPrefs.SetInt("levelno", PlayerPrefs.GetInt("levelno"));
        }
        levelSelectionPanel.SetActive(false);
        loading.SetActive(true);
        SceneManager.LoadScene(1);
    }
    public void backLevelSelection()
    {
        mainMenuPanel.SetActive(true);
        levelSelectionPanel.SetActive(false);
		if (SoundManager.instance != null) {
			SoundManager.instance.playGenralButtonSound();
		}
    }
    /// <summary>
    /// Moves the garage scrollbar through three stops: 0, 0.5 and 1. For example, 0.3 goes to 0.5,
    /// and 0.5 or 0.7 go to 1. At 1, nothing changes.
    /// </summary>
    public void nextItem()
    {
		if (SoundManager.instance != null) {
			SoundManager.instance.playGenralButtonSound();
		}
        if (scrollValue.GetComponent<Scrollbar>().value >= 0f && scrollValue.GetComponent<Scrollbar>().value < 1)
        {
            if (scrollValue.GetComponent<Scrollbar>().value < 0.5f)
            {
                scrollValue.GetComponent<Scrollbar>().value = 0.5f;
            }
            else if (scrollValue.GetComponent<Scrollbar>().value >= 0.5f)
            {
                scrollValue.GetComponent<Scrollbar>().value = 1f;
            }
        }
    }

    /// <summary>
    /// Works like nextItem in reverse: 0.7 goes to 0.5, 0.5 or 0.3 go to 0, and 0 stays where it
    /// is.
    /// </summary>
    public void previousItem()
    {
		if (SoundManager.instance != null) {
			SoundManager.instance.playGenralButtonSound();
		}
        Debug.Log(scrollValue.GetComponent<Scrollbar>().value);
        if (scrollValue.GetComponent<Scrollbar>().value > 0)
        {
            if (scrollValue.GetComponent<Scrollbar>().value <= 0.5f)
            {
                scrollValue.GetComponent<Scrollbar>().value = 0f;
            }
            else if (scrollValue.GetComponent<Scrollbar>().value > 0.5f)
            {
                scrollValue.GetComponent<Scrollbar>().value = 0.5f;
            }
        }
    }
    public void yes()
    {
		if (SoundManager.instance != null) {
			SoundManager.instance.playGenralButtonSound();
		}
        // Application.Quit has no effect when running in the editor.
        Application.Quit();
    }
    public void no()
    {
		if (SoundManager.instance != null) {
			SoundManager.instance.playGenralButtonSound();
		}
        exitPanel.SetActive(false);
    }
	
	 /// <summary>
	 /// Each promotion handler plays the button sound and opens a fixed store page.
	 /// </summary>
	 public void promotionImpossibleTracks() {
		if (SoundManager.instance != null) {
			SoundManager.instance.playGenralButtonSound();
		}
        Application.OpenURL("https://play.google.com/store/apps/details?id=com.example.impossible.tracks.car.stunts");
    }

    public void promotionUSTruck() {
		if (SoundManager.instance != null) {
			SoundManager.instance.playGenralButtonSound();
		}
        Application.OpenURL("https://play.google.com/store/apps/details?id=com.example.usa.truck.driver.simulator3d");
    }

    public void promotionPoliceHorse() {
		if (SoundManager.instance != null) {
			SoundManager.instance.playGenralButtonSound();
		}
        Application.OpenURL("https://play.google.com/store/apps/details?id=com.example.mounted.police.horse.chase.crime.city");
    }

    public void promotionBottleShooter() {
		if (SoundManager.instance != null) {
			SoundManager.instance.playGenralButtonSound();
		}
        Application.OpenURL("https://play.google.com/store/apps/details?id=com.example.bottle.shooter.expert");
    }

    public void promotionWaterSurfer() {
		if (SoundManager.instance != null) {
			SoundManager.instance.playGenralButtonSound();
		}
        Application.OpenURL("https://play.google.com/store/apps/details?id=com.example.water.surfer.car.race");
    }

    public void S_promotionImpossibleTracks() {
		if (SoundManager.instance != null) {
			SoundManager.instance.playGenralButtonSound();
		}
        Application.OpenURL("https://play.google.com/store/apps/details?id=com.example.extreme.impossible.car.stunts.drive3d");
    }
    public void S_promotionUSTruck() {
		if (SoundManager.instance != null) {
			SoundManager.instance.playGenralButtonSound();
		}
        Application.OpenURL("https://play.google.com/store/apps/details?id=com.example.offroad.cargo.truck.driving.transport");
    }
	
	/// <summary>
	/// The W_PromotionAd handlers open links taken from static UserPreferences fields, numbered 1
	/// to 4.
	/// </summary>
	public void W_PromotionAd1(){

		if (SoundManager.instance != null) {
			SoundManager.instance.playGenralButtonSound();
		}
        Application.OpenURL(UserPreferences.ad1Link);

	}

	public void W_PromotionAd2(){

		if (SoundManager.instance != null) {
			SoundManager.instance.playGenralButtonSound();
		}
        Application.OpenURL(UserPreferences.ad2Link);

	}
	public void W_PromotionAd3(){

		if (SoundManager.instance != null) {
			SoundManager.instance.playGenralButtonSound();
		}
        Application.OpenURL(UserPreferences.ad3Link);

	}
	public void W_PromotionAd4(){

		if (SoundManager.instance != null) {
			SoundManager.instance.playGenralButtonSound();
		}
        Application.OpenURL(UserPreferences.ad4Link);

	}
}
