/*
 * Lists the thirteen player object kinds, with Standart first at value 0.
 */
using UnityEngine;

public enum Player
{
	Standart = 0,
	Long = 1,
	Big = 2,
	Coconut = 3,
	Mine = 4,
	Duck = 5,
	Volleyball = 6,
	DiscoBall = 7,
	Radio = 8,
	Acorn = 9,
	OldOldWine = 10,
	Fridge = 11,
	BeachBall = 12
}
