/*
 * Ends a level and holds the scene objects that the level scripts switch between: drivers,
 * vehicles, cameras, and the minimap and arrow targets. levelFail and levelComplete show the
 * matching GamePlayUI panel and use that panel's active state as a guard, so each body runs once.
 * Each then schedules levelEndDelay, which shows an ad and slows time almost to a stop.
 * HeliCopterActivities raises activityCounter, and its value picks the step run by the current
 * level script.
 */
using UnityEngine;
using DG.Tweening;
using UnityEngine.UI;
using UnityEngine.SceneManagement;

public class GamePlaymanager : MonoBehaviour {

	public static GamePlaymanager _instance;

	public GameObject boatdriver;

	public GameObject ambulancedriver;

	public GameObject helicopterdriver;

	public GameObject boat;

	public GameObject ambulance;

	public GameObject helicopterObjects;

	public GameObject camera;

	public GameObject vehicleCamera;

	public GameObject minimapTarget;

	public GameObject arrowTarget;

	public GameObject helicontroller;

	public GameObject helicam;

	/// <summary>
	/// Count of checkpoint or rescue triggers so far. HeliCopterActivities sends it to the level
	/// script as the step number.
	/// </summary>
	public int activityCounter;

	// Use this for initialization
	void Awake () {
		// _instance is set in Awake, which runs before any Start, so scripts may read it in their
		// own Start.
		_instance = this;
	}
	
	// Update is called once per frame
	void Update () {
		
	}

	public void levelFail()
	{
		if (!GamePlayUI._instance.failPanel.activeSelf) {

			Debug.Log ("fail");


			GamePlayUI._instance.failPanel.SetActive (true);

			// Invoke counts scaled time, so this 3 s delay runs while timeScale is still normal.
			Invoke ("levelEndDelay", 3f);
		}
	}

	public void levelComplete()
	{
		// This check sits outside the guard and reads the level number before it is raised, so
		// finishing level 1 or 4 shows the rate-us panel.
		if (PlayerPrefs.GetInt ("levelno") == 1 || PlayerPrefs.GetInt ("levelno") == 4) {
			GamePlayUI._instance.rateUsPanel.SetActive (true);
		}

		if (!GamePlayUI._instance.successPanel.activeSelf) {

			Debug.Log ("complete");


			GamePlayUI._instance.successPanel.SetActive (true);
			int level = PlayerPrefs.GetInt ("levelno");
			level = level + 1;
			PlayerPrefs.SetInt ("levelno", level);

			int totallevels = PlayerPrefs.GetInt ("totallevels");

			// "totallevels" only grows. Finishing level 3 stores levelno 4 and raises totallevels
			// from 3 to 4, while replaying level 1 leaves it alone.
			if (totallevels < level) {
				totallevels = level;
				PlayerPrefs.SetInt ("totallevels", totallevels);
			}

			Invoke ("levelEndDelay", 0);
		}
	}

	void levelEndDelay()
	{
		if (GamePlayUI._instance.failPanel.activeSelf) {
			AdsNetwork.ShowNonIncentiveAd ("unity");
		} else {
			AdsNetwork.ShowNonIncentiveAd ("unity");
		}
		// Time is slowed almost to a stop once the end panel is up. The GamePlayUI buttons set it
		// back to 1.
		Time.timeScale = 0.000001f;
	}


}
