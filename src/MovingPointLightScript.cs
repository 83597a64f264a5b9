using UnityEngine;
using DG.Tweening;

public class MovingPointLightScript : MonoBehaviour {

	/// <summary>
	/// What the level's intro fades the light up to.
	/// </summary>
	public float intensity;
	public Vector3 startPosition;
	public Vector3 endPosition;

	/// <summary>
	/// Puts the light at one end and moves it to the other; reverse goes from end to start.
	/// </summary>
	public void StartAnimation(bool reverse)
	{
		transform.localPosition = reverse ? endPosition : startPosition;
		transform.DOLocalMove(reverse ? startPosition : endPosition, 2f);
	}
}
