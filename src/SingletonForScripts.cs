using UnityEngine;

/// <summary>
/// The scene's instance of T, found once and found again after it is destroyed; a new GameObject
/// holding one when the scene has none. Unlike SingeltonBase, it is not kept across scene loads.
/// </summary>
public class SingletonForScripts<T> : MonoBehaviour where T : MonoBehaviour
{
	private static T instance;

	public static T Instance
	{
		get
		{
			if (instance == null)
			{
				instance = FindObjectOfType<T>();
				if (instance == null)
				{
					instance = new GameObject(typeof(T).Name).AddComponent<T>();
				}
			}
			return instance;
		}
	}
}
