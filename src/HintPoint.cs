/*
 * Destroys its own game object two seconds after it starts.
 */
using UnityEngine;
using UnityEngine.UI;

public class HintPoint : MonoBehaviour
{
	void Start ()
	{
		Invoke( "SelfDestroy" , 2.0f);
	}

	void SelfDestroy ()
	{
		Destroy (gameObject);
	}

}
