/*
 * Ambulance run through four checkpoints with two victims. Step 1 swaps the driver for the
 * ambulance and shows victim[0] with checkpoints[1]. Step 2 swaps victim[0] for victim[1] and
 * opens checkpoints[2]. Step 3 hides victim[1] and opens checkpoints[3]. Step 4 completes the
 * level. The arrays need at least four checkpoints and two victims.
 */
using UnityEngine;

public class Level7 : MonoBehaviour {


	public GameObject[] checkpoints;

	public GameObject[] victim;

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
			checkpoints [0].GetComponent<bl_MiniMapItem> ().HideItem ();
			checkpoints [0].SetActive (false);
			GamePlayUI._instance.playerCharacterPanel.SetActive (false);
			GamePlayUI._instance.playercarPanel.SetActive (true);

			GamePlaymanager._instance.ambulance.GetComponent<RCC_CarControllerV3> ().enabled = true;
			GamePlaymanager._instance.vehicleCamera.SetActive (true);
			GamePlaymanager._instance.vehicleCamera.GetComponent<RCC_Camera> ().playerCar = GamePlaymanager._instance.ambulance.transform;

			GamePlaymanager._instance.minimapTarget.GetComponent<bl_MiniMap> ().m_Target = GamePlaymanager._instance.ambulance;

			victim[0].SetActive (true);
			checkpoints [1].SetActive (true);
			GamePlaymanager._instance.arrowTarget = checkpoints [1];
			break;
		case 2:
			// Reaching checkpoints[1] picks up victim[0], and victim[1] appears for the next leg.
			victim[0].SetActive (false);
			victim [1].SetActive (true);
			checkpoints [1].GetComponent<bl_MiniMapItem> ().HideItem ();
			checkpoints [1].SetActive (false);

			checkpoints [2].SetActive (true);
			GamePlaymanager._instance.arrowTarget = checkpoints [2];

			// Turns the ambulance's physics back on before the drive to checkpoints[2].
			GamePlaymanager._instance.ambulance.GetComponent<Rigidbody> ().isKinematic = false;
			break;
		case 3:
			victim [1].SetActive (false);
			checkpoints [2].GetComponent<bl_MiniMapItem> ().HideItem ();
			checkpoints [2].SetActive (false);
			checkpoints [3].SetActive (true);
			GamePlaymanager._instance.arrowTarget = checkpoints [3];

			// Cleared again after step 3 so the ambulance can reach checkpoints[3].
			GamePlaymanager._instance.ambulance.GetComponent<Rigidbody> ().isKinematic = false;
			break;
		case 4:
			checkpoints [3].GetComponent<bl_MiniMapItem> ().HideItem ();
			checkpoints [3].SetActive (false);

			// levelComplete shows the success panel first, then the control panels are hidden.
			GamePlaymanager._instance.levelComplete ();
			GamePlayUI._instance.heliUIPanel.SetActive (false);
			GamePlayUI._instance.playerCharacterPanel.SetActive (false);
			GamePlayUI._instance.playercarPanel.SetActive (false);
			break;
		}
	}
}
