/*
 * Drives a scrolling language picker: Awake writes each known language name into grid children
 * named by a two-digit index, applies the saved language and hooks the centering callback.
 * Whenever the picker stops on a child, that child's label text becomes the active language. The
 * static Refresh depends on fields copied in Awake, and it centers the grid on the saved
 * language's item.
 */
using UnityEngine;

public class LanguageSelect : MonoBehaviour 
{
    private static Transform _CurrLanguageItem;
    private static UICenterOnChild _centeronchild;
    public UICenterOnChild centeronchild;

    private static Transform _languageGrid;
    public Transform languageGrid;

    void Awake()
    {
        _centeronchild = centeronchild;
        _languageGrid = languageGrid;

        string lg = PlayerPrefs.GetString("Language");

        if (Localization.knownLanguages != null)
        {
            for (int i = 0, imax = Localization.knownLanguages.Length; i < imax; ++i)
            {
                string str = null;

                // Indexes under 10 get a leading zero, so index 3 becomes 03_languageItem.
                if (i < 10) str = "0" + i.ToString() + "_languageItem";
                else str = i.ToString() + "_languageItem";

                languageGrid.FindChild(str).FindChild("UILabel").GetComponent<UILabel>().text = Localization.knownLanguages[i];
            }
        }
        
        Localization.language = lg;

        centeronchild.onFinished = OnCenterFinished;
    }

    public static void Refresh()
    {
        // Stays on the first item when no known language matches the saved one.
        _CurrLanguageItem = _languageGrid.FindChild("00_languageItem");

        string lg = PlayerPrefs.GetString("Language");

        for (int i = 0, imax = Localization.knownLanguages.Length; i < imax; ++i)
        {
            string str = null;

            if (i < 10) str = "0" + i.ToString() + "_languageItem";
            else str = i.ToString() + "_languageItem";

            if (lg == Localization.knownLanguages[i]) _CurrLanguageItem = _languageGrid.FindChild(str);
        }

        _centeronchild.CenterOn(_CurrLanguageItem);
    }

    void OnCenterFinished()
    {
        string str = centeronchild.centeredObject.transform.FindChild("UILabel").GetComponent<UILabel>().text;
        Localization.language = str;
    }
}
