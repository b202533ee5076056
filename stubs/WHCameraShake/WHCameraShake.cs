// Camera shake replacement (not the package's code): doRandomShake moves its object about its
// place for a moment, then puts it back.
using UnityEngine;

public class WHCameraRandomShaker : MonoBehaviour
{
	public float duration = 0.3f;
	public float magnitude = 0.1f;
	static readonly System.Random offsets = new System.Random(1);
	float left;
	Vector3 home;

	public void doRandomShake()
	{
		if (left <= 0) home = transform.localPosition;
		left = duration;
	}

	void Update()
	{
		if (left <= 0) return;
		left -= Time.deltaTime;
		Vector3 offset = new Vector3((float)offsets.NextDouble() - 0.5f, (float)offsets.NextDouble() - 0.5f, 0) * 2 * magnitude;
		transform.localPosition = left > 0 ? home + offset : home;
	}
}

/// <summary>Only named by ObjShake's fields.</summary>
public class WHCameraShake : MonoBehaviour { }
