using UnityEngine;

public class B {
	public void StartSession() {}
	public void StopSession() {}
	public void LogScreen(string s) {}
	public void LogEvent(string s0, string s1, string s2, float m) {}
}
