/*
 * Reacts to triggers on a Player-tagged object. Touching a checkpoint raises the shared activity
 * counter, fades the camera, freezes this body and sends the new count to the active level's
 * currentActivity. Touching water fails the level.
 */
using UnityEngine;

public class PlayerActivities : MonoBehaviour
{
    void Start()
    {
	
    }
    void Update()
    {
     
    }
    void OnTriggerEnter(Collider other)
    {
        if (other.gameObject.CompareTag("checkpoint") && gameObject.CompareTag("Player"))
        {
			if (SoundManager.instance != null) {
				SoundManager.instance.playHumanHitButtonSound();
			}
            GamePlaymanager._instance.activityCounter++;
            GamePlaymanager._instance.camera.GetComponent<CameraFade>().screenFade.enabled = true;
            GamePlaymanager._instance.camera.GetComponent<CameraFade>().StartCoroutine("ScreenFadeInOut", 0.5f);
            gameObject.GetComponent<Rigidbody>().isKinematic = true;
            Debug.Log(GamePlaymanager._instance.activityCounter);
            other.gameObject.SetActive(false);
            // The index is levelno minus one, the same mapping LevelsManager uses. For example,
            // levelno 9 sends the message to levels[8].
            LevelsManager._instance.levels[PlayerPrefs.GetInt("levelno") - 1].SendMessage("currentActivity", GamePlaymanager._instance.activityCounter);
        }
		
	   if (other.gameObject.CompareTag("water") && gameObject.CompareTag("Player")) {
            GamePlaymanager._instance.levelFail();
	        GamePlayUI._instance.heliUIPanel.SetActive(false);
	        GamePlayUI._instance.playerCharacterPanel.SetActive(false);
	        GamePlayUI._instance.playercarPanel.SetActive(false);
	  }
    }
}
