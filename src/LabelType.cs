/*
 * Enumerates seven label types with explicit values zero through six.
 */
using UnityEngine;

public enum LabelType{
	Normal = 0,
	Slogon = 1,
	Combo = 2,
	ReadyGo = 3,
	Float = 4,
	CoinFloat = 5,
	VS = 6,
}
