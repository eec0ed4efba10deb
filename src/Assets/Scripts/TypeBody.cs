/*
 * Selects the sun or moon behaviour in SunMoonController.
 */
using UnityEngine;

enum TypeBody
{
	Sun = 0,
	Moon = 1
}
