/*
 * Runs a boat rescue level in four steps. Start aims the guidance arrow at the first checkpoint.
 * Step 1 of currentActivity hands control from the character to the boat and makes the first
 * victim the arrow target. Steps 2 to 4 each pick up one victim: its trigger collider is disabled,
 * its floating animation stops, its minimap icon is hidden and it is moved to victimposition. For
 * steps 2 and 3, hideVictim then hides the victim one second later and points the arrow at the
 * next one. Step 4 completes the level.
 */
using UnityEngine;
using System.Collections;

public class Level9 : MonoBehaviour
{
	public GameObject[] checkpoints;
    public GameObject[] victim;
    /// <summary>
    /// This marker's position is where a rescued victim is placed, apparently on board.
    /// </summary>
    public GameObject victimposition;
    void Start()
    {
        GamePlaymanager._instance.arrowTarget=checkpoints[0];
      
    }

    // Update is called once per frame
    void Update()
    {
    
    }
    public void currentActivity(int ac)
    {
        switch (ac)
        {
            case 1:
	            GamePlaymanager._instance.camera.SetActive(false);
	            GamePlaymanager._instance.boatdriver.SetActive(false);
	            GamePlayUI._instance.playerCharacterPanel.SetActive(false);
	            checkpoints[0].GetComponent<bl_MiniMapItem>().HideItem();
	            checkpoints[0].SetActive(false);
	            GamePlaymanager._instance.minimapTarget.GetComponent<bl_MiniMap>().m_Target=GamePlaymanager._instance.boat;
	            GamePlayUI._instance.playercarPanel.SetActive(true);
	            GamePlaymanager._instance.boat.GetComponent<RCC_CarControllerV3>().enabled=true;
	            GamePlaymanager._instance.vehicleCamera.SetActive(true);
	            GamePlaymanager._instance.vehicleCamera.GetComponent<RCC_Camera>().playerCar=GamePlaymanager._instance.boat.transform;
	            victim[0].SetActive(true);
	            GamePlaymanager._instance.arrowTarget=victim[0];
				break;
            case 2:
             	// The collider is disabled at once, but the object stays active until hideVictim
             	// runs, so the victim cannot be touched again during that second.
             	victim[0].GetComponent<SphereCollider>().enabled=false;
                victim[0].GetComponent<Animator>().SetBool("isFloating",false);
                victim[0].GetComponent<bl_MiniMapItem>().HideItem();
            	victim[0].transform.position=victimposition.transform.position;
            	StartCoroutine(hideVictim(0));
            	// The next victim appears immediately, but the arrow points to it only after the
            	// coroutine's one-second delay.
            	victim[1].SetActive(true);
            	GamePlaymanager._instance.boat.GetComponent<Rigidbody>().isKinematic=false;
				break;
            case 3:
              victim[1].GetComponent<SphereCollider>().enabled=false;
              victim[1].GetComponent<Animator>().SetBool("isFloating",false);
              victim[1].GetComponent<bl_MiniMapItem>().HideItem();
              victim[1].transform.position=victimposition.transform.position;
              StartCoroutine(hideVictim(1));
                victim[2].SetActive(true);
                GamePlaymanager._instance.boat.GetComponent<Rigidbody>().isKinematic=false;
				break;
			case 4:
				// This is the last victim. No coroutine runs for it, so it stays visible at
				// victimposition while levelComplete is called.
				victim[2].GetComponent<SphereCollider>().enabled=false;
				victim[2].GetComponent<Animator>().SetBool("isFloating",false);
				victim[2].GetComponent<bl_MiniMapItem>().HideItem();
				victim[2].transform.position=victimposition.transform.position;
				GamePlaymanager._instance.levelComplete();
					GamePlayUI._instance.heliUIPanel.SetActive(false);
		            GamePlayUI._instance.playerCharacterPanel.SetActive(false);
		            GamePlayUI._instance.playercarPanel.SetActive(false); 
			 break;
        }
    }
    /// <summary>
    /// Waits one second of scaled game time, then deactivates victim vnum and aims the arrow at
    /// victim vnum+1, so vnum+1 must be a valid index. Steps 2 and 3 pass 0 and 1.
    /// </summary>
    IEnumerator hideVictim(int vnum)
    {
    yield return new WaitForSeconds(1f);
    victim[vnum].SetActive(false);
    GamePlaymanager._instance.arrowTarget=victim[vnum+1];
    
    }
}
