/*
 * Moves a traffic vehicle around a loop of waypoints using a NavMeshAgent. The vehicle stops while
 * characters, player cars, or other traffic held up by a character are inside its trigger. Start
 * fills waypoints from wpp's children, moves the vehicle to the spawn waypoint and heads for the
 * next one. Update moves on to the next waypoint within 3 units and wraps to the first after the
 * last. A static flag shared by all instances lets one car blocked by a character also stop
 * traffic touching it.
 */
using UnityEngine;
using UnityEngine.AI;

public class NavMeshTrafficAI : MonoBehaviour
{
    public GameObject[] waypoints;
    public GameObject wpp;
    public int spawnIndex;
    public int nextWayPointIndex;
    NavMeshAgent agent;
	/// <summary>
	/// This flag is static, so every traffic car reads and writes the same value.
	/// </summary>
	static bool isStopedByCharacter=false;
    void Start()
    {
        // waypoints must already be sized to at least wpp's child count. Children are taken in
        // hierarchy order.
        for (int a = 0;a < wpp.transform.childCount;a++)
        {
            waypoints[a] = wpp.transform.GetChild(a).gameObject;
        }
        transform.position = waypoints[spawnIndex].transform.position;
       agent = gameObject.GetComponent<NavMeshAgent>();
		agent.enabled = true;
        // spawnIndex must be below the last index, or this line reads past the array.
        nextWayPointIndex = spawnIndex + 1;
        agent.SetDestination(waypoints[nextWayPointIndex].transform.position);
    }

	void Update()
	{
        // With 5 waypoints, reaching index 4 sets the target index to 5. The next frame takes the
        // else branch, resets the index to 0 and heads for the first waypoint.
        if (nextWayPointIndex < waypoints.Length)
        {
			  float distance = Vector3.Distance(waypoints[nextWayPointIndex].transform.position, this.transform.position); 
            if (distance <= 3)
            {
               nextWayPointIndex++;
			   if (nextWayPointIndex < waypoints.Length) { 
                agent.SetDestination(waypoints[nextWayPointIndex].transform.position);
			   }
            }
        }
		else
		{
            nextWayPointIndex = 0;
            agent.SetDestination(waypoints[nextWayPointIndex].transform.position);           
       }
	}

	void OnTriggerEnter(Collider other)
	{
	}

	void OnTriggerStay(Collider other)

	{
		// Cars tagged "enemycar" never stop for these triggers.
		if (!gameObject.CompareTag ("enemycar")) { 
			if (other.gameObject.CompareTag ("Player") || other.gameObject.CompareTag ("playercar") || other.gameObject.CompareTag ("Enemy") || other.gameObject.CompareTag ("CompanionAI"))
			{			
				gameObject.GetComponent<NavMeshAgent> ().enabled = false;
				isStopedByCharacter = true;
				SWSWheelRotation[] wheels = GetComponentsInChildren<SWSWheelRotation> ();
				foreach (SWSWheelRotation wheel in wheels) {
					wheel.enabled = false;
				}
			}

			if (other.gameObject.CompareTag ("Traffic") && isStopedByCharacter)
			{			
				gameObject.GetComponent<NavMeshAgent> ().enabled = false;
				SWSWheelRotation[] wheels = GetComponentsInChildren<SWSWheelRotation> ();
				foreach (SWSWheelRotation wheel in wheels) {
					wheel.enabled = false;
				}
			}
		}
	}

	void OnTriggerExit(Collider other)
	{
		if (!gameObject.CompareTag ("enemycar")) {
			// Leaving the trigger re-enables the agent, sets its waypoint again, clears the shared
			// flag and restarts the wheel rotation.
			if (other.gameObject.CompareTag ("Player") || other.gameObject.CompareTag ("playercar") || other.gameObject.CompareTag ("Enemy") || other.gameObject.CompareTag ("CompanionAI") || other.gameObject.CompareTag ("Traffic")) {
				gameObject.GetComponent<NavMeshAgent> ().enabled = true;
				agent.SetDestination (waypoints [nextWayPointIndex].transform.position);
				isStopedByCharacter = false;
				SWSWheelRotation[] wheels = GetComponentsInChildren<SWSWheelRotation> ();
				foreach (SWSWheelRotation wheel in wheels) {
					wheel.enabled = true;
				}
			}
		}
	}
}
