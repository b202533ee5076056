/*
 * When a collider tagged Soccer hits, spawns a pooled hit effect at the first contact point and
 * plays the glove sound.
 */
using UnityEngine;

public class GlovesHit : MonoBehaviour {

	void OnCollisionEnter(Collision other) {
		if (other.collider.CompareTag("Soccer")){
			ProcessHit(other.contacts);
			MasterAudio.PlaySound("HitGlove");
		}	
	}
	
	void ProcessHit(ContactPoint[] contacts){
		
		PathologicalGames.PoolManager.Pools["Pool"].Spawn("SimpleHitEffect",contacts[0].point,Quaternion.identity);
		
	}
}
