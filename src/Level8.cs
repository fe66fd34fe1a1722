/*
 * Runs a five-step ambulance level that is driven by checkpoints. Start aims the shared guidance
 * arrow at the first checkpoint. Each later currentActivity(ac) call hides the checkpoint just
 * reached on the minimap, deactivates it, activates the next one and retargets the arrow. Step 1
 * moves control from the on-foot character to the ambulance, steps 2 to 4 swap which victim is
 * shown, and step 5 ends the level. The step number is GamePlaymanager's activity counter, which
 * PlayerActivities sends here by SendMessage.
 */
using UnityEngine;

public class Level8 : MonoBehaviour
{
    public GameObject[] checkpoints;
    public GameObject[] victim;
    void Start()
    {
        GamePlaymanager._instance.arrowTarget=checkpoints[0];
      
    }

    // Update is called once per frame
    void Update()
    {
    
    }
    /// <summary>
    /// Values outside 1 to 5 match no case and change nothing. The cases expect at least five
    /// checkpoints and three victims, and they expect to run once each in order, because every case
    /// turns off what the previous case turned on.
    /// </summary>
    public void currentActivity(int ac)
    {
        switch (ac)
        {
            // This switches from walking to driving. The character and its camera go off, the car
            // controller turns on, and both the vehicle camera and the minimap follow the
            // ambulance from here on.
            case 1:
	            GamePlaymanager._instance.camera.SetActive(false);
	            GamePlaymanager._instance.ambulancedriver.SetActive(false);
	            checkpoints[0].GetComponent<bl_MiniMapItem>().HideItem();
	            checkpoints[0].SetActive(false);
	            GamePlayUI._instance.playerCharacterPanel.SetActive(false);
	            GamePlayUI._instance.playercarPanel.SetActive(true);
	            GamePlaymanager._instance.ambulance.GetComponent<RCC_CarControllerV3>().enabled=true;
	            GamePlaymanager._instance.vehicleCamera.SetActive(true);
	            GamePlaymanager._instance.vehicleCamera.GetComponent<RCC_Camera>().playerCar=GamePlaymanager._instance.ambulance.transform;
	            GamePlaymanager._instance.minimapTarget.GetComponent<bl_MiniMap>().m_Target=GamePlaymanager._instance.ambulance;
	            victim[0].SetActive(true);
	            checkpoints[1].SetActive(true);
	            GamePlaymanager._instance.arrowTarget=checkpoints[1];
				break;
            case 2:
            	victim[0].SetActive(false);
            	victim[1].SetActive(true);
                checkpoints[1].GetComponent<bl_MiniMapItem>().HideItem();
				checkpoints[1].SetActive(false);
				checkpoints[2].SetActive(true);
				GamePlaymanager._instance.arrowTarget=checkpoints[2];
            	// Clearing isKinematic lets physics move the ambulance again once the checkpoint
            	// step is handled.
            	GamePlaymanager._instance.ambulance.GetComponent<Rigidbody>().isKinematic=false;
				break;
            case 3:
            	victim[1].SetActive(false);
            	victim[2].SetActive(true);
            	checkpoints[2].GetComponent<bl_MiniMapItem>().HideItem();
				checkpoints[2].SetActive(false);
				checkpoints[3].SetActive(true);
				GamePlaymanager._instance.arrowTarget=checkpoints[3];
            	GamePlaymanager._instance.ambulance.GetComponent<Rigidbody>().isKinematic=false;
				break;
			case 4:
            	victim[2].SetActive(false);
            	checkpoints[3].GetComponent<bl_MiniMapItem>().HideItem();
				checkpoints[3].SetActive(false);
				checkpoints[4].SetActive(true);
				GamePlaymanager._instance.arrowTarget=checkpoints[4];
            	GamePlaymanager._instance.ambulance.GetComponent<Rigidbody>().isKinematic=false;
				break;
			// There is no next checkpoint, so after hiding the last one this step completes the
			// level and closes all three gameplay control panels.
			case 5:
				checkpoints[4].GetComponent<bl_MiniMapItem>().HideItem();
				checkpoints[4].SetActive(false);
				GamePlaymanager._instance.levelComplete();
					GamePlayUI._instance.heliUIPanel.SetActive(false);
		            GamePlayUI._instance.playerCharacterPanel.SetActive(false);
		            GamePlayUI._instance.playercarPanel.SetActive(false);
			 break;
        }
    }
    
}
