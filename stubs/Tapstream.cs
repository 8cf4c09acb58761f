// Stand-in for the Tapstream tracking SDK: no service here, starting the tracking is only logged.
using UnityEngine;

public class Tapstream
{
	public class Config
	{
	}

	public static void Create(string accountName, string developerSecret, Config config)
	{
		Debug.Log("Tapstream: tracking started for " + accountName);
	}
}
