using UnityEngine;
using UnityEngine.SceneManagement;

public class GameManagerScript : MonoBehaviour {

	private static GameManagerScript instance;

	public bool disableKlockiAppearenceForScreenshots;

	public static GameManagerScript Get ()
	{
		if (instance == null)
		{
			instance = (GameManagerScript)FindObjectOfType (typeof(GameManagerScript));
		}

		return instance;
	}

	void Start()
	{
		LevelAnimator.Get().AnimateLevelStart();
	}

	/// <summary>
	/// Loads the next build index; after the last one, index 1, the first level.
	/// </summary>
	public void NextLevel()
	{
		int next = SceneManager.GetActiveScene().buildIndex + 1;

		if (next >= SceneManager.sceneCountInBuildSettings)
		{
			next = 1;
		}

		SceneManager.LoadScene(next);
	}

	/// <summary>
	/// A pair connector under level is shown when another one stands at its position, and hidden
	/// when none does.
	/// </summary>
	public void UpdatePairConnections(Transform level)
	{
		Transform[] all = level.GetComponentsInChildren<Transform>(true);

		for (int i = 0; i < all.Length; i++)
		{
			if (all[i].gameObject.tag != LayersAndTags.Tag.PAIR_CONNECTOR)
			{
				continue;
			}

			bool paired = false;

			for (int j = 0; j < all.Length; j++)
			{
				if (j != i && all[j].gameObject.tag == LayersAndTags.Tag.PAIR_CONNECTOR &&
				    Vector3.Distance(all[i].position, all[j].position) < 0.01f)
				{
					paired = true;
				}
			}

			all[i].gameObject.SetActive(paired);
		}
	}
}
