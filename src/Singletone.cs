using UnityEngine;

/// <summary>
/// One object of T: the scene's own, else a new GameObject made for it on first use.
/// </summary>
public class Singletone<T> : MonoBehaviour where T : MonoBehaviour
{
	private static T _instance;

	protected Singletone()
	{
	}

	public static T instance
	{
		get
		{
			if (_instance == null)
			{
				_instance = FindObjectOfType<T>();
				if (_instance == null)
				{
					_instance = new GameObject(typeof(T).Name).AddComponent<T>();
				}
			}
			return _instance;
		}
	}

	public static bool HasInstance
	{
		get
		{
			return _instance != null;
		}
	}
}
