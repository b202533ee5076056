/// <summary>
/// DataManager keeps it as an int in PlayerPrefs "Effect".
/// </summary>
public enum BallEffect{
	Fire01 = 0,
}
