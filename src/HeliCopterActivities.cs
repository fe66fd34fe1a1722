/*
 * Trigger handler on a Player-tagged object that advances the level or fails it. Touching a
 * checkpoint or a rescued victim raises the shared activityCounter, fades the heli camera, freezes
 * this rigidbody and hides the touched object. It then messages the current level script with the
 * new count. Touching water fails the level. Start also points the minimap at this object.
 */
using UnityEngine;

public class HeliCopterActivities : MonoBehaviour {

	public static HeliCopterActivities _instance;
	// Use this for initialization
	void Start () {
		_instance = this;
		GamePlaymanager._instance.minimapTarget.GetComponent<bl_MiniMap>().m_Target = _instance.gameObject;
	}
	
	// Update is called once per frame
	void Update () {
		
	}

	void OnTriggerEnter(Collider other)
	{
		// && binds tighter than ||, so this reads as: the other collider is tagged checkpoint or
		// victimRescued, and this object is tagged Player.
		if (other.gameObject.CompareTag ("checkpoint") && this.gameObject.CompareTag ("Player") || other.gameObject.CompareTag ("victimRescued") && this.gameObject.CompareTag ("Player")) {

			if (SoundManager.instance != null)
			{	
				SoundManager.instance.playHumanHitButtonSound();
			}
			GamePlaymanager._instance.activityCounter++;
			GamePlaymanager._instance.helicam.GetComponent<CameraFade> ().screenFade.enabled = true;
			GamePlaymanager._instance.helicam.GetComponent<CameraFade> ().StartCoroutine ("ScreenFadeInOut", 0.5f);
			// Stays frozen until a level script sets isKinematic back to false in a later step.
			this.gameObject.GetComponent<Rigidbody> ().isKinematic = true;
			Debug.Log (GamePlaymanager._instance.activityCounter);
			other.gameObject.SetActive (false);
			// "levelno" is 1-based, so level 3 messages levels[2]. SendMessage calls
			// currentActivity on any component of that object.
			LevelsManager._instance.levels [PlayerPrefs.GetInt ("levelno") - 1].SendMessage ("currentActivity", GamePlaymanager._instance.activityCounter);
		}


		// Water ends the level through levelFail, whose guard ignores repeat hits, and hides the
		// control panels.
		if (other.gameObject.CompareTag ("water") && this.gameObject.CompareTag ("Player")) {

			GamePlaymanager._instance.levelFail ();
			GamePlayUI._instance.heliUIPanel.SetActive (false);
			GamePlayUI._instance.playerCharacterPanel.SetActive (false);
			GamePlayUI._instance.playercarPanel.SetActive (false);
		}
	}


}
