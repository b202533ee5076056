using UnityEngine;

/// <summary>
/// Keeps the UILabel on this object showing one game value, read each frame from where the game
/// keeps it. The game holds no rank, so Rank shows nothing.
/// </summary>
public class Control_DataLabel : MonoBehaviour {
	public DataLabel dataLabel;
	UILabel label;

	private void Awake(){
		label = GetComponent<UILabel>();
	}

	private void Update(){
		label.text = Value();
	}

	string Value(){
		switch(dataLabel){
		case DataLabel.Score:
			return DataManager.Score.ToString();
		case DataLabel.GoalSave:
			return DataManager.GoalSaves.ToString();
		case DataLabel.MissedBall:
			return DataManager.MissedBall.ToString();
		case DataLabel.SaveRatio:
			// The saves as a whole percent of the kicks.
			return (DataManager.TotalSoccerKick == 0 ? 0 : DataManager.GoalSaves * 100 / DataManager.TotalSoccerKick).ToString();
		case DataLabel.MaxComboCount:
			return DataManager.MaxComboCount.ToString();
		case DataLabel.CleanSave:
			return DataManager.CleanSave.ToString();
		case DataLabel.CollectedCoins:
			return DataManager.CollectedCoins.ToString();
		case DataLabel.TotalCoins:
			return DataManager.TotalCoins.ToString();
		case DataLabel.ComboCount:
			return DataManager.ComboCount.ToString();
		case DataLabel.Lives:
			return DataManager.Lives.ToString();
		case DataLabel.TotalKick:
			return DataManager.TotalSoccerKick.ToString();
		case DataLabel.TimeLeft:
			// Only the Time-limited match and the World Cup's have a length.
			float length;
			switch(Settings.CurrentGameMode){
			case GameMode.TimeLimited:
				length = (int)Settings.Timetype;
				break;
			case GameMode.WorldCup:
				length = WorldCupManager.RoundTime;
				break;
			default:
				return string.Empty;
			}
			return Mathf.CeilToInt(Mathf.Clamp(length - GameManager.playingTime, 0, length)).ToString();
		case DataLabel.CurrentCountry:
			return WorldCupManager.PlayerCountry;
		case DataLabel.CountryIndex:
			return WorldCupManager.IndexOfPlayerCountry.ToString();
		}
		return string.Empty;
	}
}
