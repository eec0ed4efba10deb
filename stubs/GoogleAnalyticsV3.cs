// Stand-in for the Google Analytics plug-in's GoogleAnalyticsV3: it sends nothing.
using UnityEngine;

public class GoogleAnalyticsV3 {
	public void StartSession() {}
	public void StopSession() {}
	public void LogScreen(string screenName) {}
	public void LogEvent(string category, string action, string label, long value) {}
}
