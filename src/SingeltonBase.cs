using UnityEngine;

/// <summary>
/// One instance of T for the whole game: SingletonForScripts' instance, kept across scene loads.
/// </summary>
public class SingeltonBase<T> : MonoBehaviour where T : MonoBehaviour
{
	public static T Instance
	{
		get
		{
			T instance = SingletonForScripts<T>.Instance;
			DontDestroyOnLoad(instance.gameObject);
			return instance;
		}
	}
}
