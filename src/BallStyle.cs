/*
 * Enumerates seven ball styles with explicit values zero through six.
 */
using UnityEngine;

public enum BallStyle{
	Normal = 0,
	AddLife = 1,
	Banana = 2,
	Thunder = 3,
	CornerBall = 4,
	ThreeBall = 5,
	RealFake = 6,
}
