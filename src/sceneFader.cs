using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;
using System.Collections;

public class sceneFader : MonoBehaviour {

	// The full-screen image that turns black.
	public Image img;

	public void FadeTo(string scene)
	{
		StartCoroutine (FadeOut (scene));
	}

	// Raises the image's alpha a little each frame for about a second, then loads the scene.
	IEnumerator FadeOut(string scene)
	{
		for (float t = 0f; t < 1f; t += Time.deltaTime) {
			img.color = new Color (0f, 0f, 0f, t);
			yield return null;
		}
		SceneManager.LoadScene (scene);
	}
}
