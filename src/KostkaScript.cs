using UnityEngine;

public class KostkaScript : MonoBehaviour, IAnimable {

	public bool isSuperParent;
	public bool getKostkasFromRotatorTransform;
	public Transform rotateTrans;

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

	/// <summary>
	/// The nearest cube above this one, or null for a root cube.
	/// </summary>
	public KostkaScript GetParentKostka()
	{
		if (transform.parent == null)
		{
			return null;
		}

		return transform.parent.GetComponentInParent<KostkaScript>();
	}

	/// <summary>
	/// True when exactly one direct child is tagged as a side.
	/// </summary>
	public bool IsOneSide()
	{
		int sides = 0;
		Transform[] children = GetComponentsInChildren<Transform>(true);

		for (int i = 0; i < children.Length; i++)
		{
			if (children[i].parent == transform && children[i].gameObject.tag == LayersAndTags.Tag.SIDE)
			{
				sides++;
			}
		}

		return sides == 1;
	}
}
