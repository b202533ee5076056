using UnityEngine;

public class LogoManager : MonoBehaviour {
	public AudioSource myAudio;
	public AudioClip logoSound;
	public string nextLevelName;
	// Use this for initialization
	void Start () {
		myAudio.clip = logoSound;
		myAudio.Play();
	}
	
	// Update is called once per frame
	void Update () {
		// Once the logo clip stops, the scene named in nextLevelName loads.
		if(!myAudio.isPlaying)
		{
			Application.LoadLevel(nextLevelName);
			GA.API.Design.NewEvent("GameStart");
		}
	}
}
