/*
 * KillLoop stops every tween aimed at this transform where it stands, without jumping to their end
 * values.
 */
using UnityEngine;
using DG.Tweening;

public class SignScript : MonoBehaviour {

	public void KillLoop()
	{
		transform.DOKill(false);
	}
}
