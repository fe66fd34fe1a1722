// Stand-ins for the third-party assets that the scripts use (car controller and its camera, minimap,
// wheel rotation, follow camera) and for the ad network plug-in: called members only. The ad network
// shows no ad; it prints which network was asked for. DG.Tweening is only named in using lines.
using UnityEngine;

namespace DG.Tweening
{
}

public class RCC_CarControllerV3 : MonoBehaviour {
	public bool engineRunning;
}

public class RCC_Camera : MonoBehaviour {
	public Transform playerCar;
}

public class bl_MiniMap : MonoBehaviour {
	public GameObject m_Target;
}

public class bl_MiniMapItem : MonoBehaviour {
	/// <summary>Takes the item's icon off the minimap.</summary>
	public void HideItem () { enabled = false; }
}

public class SWSWheelRotation : MonoBehaviour {
}

public class FollowTargetCamera : MonoBehaviour {
	public Transform Target;
}

public static class AdsNetwork {
	public static void ShowNonIncentiveAd (string network) { Debug.Log ("ad asked of " + network + ": none shown"); }

	public static void ShowNonIncentiveAd (string network, bool a, bool b, bool c, bool d, bool e) { ShowNonIncentiveAd (network); }
}
