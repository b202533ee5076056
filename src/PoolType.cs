/*
 * Enumerates two pool kinds, Pool at zero and UI at one.
 */
using UnityEngine;

public enum PoolType{
	Pool = 0,
	UI = 1,
}
