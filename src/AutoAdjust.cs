using UnityEngine;

/// <summary>
/// Fits the play area to the screen. Xmax is half the width, in world units, that this camera
/// shows at the goal line, 2.8 in front of it: the gloves reach to 0.35 inside it and shots aim
/// within it.
/// </summary>
public class AutoAdjust : MonoBehaviour
{
	public static float Xmax;

	void Awake()
	{
		Camera cam = GetComponent<Camera>();
		Xmax = cam.ScreenToWorldPoint(new Vector3(Screen.width, 0, 2.8f)).x - cam.transform.position.x;
	}
}
