using UnityEngine;

public class KlocekScript : MonoBehaviour {

	public int stagingPage;
	public CollidersBaseScript collidersBase;

	/// <summary>
	/// True while the piece still stands under a staging page.
	/// </summary>
	public bool IsOnStaging()
	{
		return GetComponentInParent<StagingPage>() != null;
	}

	public void SetTouchEnabled(bool state)
	{
		GetComponent<Collider>().enabled = state;
	}

	/// <summary>
	/// Keeps the nearest collider base. Only active bases are found, so LevelAnimator switches
	/// them on around this call.
	/// </summary>
	public void SetCollidersBase()
	{
		CollidersBaseScript[] bases = FindObjectsOfType<CollidersBaseScript>();

		for (int i = 0; i < bases.Length; i++)
		{
			if (collidersBase == null ||
			    Vector3.Distance(bases[i].transform.position, transform.position) < Vector3.Distance(collidersBase.transform.position, transform.position))
			{
				collidersBase = bases[i];
			}
		}
	}
}
