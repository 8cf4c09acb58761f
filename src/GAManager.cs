using UnityEngine;

/// <summary>
/// The analytics events. There is no analytics service here, so each event goes to the log.
/// </summary>
public class GAManager : SingeltonBase<GAManager>
{
	/// <summary>
	/// isSink is true when the amount is spent, false when it is earned.
	/// </summary>
	public void LogResourceEvent(bool isSink, string currency, float amount, string itemType, string itemId)
	{
		Debug.Log("GA Resource " + (isSink ? "Sink" : "Source") + ": " + amount + " " + currency + " (" + itemType + ":" + itemId + ")");
	}

	public void LogDesignEvent(string eventId)
	{
		Debug.Log("GA Design: " + eventId);
	}
}
