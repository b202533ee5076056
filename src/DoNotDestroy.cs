/*
 * Keeps this game object alive across scene loads, starting at Awake.
 */
using UnityEngine;

public class DoNotDestroy : MonoBehaviour {
	void Awake () {
		DontDestroyOnLoad(gameObject);
	}
}
