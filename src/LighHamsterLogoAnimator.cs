/*
 * Slides the object in local space from startPosition, set in Awake, to endPosition over one
 * second once Start runs.
 */
using UnityEngine;
using DG.Tweening;

public class LighHamsterLogoAnimator : MonoBehaviour {

	public Vector3 startPosition;
	public Vector3 endPosition;

	void Awake()
	{
		transform.localPosition = startPosition;
	}

	// Use this for initialization
	void Start () {
		transform.DOLocalMove(endPosition, 1f);
	}

}
