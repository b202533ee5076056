using UnityEngine;

public class test : MonoBehaviour {

	void Start () {
		// Opens the Heyzap mediation test suite as soon as this object starts.
		HeyzapAds.showMediationTestSuite();
	}
	
	// Update is called once per frame
	void Update () {
	
	}
}
