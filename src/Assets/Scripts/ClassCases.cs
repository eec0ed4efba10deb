/*
 * Lists four case classes, EasyLevels, d60, d100 and d170, valued 0 to 3.
 */
using UnityEngine;

public enum ClassCases
{
	EasyLevels = 0,
	d60 = 1,
	d100 = 2,
	d170 = 3
}
