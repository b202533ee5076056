/*
 * Restarts its alpha tween from the beginning each time the object receives OnSpawned.
 */
using UnityEngine;

public class PropsIcon : MonoBehaviour {
    private TweenAlpha myTween;

	// Use this for initialization
    void Awake() 
    {
        myTween = GetComponent<TweenAlpha>();
    }

    private void OnSpawned()
    {
        myTween.ResetToBeginning();
        myTween.Play();  
    }

}
