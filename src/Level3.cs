/*
 * Level script for a helicopter rescue in four steps. Step 1 puts the player into the helicopter:
 * the heli UI, camera and controller come on, the helicopterObjects group goes off, and the arrow
 * moves to checkpoints[1]. Step 2 shows the ladder's first child and turns the camera to the
 * object tagged victimRescued. Step 3 hides the ladder, returns the camera to the helicopter,
 * unfreezes it and sends the arrow to checkpoints[2]. Step 4 completes the level.
 */
using UnityEngine;

public class Level3 : MonoBehaviour {

	public GameObject[] checkpoints;

	public GameObject victim;

	// Use this for initialization
	void Start () {
		// The arrow is pointed at the first checkpoint 0.2 s after the level starts.
		Invoke ("assignTarget", 0.2f);
	}

	void assignTarget()
	{
		GamePlaymanager._instance.arrowTarget = checkpoints [0];
	}

	// Update is called once per frame
	void Update () {

	}

	public void currentActivity(int ac)
	{
		switch(ac)
		{
		case 1:
			GamePlaymanager._instance.camera.SetActive (false);
			GamePlaymanager._instance.helicopterdriver.SetActive (false);
			GamePlayUI._instance.playerCharacterPanel.SetActive (false);
			GamePlayUI._instance.heliUIPanel.SetActive (true);
			GamePlaymanager._instance.helicam.SetActive (true);
			GamePlaymanager._instance.helicontroller.SetActive (true);

			GamePlaymanager._instance.helicopterObjects.SetActive (false);

			checkpoints [0].GetComponent<bl_MiniMapItem> ().HideItem ();

			checkpoints [1].SetActive (true);
			GamePlaymanager._instance.arrowTarget = checkpoints [1];
			break;

		case 2:
			ladder._instance.gameObject.transform.GetChild (0).gameObject.SetActive (true);
			// FindGameObjectWithTag returns a single active object with that tag, so an active
			// victimRescued object must exist at this step.
			GamePlaymanager._instance.helicam.GetComponent<FollowTargetCamera> ().Target = GameObject.FindGameObjectWithTag ("victimRescued").transform;
			break;

		case 3:
			ladder._instance.gameObject.transform.GetChild (0).gameObject.SetActive (false);
			GamePlaymanager._instance.helicam.GetComponent<FollowTargetCamera> ().Target = HeliCopterActivities._instance.gameObject.transform;
			// Releases the freeze that HeliCopterActivities put on its own rigidbody when the
			// trigger fired.
			HeliCopterActivities._instance.gameObject.GetComponent<Rigidbody> ().isKinematic = false;

			checkpoints [1].GetComponent<bl_MiniMapItem> ().HideItem ();
			checkpoints [2].SetActive (true);
			GamePlaymanager._instance.arrowTarget = checkpoints [2];
			break;

		case 4:
			GamePlaymanager._instance.levelComplete ();
			GamePlayUI._instance.heliUIPanel.SetActive (false);
			break;
		}
	}
}
