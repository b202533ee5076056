using UnityEngine;

public class Rotate : MonoBehaviour {

	// Use this for initialization
	void Start () {
	
	}

    public void RotateLeft(){
        // At 60 fps t is about 0.067, turning roughly 0.67 degrees per frame around Y.
        transform.localRotation = Quaternion.Slerp(transform.localRotation, transform.localRotation * Quaternion.Euler(0, 10, 0), 4 * Time.deltaTime);
    }
    
    // Update is called once per frame
    void Update () {
        RotateLeft();
	}
}
