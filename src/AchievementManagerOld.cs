/*
 * Holds a static lookup from short achievement keys to achievement ID strings; the class declares
 * only this table.
 */
using UnityEngine;
using System.Collections.Generic;

public class AchievementManagerOld : MonoBehaviour
{
    /// <summary>
    /// The dictionary uses the default case-sensitive string comparer, and a repeated key in this
    /// initializer would throw when the class is first initialized.
    /// </summary>
    static Dictionary<string, string> achievemanetDict = new Dictionary<string, string>(){
        { "HoldFirstBall"     ,  "ACHIEVEMENT_ID_HOLD_FIRST_BALL" },  //第一次抽到球
        { "GetFirstWorldCup"  ,  "ACHIEVEMENT_ID_GET_FIRST_WORLD_CUP" },  //第一次抽到世界杯
        { "Play1MinMode"      ,  "ACHIEVEMENT_ID_PLAY_1_MIN_MODE" },  //完成了1分钟模式
        { "Play3MinMode"      ,  "ACHIEVEMENT_ID_PLAY_3_MIN_MODE" },//完成了3分钟模式 
        { "Play5MinMode"      ,  "ACHIEVEMENT_ID_PLAY_5_MIN_MODE" },//完成了5分钟模式
        { "Hold3ComboBalls"   ,  "ACHIEVEMENT_ID_HOLD_3_COMBO_BALLS" },//一口气抽中3个连号球 
        { "Hold5ComboBalls"   ,  "ACHIEVEMENT_ID_HOLD_5_COMBO_BALLS" },//一口气抽中5个连号球
        { "Hold10ComboBalls"  ,  "ACHIEVEMENT_ID_HOLD_10_COMBO_BALLS" },//一口气抽中10个连号球
    };
}
