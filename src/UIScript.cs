/*
 * Zeroes the staging switch button's scale at Awake and grows it to one over 0.3 s with an
 * overshoot when asked; stagingSwitchButton must be set before Awake runs.
 */
using UnityEngine;
using DG.Tweening;

public class UIScript : MonoBehaviour {

	private static UIScript instance;

	public Transform stagingSwitchButton;

	public static UIScript Get ()
	{
		if (instance == null)
		{
			instance = (UIScript)FindObjectOfType (typeof(UIScript));
		}

		return instance;
	}

	void Awake()
	{
		// Hidden until the level is playable.
		stagingSwitchButton.localScale = Vector3.zero;
	}

	public void AnimateStagingSwitchButtonIn()
	{
		stagingSwitchButton.DOScale(Vector3.one, 0.3f).SetEase(Ease.OutBack);
	}
}
