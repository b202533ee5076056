/// <summary>
/// DataManager keeps it as an int in PlayerPrefs "Model".
/// </summary>
public enum BallModel{
	Soccer01 = 0,
}
