using UnityEngine;

public class RandomShakeTester : MonoBehaviour {
	public WHCameraRandomShaker randomShaker;
	// Use this for initialization
	void Start () {
		// Only looks up a shaker on this GameObject when none was assigned.
		if(randomShaker == null){
			randomShaker = this.GetComponent<WHCameraRandomShaker>();
		}
	}
	
	// Update is called once per frame
	void Update () {
		if(Input.GetKeyDown(KeyCode.Mouse0)){
			randomShaker.doRandomShake();
		}
	}
}
