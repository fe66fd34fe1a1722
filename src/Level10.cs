/*
 * Level script for a boat run that rescues four victims in turn. Step 1 moves the player into the
 * boat and points the arrow at victim[0]. Steps 2 to 4 each secure the current victim, show the
 * next one and turn the boat's physics back on. Step 5 secures victim[3] and completes the level.
 * hideVictim runs one second after each secure step, so the array must hold at least four victims.
 */
using UnityEngine;
using System.Collections;

public class Level10 : MonoBehaviour {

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

			// The next victim appears at once, but the arrow moves to it only when the coroutine
			// finishes one second later.
			StartCoroutine (hideVictim(0));

			victim[1].SetActive (true);
			// Clears isKinematic on the boat so it can move on toward the next victim.
			GamePlaymanager._instance.boat.GetComponent<Rigidbody> ().isKinematic = false;
			break;

		case 3:

			victim[1].GetComponent<SphereCollider>().enabled = false;
			victim[1].GetComponent<Animator>().SetBool("isFloating",false);
			victim[1].GetComponent<bl_MiniMapItem> ().HideItem ();

			victim[1].transform.position = victimposition.transform.position;

			StartCoroutine (hideVictim(1));

			victim[2].SetActive (true);
			GamePlaymanager._instance.boat.GetComponent<Rigidbody> ().isKinematic = false;
			break;

		case 4:

			victim[2].GetComponent<SphereCollider>().enabled = false;
			victim[2].GetComponent<Animator>().SetBool("isFloating",false);
			victim[2].GetComponent<bl_MiniMapItem> ().HideItem ();

			victim[2].transform.position = victimposition.transform.position;
			StartCoroutine (hideVictim(2));

			victim[3].SetActive (true);
			GamePlaymanager._instance.boat.GetComponent<Rigidbody> ().isKinematic = false;
			break;

		case 5:

			victim[3].GetComponent<SphereCollider>().enabled = false;
			victim[3].GetComponent<Animator>().SetBool("isFloating",false);
			victim[3].GetComponent<bl_MiniMapItem> ().HideItem ();

			victim[3].transform.position = victimposition.transform.position;

			// There is no hideVictim here, since it would read victim[4]. victim[3] stays at
			// victimposition.
			GamePlaymanager._instance.levelComplete ();
			GamePlayUI._instance.heliUIPanel.SetActive (false);
			GamePlayUI._instance.playerCharacterPanel.SetActive (false);
			GamePlayUI._instance.playercarPanel.SetActive (false);
			break;
		}
	}

	/// <summary>
	/// WaitForSeconds counts scaled time. vnum+1 must be a valid index: for example, vnum 2 points
	/// the arrow at victim[3].
	/// </summary>
	IEnumerator hideVictim(int vnum)
	{
		yield return new WaitForSeconds (1f);
		victim [vnum].SetActive (false);
		GamePlaymanager._instance.arrowTarget = victim[vnum+1];
	}
}
