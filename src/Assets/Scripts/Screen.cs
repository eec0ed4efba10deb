/*
 * Distinguishes the two screens, Play and GameOver, by the values 0 and 1.
 */
using UnityEngine;

public enum Screen
{
	Play = 0,
	GameOver = 1
}
