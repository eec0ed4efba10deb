/*
 * Lists the four seagull states: Fly, Attack, Haul and Takeoff.
 */
using UnityEngine;

public enum StatusSeagull
{
	Fly = 0,
	Attack = 1,
	Haul = 2,
	Takeoff = 3
}
