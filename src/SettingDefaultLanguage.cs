/*
 * On the first launch, maps the device's system language to a language string, stores it in
 * PlayerPrefs under "Language" and sets Localization.language to the same value. A "FirstRun" flag
 * makes this detection run only once. SetLanguage writes the same pair later, when a language is
 * chosen.
 */
using UnityEngine;

public class SettingDefaultLanguage : MonoBehaviour {
    private void Awake(){
        // A missing "FirstRun" key reads as 0, so detection runs only until the flag is written.
        // After that, the stored language, including one set through SetLanguage, is left alone.
        if(PlayerPrefs.GetInt("FirstRun",0)==0)
        {
            switch (Application.systemLanguage)
            {
                case SystemLanguage.English:
                    PlayerPrefs.SetString("Language", "ENGLISH");
                    Localization.language = "ENGLISH";
                    break;
                case SystemLanguage.French:
                    PlayerPrefs.SetString("Language", "FRANÇAISE");
                    Localization.language = "FRANÇAISE";
                    break;
                case SystemLanguage.Chinese:
                    PlayerPrefs.SetString("Language", "简体中文");
                    Localization.language = "简体中文";
                    break;
                case SystemLanguage.German:
                    PlayerPrefs.SetString("Language", "Deutsch");
                    Localization.language = "Deutsch";
                    break;
                case SystemLanguage.Portuguese:
                    PlayerPrefs.SetString("Language", "Português");
                    Localization.language = "Português";
                    break;
                case SystemLanguage.Italian:
                    PlayerPrefs.SetString("Language", "Italiano");
                    Localization.language = "Italiano";
                    break;
                case SystemLanguage.Spanish:
                    PlayerPrefs.SetString("Language", "Español");
                    Localization.language = "Español";
                    break;
                case SystemLanguage.Russian:
                    PlayerPrefs.SetString("Language", "Pусский");
                    Localization.language = "Pусский";
                    break;
                case SystemLanguage.Korean:
                    PlayerPrefs.SetString("Language", "한국의");
                    Localization.language = "한국의";
                    break;
                case SystemLanguage.Japanese:
                    PlayerPrefs.SetString("Language", "日本語");
                    Localization.language = "日本語";
                    break;
                // ChineseSimplified gets the same string as Chinese. ChineseTraditional is not
                // listed, so it falls to the default.
                case SystemLanguage.ChineseSimplified:
                    PlayerPrefs.SetString("Language", "简体中文");
                    Localization.language = "简体中文";
                    break;
                // Any system language without its own case, such as Dutch, ends up as ENGLISH.
                default:
                    PlayerPrefs.SetString("Language", "ENGLISH");
                    Localization.language = "ENGLISH";
                    break;
            }
            // The flag is set after the switch, so every path through it, the default included,
            // marks detection as done.
            PlayerPrefs.SetInt("FirstRun", 1);
        }
    }

    /// <summary>
    /// A language chosen in the settings, saved and applied as on the first launch.
    /// </summary>
    public static void SetLanguage(string language){
        // Both values are written together, as in Awake, so the saved preference and the active
        // language stay equal.
        PlayerPrefs.SetString("Language", language);
        Localization.language = language;
    }
}
