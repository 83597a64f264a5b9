/*
 * Keeps its object's scale from Awake and hands it and the transform out through IAnimable, for
 * scaling back in later.
 */
using UnityEngine;

public class NadKlocekScript : MonoBehaviour, IAnimable {

	private Vector3 originalScale;

	void Awake()
	{
		originalScale = transform.localScale;
	}

	public Vector3 GetOriginalScale()
	{
		return originalScale;
	}

	public Transform GetTransform()
	{
		return transform;
	}
}
