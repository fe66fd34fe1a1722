/*
 * Level script for a single boat rescue, driven by currentActivity steps from
 * HeliCopterActivities. Step 1, at the first checkpoint, swaps the on-foot player for the boat:
 * the driver and main camera go off, the boat controller and vehicle camera come on, and the
 * minimap and arrow move. Step 2 places the picked-up victim at victimposition and completes the
 * level.
 */
using UnityEngine;

public class Level1 : MonoBehaviour {

	public GameObject[] checkpoints;

	public GameObject victim;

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

			victim.SetActive (true);
			GamePlaymanager._instance.arrowTarget = victim;
			break;

		case 2:
			// Disabling the collider stops the victim from triggering the counter again after it
			// is moved.
			victim.GetComponent<SphereCollider>().enabled = false;
			victim.GetComponent<Animator>().SetBool("isFloating",false);
			victim.GetComponent<bl_MiniMapItem> ().HideItem ();

			victim.transform.position = victimposition.transform.position;
			GamePlaymanager._instance.levelComplete ();
			GamePlayUI._instance.playercarPanel.SetActive (false);
			break;
		}
	}
}
