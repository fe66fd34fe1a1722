/*
 * Level script for an ambulance run through three checkpoints. Step 1, at checkpoints[0], hands
 * control from the driver to the ambulance and shows the victim together with checkpoints[1]. Step
 * 2 hides the victim, moves on to checkpoints[2] and lets the ambulance move again. Step 3
 * completes the level.
 */
using UnityEngine;

public class Level2 : MonoBehaviour {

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
			GamePlayUI._instance.playerCharacterPanel.SetActive (false);
			checkpoints [0].GetComponent<bl_MiniMapItem> ().HideItem ();
			checkpoints [0].SetActive (false);

			GamePlayUI._instance.playercarPanel.SetActive (true);
			GamePlaymanager._instance.ambulance.GetComponent<RCC_CarControllerV3> ().enabled = true;
			GamePlaymanager._instance.vehicleCamera.SetActive (true);
			// The vehicle camera and the minimap must follow the ambulance, not the driver who was
			// just hidden.
			GamePlaymanager._instance.vehicleCamera.GetComponent<RCC_Camera> ().playerCar = GamePlaymanager._instance.ambulance.transform;

			GamePlaymanager._instance.minimapTarget.GetComponent<bl_MiniMap> ().m_Target = GamePlaymanager._instance.ambulance;

			victim.SetActive (true);
			checkpoints [1].SetActive (true);
			GamePlaymanager._instance.arrowTarget = checkpoints [1];
			break;

		case 2:
			// Reaching checkpoints[1] counts as picking up the victim, who is simply deactivated.
			victim.SetActive (false);
			checkpoints [1].GetComponent<bl_MiniMapItem> ().HideItem ();
			checkpoints [1].SetActive (false);

			checkpoints [2].SetActive (true);
			GamePlaymanager._instance.arrowTarget = checkpoints [2];
			// Clears isKinematic on the ambulance so its physics run again for the last leg.
			GamePlaymanager._instance.ambulance.GetComponent<Rigidbody> ().isKinematic = false;
			break;

		case 3:
			checkpoints [2].GetComponent<bl_MiniMapItem> ().HideItem ();
			checkpoints [2].SetActive (false);

			GamePlaymanager._instance.levelComplete ();
			GamePlayUI._instance.playercarPanel.SetActive (false);
			break;
		}
	}
}
