/*
 * Level script for a boat run with two victims. Step 1 moves the player into the boat and points
 * the arrow at victim[0]. Step 2 secures victim[0] at victimposition, shows victim[1] and frees
 * the boat, and hideVictim runs a second later. Step 3 secures victim[1] and completes the level.
 */
using UnityEngine;

public class Level4 : MonoBehaviour {

	public GameObject[] checkpoints;

	public GameObject[] victim;

	public GameObject victimposition;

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
			GamePlaymanager._instance.boatdriver.SetActive (false);
			GamePlayUI._instance.playerCharacterPanel.SetActive (false);
			checkpoints [0].GetComponent<bl_MiniMapItem> ().HideItem ();
			checkpoints [0].SetActive (false);
			GamePlaymanager._instance.minimapTarget.GetComponent<bl_MiniMap> ().m_Target = GamePlaymanager._instance.boat;

			GamePlayUI._instance.playercarPanel.SetActive (true);
			GamePlaymanager._instance.boat.GetComponent<RCC_CarControllerV3> ().enabled = true;
			GamePlaymanager._instance.vehicleCamera.SetActive (true);
			GamePlaymanager._instance.vehicleCamera.GetComponent<RCC_Camera> ().playerCar = GamePlaymanager._instance.boat.transform;

			victim[0].SetActive (true);
			GamePlaymanager._instance.arrowTarget = victim[0];
			break;

		case 2:
			victim[0].GetComponent<SphereCollider>().enabled = false;
			victim[0].GetComponent<Animator>().SetBool("isFloating",false);
			victim[0].GetComponent<bl_MiniMapItem> ().HideItem ();

			victim[0].transform.position = victimposition.transform.position;
			// Invoke calls hideVictim by its name string, so renaming that method breaks the call
			// without a compile error. The one-second delay counts scaled time.
			Invoke("hideVictim",1f);

			// victim[1] appears now, but the arrow reaches it only after hideVictim runs.
			victim[1].SetActive (true);
			GamePlaymanager._instance.boat.GetComponent<Rigidbody> ().isKinematic = false;
			break;

		case 3:
			victim[1].GetComponent<SphereCollider>().enabled = false;
			victim[1].GetComponent<Animator>().SetBool("isFloating",false);
			victim[1].GetComponent<bl_MiniMapItem> ().HideItem ();

			victim[1].transform.position = victimposition.transform.position;


			GamePlaymanager._instance.levelComplete ();
			GamePlayUI._instance.heliUIPanel.SetActive (false);
			GamePlayUI._instance.playerCharacterPanel.SetActive (false);
			GamePlayUI._instance.playercarPanel.SetActive (false);
			break;
		}
	}

	/// <summary>
	/// Fixed to the first victim, so it only fits step 2, and victim[1] must exist.
	/// </summary>
	void hideVictim()
	{
		victim [0].SetActive (false);
		GamePlaymanager._instance.arrowTarget = victim[1];
	}
}
