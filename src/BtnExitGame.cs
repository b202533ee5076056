using UnityEngine;

/// <summary>说明：隐藏退出按钮，该按钮在PC上使用，退出游戏。</summary>
public class BtnExitGame : MonoBehaviour 
{
	// Use this for initialization
	void Start () {
        // The button is removed as soon as it starts, so OnClick is never reached in this build.
        Destroy(gameObject);
	}

	void OnClick()
    {
        Application.Quit();
    }
}
