/*
 * Runs each level's intro and outro with DOTween. Awake collects the scene objects, turns the
 * lights to zero and shrinks the top-level kostkas, klocki and move belkas. AnimateLevelStart then
 * fades the lights up, and ShowKostkasAndKlocki grows everything back with staggered delays. Every
 * grow tween is kept in a list, and OnAnimateInComplete ends the intro when the last one finishes.
 * AnimateLevelFinish shrinks and spins the same objects with rising delays, then LightsOut fades
 * the lights and moves on through NextLevel.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using DG.Tweening;
using DarkTonic.MasterAudio;

public class LevelAnimator : MonoBehaviour {
	
	private static LevelAnimator instance;
	
	public KostkaScript[] kostkas;
	public NadKlocekScript[] klocki;
	private MoveBelkaScript[] moveBelkas;
	
	public Transform[] animables;
	public BeamHolder[] beamHolders;

	private DirectionalLightMain lightMain;
	private MovingPointLightScript lightPoint;

	private CollidersBaseScript[] collidersBases;

	/// <summary>
	/// Stagger step in seconds between consecutive objects. Awake lowers it by the speed flags; if
	/// both flags are set, 0.01 wins because it is applied second.
	/// </summary>
	private float delayDelta = 0.1f;

	public bool speedUpAnimation;
	public bool superSpeedUpAnimation;

	/// <summary>
	/// Holds the grow tweens started by ShowKostkasAndKlocki; each completion removes one entry,
	/// and an empty list marks the end of the intro.
	/// </summary>
	private List<Tween> tweens;

	private bool isAnimatingLevel;
	public bool isLogoScene;
	public bool isThanksForPlayingLevel;

	/// <summary>
	/// Looks the instance up with FindObjectOfType on first use, or again if the cached one was
	/// destroyed; returns null when the scene has none.
	/// </summary>
	public static LevelAnimator Get ()
	{
		if (instance == null)
		{
			instance = (LevelAnimator)FindObjectOfType (typeof(LevelAnimator));
		}

		return instance;
	}

	public bool IsAnimatingLevel()
	{
		return isAnimatingLevel;
	}

	public void SetIsAnimatingLevel(bool state)
	{
		isAnimatingLevel = state;
	}

	void Awake()
	{
		// A global DOTween setting, so every InBack and OutBack ease created afterwards overshoots
		// with 2.
		DOTween.defaultEaseOvershootOrAmplitude = 2;
		
		lightMain = FindObjectOfType<DirectionalLightMain>();
		lightPoint = FindObjectOfType<MovingPointLightScript>();

		collidersBases = FindObjectsOfType<CollidersBaseScript>();

		moveBelkas = FindObjectsOfType<MoveBelkaScript>();
		
		beamHolders = FindObjectsOfType<BeamHolder>();

		tweens = new List<Tween>();

		// Logo scenes keep everything at its authored scale and light; the lookups above still
		// run, so the outro has its lists.
		if (isLogoScene )
		{
			return;
		}
		
		for (int i = 0; i < collidersBases.Length; i++)
		{
			collidersBases[i].transform.gameObject.SetActive(false);
		}
		
		if (lightMain != null)
		{
			lightMain.GetComponent<Light>().intensity = 0;
		}
		
		if (lightPoint != null)
		{
			lightPoint.GetComponent<Light>().intensity = 0;
		}
		
		// Kostkas assigned in the inspector are kept; only a missing or empty array falls back to
		// every KostkaScript in the scene, and klocki below follow the same rule.
		if (kostkas == null || kostkas.Length == 0)
		{
			kostkas = FindObjectsOfType<KostkaScript>();
		}

		if (speedUpAnimation)
		{
			delayDelta = 0.05f;
		}

		if (superSpeedUpAnimation)
		{
			delayDelta = 0.01f;
		}
		
		// Hides only root kostkas and super parents, because child kostkas vanish with their
		// parent. A super parent flagged getKostkasFromRotatorTransform hides rotateTrans instead,
		// the same transform the intro and outro animate.
		for (int j = 0; j < kostkas.Length; j++)
		{	
			if (kostkas[j].GetParentKostka() == null)
			{
				kostkas[j].transform.localScale = Vector3.zero;
			}
			else 
			{
				if (kostkas[j].isSuperParent)
				{
					if (kostkas[j].getKostkasFromRotatorTransform)
					{
						kostkas[j].rotateTrans.localScale = Vector3.zero;
					}
					else 
					{
						kostkas[j].transform.localScale = Vector3.zero;
					}
				}
			}
		}
		
		if (klocki == null || klocki.Length == 0)
		{
			klocki = FindObjectsOfType<NadKlocekScript>();
		}
		
		for (int k = 0; k < klocki.Length; k++)
		{
			klocki[k].transform.localScale = Vector3.one * 0.001f;
		}
		
		for (int i = 0; i < moveBelkas.Length; i++)
		{
			moveBelkas[i].transform.localScale = Vector3.one * 0.001f;
		}
	}

	/// <summary>
	/// Second half of the beam outro: shrinks the beam to zero over one second, called from the
	/// stretch tween's OnComplete.
	/// </summary>
	void CloseBeam(BeamHolder beam)
	{
		beam.transform.DOScale(Vector3.zero, 1f).SetEase(Ease.InBack);
	}

	/// <summary>
	/// Adds up the same delay that AnimateLevelFinish accumulates, without starting tweens:
	/// delayDelta / 1.5 per beam holder plus delayDelta per root or super-parent kostka. At 0.1,
	/// three beams and four such kostkas give 0.2 + 0.4 = 0.6 seconds; the light tails are not
	/// included.
	/// </summary>
	public float GetAnimationOutDelay()
	{
		float animationDelay = 0;

		if (beamHolders != null && beamHolders.Length > 0)
		{
			for (int i = 0; i < beamHolders.Length; i++)
			{
				animationDelay += delayDelta / 1.5f;
			}
		}

		if (animables != null && animables.Length > 0)
		{
			for (int i = animables.Length - 1; i >= 0; i--)
			{
				KostkaScript kostka = animables[i].GetComponent<KostkaScript>();
				
				if (kostka != null)
				{
					if (kostka.GetParentKostka() == null)
					{
						animationDelay += delayDelta;
					}
					else 
					{
						if (kostka.isSuperParent)
						{
							animationDelay += delayDelta;
						}
					}
				}
			}
		}
		else 
		{
			for (int i = kostkas.Length - 1; i >= 0; i--)
			{
				KostkaScript kostka = kostkas[i];
				
				if (kostka != null)
				{
					if (kostka.GetParentKostka() == null)
					{
						animationDelay += delayDelta;
					}
					else 
					{
						if (kostka.isSuperParent)
						{
							animationDelay += delayDelta;
						}
					}
				}
			}
		}

		return animationDelay;
	}
	
	public void AnimateLevelFinish()
	{
		isAnimatingLevel = true;
		
		MasterAudio.PlaySound(AudioConfig.ANIMATE_LEVEL_VICTORY, 0.4f);
		MasterAudio.PlaySound(AudioConfig.ANIMATE_LEVEL_OUT, 0.2f, 0.7f);	

		float animationDelay = 0;
		
		for (int i = 0; i < collidersBases.Length; i++)
		{
			collidersBases[i].transform.gameObject.SetActive(false);
		}

		if (beamHolders != null && beamHolders.Length > 0)
		{
			for (int i = 0; i < beamHolders.Length; i++)
			{
				BeamHolder holder = beamHolders[i];
				// DOKill(true) completes any running tween on the holder first, so the stretch
				// starts from its final scale; the parent SignScript's loop is stopped too.
				holder.transform.DOKill(true);
				holder.transform.GetComponentInParent<SignScript>().KillLoop();
				// Stretches the beam along local z by a random factor of 2 to 4 over 0.4 to 0.55
				// seconds, then closes it. Beams start at once; each one only pushes the kostkas'
				// start back by delayDelta / 1.5.
				holder.transform.DOScale(new Vector3(beamHolders[i].transform.localScale.x, beamHolders[i].transform.localScale.y, beamHolders[i].transform.localScale.z * Random.Range(2f, 4f)), Random.Range(0.4f, 0.55f)).OnComplete(() => {
					CloseBeam(holder);
				});
				
				animationDelay += delayDelta / 1.5f;
			}
		}

		if (animables != null && animables.Length > 0)
		{
			for (int i = animables.Length - 1; i >= 0; i--)
			{
				KostkaScript kostka = animables[i].GetComponent<KostkaScript>();
				
				if (kostka != null)
				{
					if (kostka.GetParentKostka() == null ||
					    kostka.isSuperParent)
					{
						Transform kostkaTransform = kostka.transform;
						if (kostka.isSuperParent && kostka.getKostkasFromRotatorTransform)
						{
							kostkaTransform = kostka.rotateTrans;				
						}
						
						kostkaTransform.DOScale(Vector3.zero, 0.4f).SetDelay(animationDelay).SetEase(Ease.InBack);
						OnScaleOut(kostkaTransform, animationDelay);
						
						// Multi-sided kostkas spin 270 degrees about all three local axes in 0.4
						// s. One-sided ones turn 270 degrees about z only, in 0.3 s, and always on
						// the kostka's own transform, even when rotateTrans is being scaled.
						if (!kostka.IsOneSide())
						{
							kostkaTransform.DOLocalRotateQuaternion(Quaternion.Euler(kostkaTransform.localEulerAngles.x + 270, kostkaTransform.localEulerAngles.y + 270, kostkaTransform.localEulerAngles.z + 270), 0.4f).SetDelay(animationDelay).SetEase(Ease.InBack);
						}
						else 
						{
							kostka.transform.DOLocalRotateQuaternion(Quaternion.Euler(kostka.transform.localEulerAngles.x, kostka.transform.localEulerAngles.y, kostka.transform.localEulerAngles.z + 270), 0.3f).SetDelay(animationDelay).SetEase(Ease.InBack);
						}
						
						animationDelay += delayDelta;
					}
				}
			}

			for (int i = 0; i < moveBelkas.Length; i++)
			{
				moveBelkas[i].transform.DOScale(Vector3.zero, 0.4f).SetDelay(animationDelay).SetEase(Ease.InBack);
			}
		}
		else 
		{
			for (int i = kostkas.Length - 1; i >= 0; i--)
			{
				KostkaScript kostka = kostkas[i];
				
				if (kostka != null)
				{
					if (kostka.GetParentKostka() == null ||
					    kostka.isSuperParent)
					{
						Transform kostkaTransform = kostka.transform;
						if (kostka.isSuperParent && kostka.getKostkasFromRotatorTransform)
						{
							kostkaTransform = kostka.rotateTrans;							
						}
						
						kostkaTransform.DOScale(Vector3.zero, 0.4f).SetDelay(animationDelay).SetEase(Ease.InBack);
						OnScaleOut(kostkaTransform, animationDelay);
						
						if (!kostka.IsOneSide())
						{
							kostkaTransform.DOLocalRotateQuaternion(Quaternion.Euler(kostkaTransform.localEulerAngles.x + 270, kostkaTransform.localEulerAngles.y + 270, kostkaTransform.localEulerAngles.z + 270), 0.4f).SetDelay(animationDelay).SetEase(Ease.InBack);
						}
						else 
						{
							kostka.transform.DOLocalRotateQuaternion(Quaternion.Euler(kostka.transform.localEulerAngles.x, kostka.transform.localEulerAngles.y, kostka.transform.localEulerAngles.z + 270), 0.3f).SetDelay(animationDelay).SetEase(Ease.InBack);
						}
						
						animationDelay += delayDelta;
					}
				}
			}	

			for (int i = 0; i < moveBelkas.Length; i++)
			{
				moveBelkas[i].transform.DOScale(Vector3.zero, 0.4f).SetDelay(animationDelay).SetEase(Ease.InBack);
			}
		}

		if (lightPoint != null)
		{
			lightPoint.GetComponent<Light>().DOIntensity(1, animationDelay + 0.7f);
		}
		// LightsOut starts 0.6 s after the last kostka began shrinking; with no beams and four
		// kostkas at 0.1, that is 0.4 + 0.6 = 1.0 s.
		StartCoroutine(LightsOut(animationDelay + 0.6f));
	}

	/// <summary>
	/// Detaches the blink child so it is not scaled away with the kostka. It is given a fixed world
	/// rotation and zero scale, then punched toward 3 and back, starting 0.3 s after the kostka
	/// begins to shrink.
	/// </summary>
	void OnScaleOut(Transform transformIn, float delay)
	{
		KostkaBlinkScript blink = transformIn.GetComponentInChildren<KostkaBlinkScript>();

		if (blink != null)
		{
			blink.transform.parent = null;
			blink.transform.eulerAngles = new Vector3(26.671f, 45f, 0f);
			blink.transform.localScale = Vector3.zero;
			
			blink.transform.DOPunchScale(Vector3.one * 3f, 0.4f, 0, 0f).SetDelay(0.3f + delay).SetEase(Ease.OutBack);
		}
	}
	
	/// <summary>
	/// The thanks level hands over to the logo animation. Otherwise both lights fade, and NextLevel
	/// runs only when the point light's fade completes, so without a point light nothing advances
	/// from here. The closing sound plays either way.
	/// </summary>
	IEnumerator LightsOut(float delay)
	{
		yield return new WaitForSeconds(delay);

		if (isThanksForPlayingLevel)
		{
			HamsterLogoAnimationScript.Get().AnimateLogoIn();
		}
		else 
		{
			if (lightMain != null) 
			{
				lightMain.GetComponent<Light>().DOIntensity(0, 0.8f);
			}
			
			if (lightPoint != null)
			{
				lightPoint.GetComponent<Light>().DOIntensity(0, 0.8f).SetDelay(0.3f).OnComplete(NextLevel);
			}
		}
		
		MasterAudio.PlaySound(AudioConfig.ANIMATE_LEVEL_OUT_2, 0.3f);
	}
	
	/// <summary>
	/// Grows move belkas first, delayDelta / 2 apart, then kostkas or animables delayDelta apart,
	/// then klocki when there are no animables. At 0.1 with two belkas and three kostkas: belkas at
	/// 0 and 0.05, kostkas at 0.1, 0.2 and 0.3, klocki from 0.4.
	/// </summary>
	IEnumerator ShowKostkasAndKlocki(float delay)
	{
		yield return new WaitForSeconds(delay);

		MasterAudio.PlaySound(AudioConfig.ANIMATE_LEVEL_IN_SHORT, 0.25f);

		if (animables != null && animables.Length > 0)
		{	
			float animationDelay = 0;
			
			for (int i = 0; i < moveBelkas.Length; i++)
			{
				moveBelkas[i].transform.DOScale(moveBelkas[i].GetOriginalScale(), 0.4f).SetDelay(animationDelay).SetEase(Ease.OutBack);
				animationDelay += delayDelta / 2;
			}
			
			float newDelay = animationDelay;
			
			for (int i = 0; i < animables.Length; i++)
			{
				IAnimable animable = animables[i].GetComponent<IAnimable>();
				KostkaScript kostka = animable.GetTransform().GetComponent<KostkaScript>();

				if (kostka != null)
				{
					Vector3 originalScale = kostka.GetOriginalScale();
					
					if (kostka.GetParentKostka() == null ||
					    kostka.isSuperParent)
					{
						Transform kostkaTransform = kostka.transform;
						if (kostka.isSuperParent && kostka.getKostkasFromRotatorTransform)
						{
							kostkaTransform = kostka.rotateTrans;
							originalScale = Vector3.one;
						}
						
						tweens.Add(kostkaTransform.DOScale(originalScale, 0.4f).SetDelay(newDelay).SetEase(Ease.OutBack).OnComplete(OnAnimateInComplete));
					}
				}
				else 
				{
					// With the screenshot flag, the object is parked at 3000 units on each axis
					// and gets no tween, so it adds nothing to tweens.
					if (GameManagerScript.Get().disableKlockiAppearenceForScreenshots)
					{
						animable.GetTransform().position = Vector3.one * 3000f;
					}
					else 
					{
						tweens.Add(animable.GetTransform().DOScale(animable.GetOriginalScale(), 0.4f).SetDelay(newDelay).SetEase(Ease.OutBack).OnComplete(OnAnimateInComplete));
					}
				}
				
				newDelay += delayDelta;
			}
		}

		if (animables == null || animables.Length == 0)
		{
			float animationDelay = 0;
			
			for (int i = 0; i < moveBelkas.Length; i++)
			{
				moveBelkas[i].transform.DOScale(moveBelkas[i].GetOriginalScale(), 0.4f).SetDelay(animationDelay).SetEase(Ease.OutBack);
				animationDelay += delayDelta / 2;
			}
			
			float newDelay = animationDelay;
			
			for (int i = 0; i < kostkas.Length; i++)
			{
				KostkaScript kostka = kostkas[i];
				
				Vector3 originalScale = kostka.GetOriginalScale();
				
				if (kostka.GetParentKostka() == null ||
				    kostka.isSuperParent)
				{
					Transform kostkaTransform = kostka.transform;
					if (kostka.isSuperParent && kostka.getKostkasFromRotatorTransform)
					{
						kostkaTransform = kostka.rotateTrans;
						originalScale = Vector3.one;
					}
					
					tweens.Add(kostkaTransform.DOScale(originalScale, 0.4f).SetDelay(newDelay).SetEase(Ease.OutBack).OnComplete(OnAnimateInComplete));
				}
				
				newDelay += delayDelta;
			}
			
			float newBiggerDelay = newDelay;
			
			for (int i = 0; i < klocki.Length; i++)
			{
				NadKlocekScript klocek = klocki[i];
				
				if (GameManagerScript.Get().disableKlockiAppearenceForScreenshots)
				{
					klocek.transform.position = Vector3.one * 3000f;
				}
				else 
				{
					tweens.Add(klocek.transform.DOScale(klocek.GetOriginalScale(), 0.4f).SetDelay(newBiggerDelay).SetEase(Ease.OutBack).OnComplete(OnAnimateInComplete));
				}
				
				newBiggerDelay += delayDelta;
			}
		}
	}
	
	/// <summary>
	/// Removes index 0 because only the count matters. After the last tween, the animating flag is
	/// cleared. Collider bases stay active only while every KlocekScript runs SetCollidersBase.
	/// Pair connections are then refreshed and the staging switch button animates in.
	/// </summary>
	void OnAnimateInComplete()
	{
		tweens.RemoveAt(0);
		
		if (tweens.Count == 0)
		{
			isAnimatingLevel = false;

			for (int i = 0; i < collidersBases.Length; i++)
			{
				collidersBases[i].transform.gameObject.SetActive(true);
			}

			KlocekScript[] allKlockis = FindObjectsOfType<KlocekScript>();
			
			for (int i = 0; i < allKlockis.Length; i++)
			{
				allKlockis[i].SetCollidersBase();
			}

			for (int i = 0; i < collidersBases.Length; i++)
			{
				collidersBases[i].transform.gameObject.SetActive(false);
			}

			GameManagerScript.Get().UpdatePairConnections(this.transform);
			UIScript.Get().AnimateStagingSwitchButtonIn();
		}
	}
	
	IEnumerator InstantiateParticleCO(Vector3 positionToSpawn, Transform prefab, float delay)
	{
		yield return new WaitForSeconds(delay);
		
		Transform clone = Instantiate(prefab);
		clone.transform.localPosition = Vector3.zero;
		clone.transform.position = positionToSpawn;
	}
	
	public void NextLevel()
	{
		if (isLogoScene)
		{
			UnityEngine.SceneManagement.SceneManager.LoadScene(1);
		}
		else 
		{
			GameManagerScript.Get().NextLevel();
		}
	}
	
	void AnimateToFinishScaleKostka (KostkaScript kostka)
	{
		kostka.transform.DOScale(Vector3.zero, 0.3f);
	}
	
	/// <summary>
	/// Fades both lights from the zero set in Awake up to the intensities their scripts hold, over
	/// 0.7 s, and starts the grow sequence once that fade has run.
	/// </summary>
	public	void AnimateLevelStart()
	{
		isAnimatingLevel = true;

		float animableAnimationDuration = 0.7f;

		if (lightMain != null) 
		{
			lightMain.GetComponent<Light>().DOIntensity(lightMain.intensity, animableAnimationDuration);
		}
		
		if (lightPoint != null)
		{
			lightPoint.GetComponent<Light>().DOIntensity(lightPoint.intensity, animableAnimationDuration);
			lightPoint.StartAnimation(false);
		}

		StartCoroutine(ShowKostkasAndKlocki(animableAnimationDuration));
	}

	void AnimateToOriginalScaleKlocek (NadKlocekScript klocek)
	{
		klocek.transform.DOScale(klocek.GetOriginalScale(), 0.2f);
	}
	
	void AnimateToOriginalScaleKostka (KostkaScript kostka)
	{
		kostka.transform.DOScale(kostka.GetOriginalScale(), 0.2f);
	}
}
