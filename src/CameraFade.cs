using UnityEngine;
using UnityEngine.UI;
using System.Collections;

/// <summary>
/// Screen fade of a camera. The trigger handlers switch screenFade on and start ScreenFadeInOut,
/// which switches it off again once the given seconds of scaled time have passed.
/// </summary>
public class CameraFade : MonoBehaviour {

	public Image screenFade;

	IEnumerator ScreenFadeInOut(float time)
	{
		yield return new WaitForSeconds (time);
		screenFade.enabled = false;
	}
}
