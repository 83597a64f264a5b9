/*
 * Keeps its object's scale as it stood at Awake and hands it back through GetOriginalScale.
 */
using UnityEngine;

public class MoveBelkaScript : MonoBehaviour {

	private Vector3 originalScale;

	void Awake()
	{
		originalScale = transform.localScale;
	}

	public Vector3 GetOriginalScale()
	{
		return originalScale;
	}
}
