/*
 * Shows a level number in a UI Text, taken from the active scene's build index plus an offset that
 * wraps at either end, and fades it with DOTween.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using DG.Tweening;

public class LevelNumberScript : MonoBehaviour {
	private Text text;

	void Awake(){
		text = GetComponent<Text> ();
	}

	public void SetLevelNumber(int levelAddition = 0){
		bool changeText = true;
		// With 5 scenes, index 1 and offset -1 shows 4, the last build index.
		if (SceneManager.GetActiveScene ().buildIndex == 1 && levelAddition == -1) {
			changeText = false;
			text.text = (SceneManager.sceneCountInBuildSettings - 1).ToString ();
		}
		if (SceneManager.GetActiveScene ().buildIndex == SceneManager.sceneCountInBuildSettings - 1 && levelAddition == 1) {
			changeText = false;
			text.text = "1";
		}
		if (changeText) {
			text.text = (SceneManager.GetActiveScene ().buildIndex + levelAddition).ToString ();
		}
	}

	void Start () {
		// A zero-duration fade hides the text at once until FadeIn runs.
		text.DOFade (0, 0);
	}

	public void FadeIn(){
		text.DOFade (1, 0.2f);
	}

	public void FadeOut(){
		text.DOFade (0, 0.2f);
	}
}
