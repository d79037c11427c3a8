using System;
using UnityEngine;

/// <summary>
/// Full-screen fade: the callback runs once the screen is black, then the screen hides.
/// </summary>
public class BlackScreen : MonoBehaviour
{
	public float fadeTime = 0.5f;

	private Action onBlack;

	public void PlayBackScreen(Action act)
	{
		onBlack = act;
		gameObject.SetActive(true);
		animation.Play();
		Invoke("ScreenIsBlack", fadeTime);
	}

	private void ScreenIsBlack()
	{
		onBlack();
		gameObject.SetActive(false);
	}
}
