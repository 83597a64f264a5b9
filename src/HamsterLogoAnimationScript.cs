/*
 * Zeroes its object's scale in Awake after keeping it, and AnimateLogoIn grows it back to that
 * kept scale over half a second; Get caches the first one found.
 */
using UnityEngine;
using DG.Tweening;

public class HamsterLogoAnimationScript : MonoBehaviour {

	private static HamsterLogoAnimationScript instance;

	private Vector3 originalScale;

	public static HamsterLogoAnimationScript Get ()
	{
		if (instance == null)
		{
			instance = (HamsterLogoAnimationScript)FindObjectOfType (typeof(HamsterLogoAnimationScript));
		}

		return instance;
	}

	void Awake()
	{
		originalScale = transform.localScale;
		transform.localScale = Vector3.zero;
	}

	public void AnimateLogoIn()
	{
		transform.DOScale(originalScale, 0.5f).SetEase(Ease.OutBack);
	}
}
