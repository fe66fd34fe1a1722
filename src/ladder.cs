using UnityEngine;

/// <summary>
/// The helicopter's ladder. Its first child is the rope that Level3 and Level6 lower and raise.
/// </summary>
public class ladder : MonoBehaviour {

	public static ladder _instance;

	void Awake () {
		_instance = this;
	}
}
