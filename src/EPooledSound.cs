using UnityEngine;

/// <summary>
/// A pooled sound source of ESoundManager, kept across scene loads.
/// </summary>
public class EPooledSound : MonoBehaviour
{
	void Awake()
	{
		DontDestroyOnLoad(gameObject);
	}
}
