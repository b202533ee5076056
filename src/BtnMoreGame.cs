/*
 * On click, opens the store listing of more games that matches the build's ad version.
 */
using UnityEngine;

public class BtnMoreGame : MonoBehaviour 
{
	void Start () 
    {
	
	}

	void OnClick()
    {
        if(AD.adVersion == Version.Default)
            Application.OpenURL("https://play.google.com/store/apps/developer?id=Selnetix+Games");
        // Versions other than these two open nothing.
        if (AD.adVersion == Version.Amazon)
            Application.OpenURL("http://www.amazon.com/gp/mas/dl/android?p=com.selnetixgames.pocketsave&showAll=1");
    }
}
