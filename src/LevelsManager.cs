/*
 * Prepares the gameplay scene for the level number saved in PlayerPrefs under "levelno". Start
 * registers the static _instance and calls loadLevel. loadLevel activates the driver character and
 * vehicle for that level, moves the driver to the level's spawn point, points the minimap at the
 * driver and activates the level's root object. Level n uses characterSpawnPoint[n-1] and
 * levels[n-1]. PlayerActivities uses the same index to send currentActivity to the running level.
 * The boat and ambulance levels start with the car controller disabled and the engine off; the
 * level script turns the controller on at its first step.
 */
using UnityEngine;

public class LevelsManager : MonoBehaviour
{
    /// <summary>
    /// Static handle that other scripts use to reach this manager. PlayerActivities reads levels
    /// through it, so it is null until Start has run.
    /// </summary>
    public static LevelsManager _instance;
    /// <summary>
    /// Root object of each level, indexed by level number minus one. Each root should carry a
    /// script with a currentActivity(int) method to receive step messages.
    /// </summary>
    public GameObject[] levels;
    /// <summary>
    /// Start position of the driver for each level, with the same indexing as levels.
    /// </summary>
    public GameObject[] characterSpawnPoint;
    void Start()
    {
        // Register the instance before loadLevel, so anything triggered while the level is being
        // set up can already find it.
        _instance = this;
        loadLevel();
    }
    void loadLevel()
    {
        // A missing key reads as 0, and 0 or any value above 10 matches no case. In that case
        // nothing is activated and no level root is shown.
        switch (PlayerPrefs.GetInt("levelno"))
        {
            // Boat levels (1, 4, 9 and 10) show the boat driver and the boat.
            case 1:
	            GamePlaymanager._instance.boatdriver.SetActive(true);
	            GamePlaymanager._instance.boat.SetActive(true);
	            // Disabling the controller and stopping the engine keeps the boat still while the
	            // player is on foot. The level script enables the controller again at step 1.
	            GamePlaymanager._instance.boat.GetComponent<RCC_CarControllerV3>().enabled=false;
	            GamePlaymanager._instance.boat.GetComponent<RCC_CarControllerV3>().engineRunning=false;
	            // The minimap follows the driver on foot first, and the level script moves it to
	            // the vehicle later.
	            GamePlaymanager._instance.minimapTarget.GetComponent<bl_MiniMap>().m_Target=GamePlaymanager._instance.boatdriver;
	            // Only the driver is moved to the spawn point; the boat keeps the position it has
	            // in the scene.
	            GamePlaymanager._instance.boatdriver.transform.position=characterSpawnPoint[0].transform.position;
	            levels[0].SetActive(true);
                break;
            // Ambulance levels (2, 5, 7 and 8) follow the same pattern as the boat levels, using
            // the ambulance driver and the ambulance.
            case 2:
	            GamePlaymanager._instance.ambulancedriver.SetActive(true);
	            GamePlaymanager._instance.ambulance.SetActive(true);
	            GamePlaymanager._instance.ambulance.GetComponent<RCC_CarControllerV3>().enabled=false;
	            GamePlaymanager._instance.ambulance.GetComponent<RCC_CarControllerV3>().engineRunning=false;
	            GamePlaymanager._instance.minimapTarget.GetComponent<bl_MiniMap>().m_Target=GamePlaymanager._instance.ambulancedriver;
	            GamePlaymanager._instance.ambulancedriver.transform.position=characterSpawnPoint[1].transform.position;
		        levels[1].SetActive(true);
                break;
            // Helicopter levels (3 and 6) activate the helicopter object group. No car controller
            // is touched here.
            case 3:
                GamePlaymanager._instance.helicopterdriver.SetActive(true);
	            GamePlaymanager._instance.helicopterObjects.SetActive(true);
	            GamePlaymanager._instance.minimapTarget.GetComponent<bl_MiniMap>().m_Target=GamePlaymanager._instance.helicopterdriver;
	            GamePlaymanager._instance.helicopterdriver.transform.position=characterSpawnPoint[2].transform.position;
	            levels[2].SetActive(true);
                break;
			// Level 4 uses the boat setup again, with spawn point 3 and level root 3.
			case 4:
					GamePlaymanager._instance.boatdriver.SetActive(true);
		            GamePlaymanager._instance.boat.SetActive(true);
		            GamePlaymanager._instance.boat.GetComponent<RCC_CarControllerV3>().enabled=false;
		            GamePlaymanager._instance.boat.GetComponent<RCC_CarControllerV3>().engineRunning=false;
		            GamePlaymanager._instance.minimapTarget.GetComponent<bl_MiniMap>().m_Target=GamePlaymanager._instance.boatdriver;
		            GamePlaymanager._instance.boatdriver.transform.position=characterSpawnPoint[3].transform.position;
		            levels[3].SetActive(true);
                break;
            // Level 5 uses the ambulance setup with spawn point 4 and level root 4.
            case 5:
                GamePlaymanager._instance.ambulancedriver.SetActive(true);
	            GamePlaymanager._instance.ambulance.SetActive(true);
	            GamePlaymanager._instance.ambulance.GetComponent<RCC_CarControllerV3>().enabled=false;
	            GamePlaymanager._instance.ambulance.GetComponent<RCC_CarControllerV3>().engineRunning=false;
	            GamePlaymanager._instance.minimapTarget.GetComponent<bl_MiniMap>().m_Target=GamePlaymanager._instance.ambulancedriver;
	            GamePlaymanager._instance.ambulancedriver.transform.position=characterSpawnPoint[4].transform.position;
		        levels[4].SetActive(true);
                break;    
            // Level 6 is the second helicopter level, using index 5.
            case 6:
                GamePlaymanager._instance.helicopterdriver.SetActive(true);
	            GamePlaymanager._instance.helicopterObjects.SetActive(true);
	            GamePlaymanager._instance.minimapTarget.GetComponent<bl_MiniMap>().m_Target=GamePlaymanager._instance.helicopterdriver;
	            GamePlaymanager._instance.helicopterdriver.transform.position=characterSpawnPoint[5].transform.position;
	            levels[5].SetActive(true);
                break;
            case 7:
                GamePlaymanager._instance.ambulancedriver.SetActive(true);
	            GamePlaymanager._instance.ambulance.SetActive(true);
	            GamePlaymanager._instance.ambulance.GetComponent<RCC_CarControllerV3>().enabled=false;
	            GamePlaymanager._instance.ambulance.GetComponent<RCC_CarControllerV3>().engineRunning=false;
	            GamePlaymanager._instance.minimapTarget.GetComponent<bl_MiniMap>().m_Target=GamePlaymanager._instance.ambulancedriver;
	            GamePlaymanager._instance.ambulancedriver.transform.position=characterSpawnPoint[6].transform.position;
		        levels[6].SetActive(true);
                break;
            case 8:
                GamePlaymanager._instance.ambulancedriver.SetActive(true);
	            GamePlaymanager._instance.ambulance.SetActive(true);
	            GamePlaymanager._instance.ambulance.GetComponent<RCC_CarControllerV3>().enabled=false;
	            GamePlaymanager._instance.ambulance.GetComponent<RCC_CarControllerV3>().engineRunning=false;
	            GamePlaymanager._instance.minimapTarget.GetComponent<bl_MiniMap>().m_Target=GamePlaymanager._instance.ambulancedriver;
	            GamePlaymanager._instance.ambulancedriver.transform.position=characterSpawnPoint[7].transform.position;
		        levels[7].SetActive(true);
                break;
            // Levels 9 and 10 reuse the boat setup at indices 8 and 9, which is the largest index
            // that loadLevel reads.
            case 9:
                GamePlaymanager._instance.boatdriver.SetActive(true);
	            GamePlaymanager._instance.boat.SetActive(true);
	            GamePlaymanager._instance.boat.GetComponent<RCC_CarControllerV3>().enabled=false;
	            GamePlaymanager._instance.boat.GetComponent<RCC_CarControllerV3>().engineRunning=false;
	            GamePlaymanager._instance.minimapTarget.GetComponent<bl_MiniMap>().m_Target=GamePlaymanager._instance.boatdriver;
	            GamePlaymanager._instance.boatdriver.transform.position=characterSpawnPoint[8].transform.position;
		        levels[8].SetActive(true);
                break; 
            case 10:
                GamePlaymanager._instance.boatdriver.SetActive(true);
	            GamePlaymanager._instance.boat.SetActive(true);
	            GamePlaymanager._instance.boat.GetComponent<RCC_CarControllerV3>().enabled=false;
	            GamePlaymanager._instance.boat.GetComponent<RCC_CarControllerV3>().engineRunning=false;
	            GamePlaymanager._instance.minimapTarget.GetComponent<bl_MiniMap>().m_Target=GamePlaymanager._instance.boatdriver;
	            GamePlaymanager._instance.boatdriver.transform.position=characterSpawnPoint[9].transform.position;
		        levels[9].SetActive(true);
                break;        
        }
    }
}
