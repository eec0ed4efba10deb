/*
 * Names the stages a carousel moves through, plus a None value.
 */
using UnityEngine;

public enum CarouselState
{
	Start = 0,
	Play = 1,
	Finish = 2,
	End = 3,
	None = 4
}
