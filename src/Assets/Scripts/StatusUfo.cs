/*
 * States UFOBrain cycles through: wait, then active, then off, then back to wait.
 */
using UnityEngine;

enum StatusUfo
{
	wait = 0,
	active = 1,
	off = 2
}
