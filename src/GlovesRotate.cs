/*
 * Tilts the object around z in proportion to its x position.
 */
using UnityEngine;

public class GlovesRotate : MonoBehaviour
{
	private Transform myTrans;

	void Start ()
	{
		myTrans = transform;
	}

	void FixedUpdate ()
	{
		ProcessRotation ();
	}

	//手袋を傾かせる
	void ProcessRotation ()
	{
		// Z angle is -x/AutoAdjust.Xmax*45, so x equal to Xmax gives -45 degrees.
		myTrans.eulerAngles = new Vector3 (myTrans.eulerAngles.x, myTrans.eulerAngles.y, -myTrans.position.x / AutoAdjust.Xmax * 45);
	}
}
