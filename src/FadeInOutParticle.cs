/*
 * Fades the tint alpha of every child particle system in and out each time OnSpawned runs. Awake
 * stores the first system's starting alpha as the peak and then zeroes every tint. OnSpawned
 * schedules two delayed LeanTween value tweens that drive SetMaterialAlpha. OnDespawned cancels
 * any tweens still pending on the object.
 */
using UnityEngine;

public class FadeInOutParticle : MonoBehaviour {

	public float fadeInTime;
	public float fadeInDuration;
	public float fadeOutTime;
	public float fadeOutDuration;
	private float currentAlpha;
	private ParticleSystem[] myParticle;

	void Awake() 
	{
		myParticle = GetComponentsInChildren<ParticleSystem>();
		if (myParticle.Length > 0 && myParticle[0])
		{
			currentAlpha = myParticle[0].renderer.material.GetColor("_TintColor").a;
			
			foreach (ParticleSystem p in myParticle){
				Color c = p.renderer.material.GetColor("_TintColor");
				p.renderer.material.SetColor("_TintColor", new Color(c.r,c.g,c.b,0f));
			}
		}
	}

	void OnDespawned(){
		if (LeanTween.isTweening(this.gameObject)){
			LeanTween.cancel(this.gameObject);
		}
	}

	void OnSpawned() {
		LeanTween.value(this.gameObject, SetMaterialAlpha, 0f, currentAlpha, fadeInDuration).setDelay(fadeInTime);
        // Both delays count from the OnSpawned call, so fadeOutTime is measured from spawn, not
        // from the end of the fade-in.
        LeanTween.value(this.gameObject, SetMaterialAlpha,  currentAlpha, 0f, fadeOutDuration).setDelay(fadeOutTime);
    }

    void SetMaterialAlpha(float v) {
        for (int i = 0; i < myParticle.Length; i++) {
            myParticle[i].renderer.material.SetColor("_TintColor", new Color(0.5f,0.5f,0.5f,v));
        }
    }
}
