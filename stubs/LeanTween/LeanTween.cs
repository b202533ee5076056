// LeanTween replacement (not LeanTween's code): value tweens, ticked each frame by the LeanTween
// object that init() places in the scene.
using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;

public class LeanTween : MonoBehaviour
{
	static readonly List<LTDescr> tweens = new List<LTDescr>();

	public static void init()
	{
		if (FindObjectOfType<LeanTween>() != null) return;
		tweens.Clear();
		GameObject go = new GameObject("~LeanTween");
		go.AddComponent<LeanTween>();
		DontDestroyOnLoad(go);
	}

	/// <summary>Calls back each frame with a value going from one number to the other over time seconds.</summary>
	public static LTDescr value(GameObject gameObject, Action<float> callOnUpdate, float from, float to, float time)
	{
		LTDescr d = new LTDescr { target = gameObject, onUpdate = callOnUpdate, from = from, to = to, time = time };
		tweens.Add(d);
		return d;
	}

	public static bool isTweening(GameObject gameObject) { return tweens.Any(t => t.target == gameObject); }
	public static void cancel(GameObject gameObject) { tweens.RemoveAll(t => t.target == gameObject); }

	void Update()
	{
		foreach (LTDescr t in tweens.ToArray())
		{
			t.passed += Time.deltaTime;
			if (t.passed < t.delay) continue;
			float f = t.time > 0 ? Mathf.Clamp01((t.passed - t.delay) / t.time) : 1;
			t.onUpdate(Mathf.Lerp(t.from, t.to, f));
			if (f >= 1) tweens.Remove(t);
		}
	}
}

public class LTDescr
{
	internal GameObject target;
	internal Action<float> onUpdate;
	internal float from, to, time, delay, passed;

	public LTDescr setDelay(float delay)
	{
		this.delay = delay;
		return this;
	}
}
