/*
 * Shows unfinished achievements in child labels taken three at a time, as name, progress and
 * reward, blanks any group beyond the list, and refills them when the language changes. Start
 * stores the labels and show/hide button in static fields, so the static Refresh, Show and Hide
 * only work after an instance has started.
 */
using UnityEngine;
using System.Collections.Generic;

public class Control_ACH_Label : MonoBehaviour
{
    private static UILabel[] labels;
    private static Btn_ShowHidePanel myBtn;
    private static List<Achievement> unfinishedAchievements = new List<Achievement>();

    private void Start()
    {
        labels = GetComponentsInChildren<UILabel>();
        myBtn = GetComponentInChildren<Btn_ShowHidePanel>();
        Refresh();
    }

    /// <summary>
    /// The language changed: the names and rewards are built again in the new one.
    /// </summary>
    private void OnLocalize()
    {
        // Skips calls that arrive before Start has gathered the labels.
        if (labels != null)
        {
            Refresh();
        }
    }

    public static void Refresh()
    {
        unfinishedAchievements.Clear();
        unfinishedAchievements = AchievementManager.Instance.GetUnfinishedAchievements();

        // The label count must be a multiple of three; for example, six labels with one unfinished
        // achievement fill labels 0 to 2 and clear 3 to 5.
        for (int i = 0; i < labels.Length; i += 3)
        {
            if (i / 3 <= unfinishedAchievements.Count - 1)
            {
                // RowName also serves as the localization key used below.
                string unlocName = unfinishedAchievements[i / 3].RowName;
                // Shown as current/target, for example 3/10.
                string proNum = unfinishedAchievements[i / 3].CurrentProgress.ToString() + "/" + unfinishedAchievements[i / 3].TargetProgress.ToString();
                string getNum = Localization.Get("string_Get") + " ";
                string goldInfo = " " + Localization.Get("label_coin");
                string rewardNum = getNum + unfinishedAchievements[i / 3].RewardPoints + goldInfo;


                string fixedUnlocName = Localization.Get(unlocName);

                labels[i].text = fixedUnlocName;
                labels[i + 1].text = proNum;
                labels[i + 2].text = rewardNum;
            }
            else
            {
                                labels[i].text = string.Empty;
                                labels[i + 1].text = string.Empty;
                                labels[i + 2].text = string.Empty;
            }

        }
    }  

    static string SpacesString(int num)
    {
        string str = string.Empty;
        for (int i = 0; i < num; i++)
        {
            str += " ";
        }
        return str;
    }
 
    public static void Show() 
    { 
        myBtn.Show();
    }

    public static void Hide() 
    {
        myBtn.Hide();
    }
}
