/*
 * Each time limit's underlying value equals its length in seconds: 60, 180 and 300.
 */
using UnityEngine;

public enum TimeLimitedType{
	OneMinute = 60,
	ThreeMinutes = 180,
	FiveMinutes = 300,
	
}
