/*
 * Groups three camera shakes and one random shaker into one serializable set.
 */
using UnityEngine;
[System.Serializable]
public class ObjShake
{
	public WHCameraShake shakeYellow;
	public WHCameraShake shakeGreen;
	public WHCameraShake shakeRed;
	public WHCameraRandomShaker shakeRand;
}
