/*
 * On click, opens the store page matching the build's ad version and sends a click event, and each
 * enable sends a display event, both through GA.API.Design.NewEvent.
 */
using UnityEngine;

public class BtnUCBrowser : MonoBehaviour 
{
    void OnClick()
    {
        if (AD.adVersion == Version.Default)  Application.OpenURL("https://play.google.com/store/apps/details?id=com.selnetixgames.pocketsave");
        if (AD.adVersion == Version.Amazon)  Application.OpenURL("http://www.amazon.com/gp/mas/dl/android?p=com.selnetixgames.pocketsave");

        GA.API.Design.NewEvent("Click:OldGame Super Goalkeeper");
    }

    void OnEnable()
    {
        GA.API.Design.NewEvent("UC:Display");
    }
}
