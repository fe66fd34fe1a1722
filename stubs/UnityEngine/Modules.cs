// Stand-in for the Unity modules UnityEngine.UI, UnityEngine.SceneManagement and UnityEngine.AI:
// the members that the game's scripts call. Host.cs does the loading and runs the agent's frames.
namespace UnityEngine.UI
{
	public class Scrollbar : Behaviour {
		public float value;
	}

	public class Image : Behaviour {
	}
}

namespace UnityEngine.SceneManagement
{
	public static class SceneManager {
		/// <summary>Ends the open scene; the host builds the scene at the next frame.</summary>
		public static void LoadScene (int sceneBuildIndex) { Host.loading = sceneBuildIndex; }
	}
}

namespace UnityEngine.AI
{
	/// <summary>Moves its object straight toward the destination while enabled; there is no mesh.</summary>
	public class NavMeshAgent : Behaviour {
		public float speed = 10;
		Vector3 destination;

		public void SetDestination (Vector3 target) { destination = target; }

		void Update () {
			transform.position = Vector3.MoveTowards (transform.position, destination, speed * Time.deltaTime);
		}
	}
}
