/*
 * On click, passes its child label's text to SettingDefaultLanguage.SetLanguage.
 */
using UnityEngine;

public class SelectLanguage : MonoBehaviour {

	private void OnClick ()
    {
        SettingDefaultLanguage.SetLanguage(GetComponentInChildren<UILabel>().text);
	}
	
}
