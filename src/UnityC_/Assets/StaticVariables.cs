using UnityEngine;

public class GoogleAnalyticsV3 {
	public void StartSession() {}
	public void StopSession() {}
	public void LogScreen(string s) {}
	public void LogEvent(string s0, string s1, string s2, float m) {}
}
