// Stand-in for the analytics service: events are logged, not sent.
public class AnalyticsManager
{
	public static AnalyticsManager instance = new AnalyticsManager ();

	public void SendEvent(string category, string action, string label, int value)
	{
		UnityEngine.Debug.Log ("Analytics: " + category + " / " + action + " / " + label + " / " + value);
	}
}
