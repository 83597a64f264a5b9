using UnityEngine;

public class DirectionalLightMain : MonoBehaviour {

	/// <summary>
	/// What the level's intro fades the light up to.
	/// </summary>
	public float intensity;
}
