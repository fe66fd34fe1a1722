/*
 * Level script for an ambulance run. Step 1, at checkpoints[0], swaps the driver for the ambulance
 * and shows the victim and checkpoints[1]. Step 2 hides the victim and opens checkpoints[2]. Step
 * 3 completes the level. Unlike Level2, the last step also hides the heli, character and vehicle
 * panels.
 */
using UnityEngine;

public class Level5 : MonoBehaviour {

	public GameObject[] checkpoints;

	public GameObject victim;

	// Use this for initialization
	void Start () {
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
			GamePlaymanager._instance.ambulancedriver.SetActive (false);
			// The minimap marker of the reached checkpoint is hidden before the checkpoint itself
			// is deactivated.
			checkpoints [0].GetComponent<bl_MiniMapItem> ().HideItem ();
			checkpoints [0].SetActive (false);
			GamePlayUI._instance.playerCharacterPanel.SetActive (false);

			GamePlayUI._instance.playercarPanel.SetActive (true);
			GamePlaymanager._instance.ambulance.GetComponent<RCC_CarControllerV3> ().enabled = true;
			GamePlaymanager._instance.vehicleCamera.SetActive (true);
			GamePlaymanager._instance.vehicleCamera.GetComponent<RCC_Camera> ().playerCar = GamePlaymanager._instance.ambulance.transform;

			GamePlaymanager._instance.minimapTarget.GetComponent<bl_MiniMap> ().m_Target = GamePlaymanager._instance.ambulance;

			victim.SetActive (true);
			checkpoints [1].SetActive (true);
			GamePlaymanager._instance.arrowTarget = checkpoints [1];
			break;
		case 2:
			victim.SetActive (false);
			checkpoints [1].GetComponent<bl_MiniMapItem> ().HideItem ();
			checkpoints [1].SetActive (false);

			checkpoints [2].SetActive (true);
			GamePlaymanager._instance.arrowTarget = checkpoints [2];

			// Turns the ambulance's physics back on so it can drive to checkpoints[2].
			GamePlaymanager._instance.ambulance.GetComponent<Rigidbody> ().isKinematic = false;
			break;
		case 3:
			checkpoints [2].GetComponent<bl_MiniMapItem> ().HideItem ();
			checkpoints [2].SetActive (false);

			GamePlaymanager._instance.levelComplete ();
			// These panels are hidden after levelComplete has already shown the success panel.
			GamePlayUI._instance.heliUIPanel.SetActive (false);
			GamePlayUI._instance.playerCharacterPanel.SetActive (false);
			GamePlayUI._instance.playercarPanel.SetActive (false);
			break;
		}
	}
}
