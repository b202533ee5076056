/// <summary>
/// An unfinished achievement as the pre-match panel lists it; RowName is its localization key.
/// </summary>
public class Achievement
{
	public string RowName;
	public int CurrentProgress;
	public int TargetProgress;
	public int RewardPoints;
}
