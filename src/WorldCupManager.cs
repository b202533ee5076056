/*
 * Runs a 32-team cup for the player as static state. StartWorldCup shuffles the countries so that
 * the player's group is the first four, three group matches follow, and GotoNextMatch then builds
 * each knockout round by picking one random winner from every other pair, with the player's
 * country placed first. Each bracket array keeps the player at index 0 and the current opponent at
 * index 1. After every change the state, including lives, is written to PlayerPrefs, and
 * LoadProcessData restores it. The two Set…Sprite methods copy the stored names onto UI sprites
 * that are assigned elsewhere.
 */
using UnityEngine;

public class WorldCupManager : MonoBehaviour {

	private static string playerCountry;
	private static string opponentCountry;
	/// <summary>
	/// Saved as an int; LoadProcessData falls back to 0 when no value is stored.
	/// </summary>
	private static WorldCupProcessState currentState = default(WorldCupProcessState);

	public static UISprite[] teamRankSprites;
	
	public static  UISprite[] team16Sprites;
	public static  UISprite[] team8Sprites;
	public static  UISprite[] team4Sprites;
	public static  UISprite[] team2Sprites;
	public static  UISprite 	winnerSprite;

	
	public static UISprite[] teamVSSprites;

		

	/// <summary>
	/// After Generate8Group, each run of four indices (0-3, 4-7, … 28-31) is one group, with the
	/// player's country at 0.
	/// </summary>
	private static string[] randomCountries = new string[32];

	/// <summary>
	/// In every bracket, entries 2k and 2k+1 form one pair, so index 0 meets index 1.
	/// </summary>
	private static string[] teams16 = new string[16];
	private static string[] teams8 = new string[8];
	private static string[] teams4 = new string[4];
	private static string[] teams2 = new string[2];
	private static string[] teams1 = new string[1];

	private static float roundTime = 90;
	public static float RoundTime{
		get{
			return roundTime;
		}
	}
	

	/// <summary>
	/// Empties every bracket and refills randomCountries from countryNames in list order; CopyTo
	/// needs randomCountries to be at least as long. The player and opponent names are left as they
	/// are and saved along with everything else.
	/// </summary>
	public static void Reset(){
		for (int i=0;i<teams16.Length;i++){
			teams16[i] = string.Empty;
		}
		for (int i=0;i<teams8.Length;i++){
			teams8[i] = string.Empty;
		}
		for (int i=0;i<teams4.Length;i++){
			teams4[i] = string.Empty;
		}
		for (int i=0;i<teams2.Length;i++){
			teams2[i] = string.Empty;
		}
		for (int i=0;i<teams1.Length;i++){
			teams1[i] = string.Empty;
		}

		DataManager.countryNames.CopyTo(randomCountries,0);
		
		currentState = WorldCupProcessState.NotStart;		
		SaveProcessData ();
	}

	public static void SaveProcessData(){
		PlayerPrefs.SetString("WorldCupSelectedCountry",playerCountry);
		PlayerPrefs.SetString("WorldCupOpponentCountry",opponentCountry);
		PlayerPrefs.SetInt("CurrentStateProcess",(int)currentState);

		PlayerPrefs.SetInt("WorldCupLives",DataManager.Lives);
		
		PlayerPrefsX.SetStringArray("RandomCountries",randomCountries);

		PlayerPrefsX.SetStringArray("Teams16",teams16);
		PlayerPrefsX.SetStringArray("Teams8",teams8);
		PlayerPrefsX.SetStringArray("Teams4",teams4);
		PlayerPrefsX.SetStringArray("Teams2",teams2);
		PlayerPrefsX.SetStringArray("Teams1",teams1);


	}

	/// <summary>
	/// When a key is missing, names default to empty, the state to 0, and lives to the current
	/// DataManager.Lives.
	/// </summary>
	public static void LoadProcessData(){
		playerCountry = PlayerPrefs.GetString("WorldCupSelectedCountry",string.Empty);
		opponentCountry= PlayerPrefs.GetString("WorldCupOpponentCountry",string.Empty);
		currentState = (WorldCupProcessState)PlayerPrefs.GetInt("CurrentStateProcess",0);
		
		DataManager.SetLife( PlayerPrefs.GetInt("WorldCupLives",DataManager.Lives));
		
		randomCountries = PlayerPrefsX.GetStringArray("RandomCountries", string.Empty, 32);	

		teams16 = PlayerPrefsX.GetStringArray("Teams16", string.Empty, 16);
		teams8 = PlayerPrefsX.GetStringArray("Teams8", string.Empty, 8);
		teams4 = PlayerPrefsX.GetStringArray("Teams4", string.Empty, 4);
		teams2 = PlayerPrefsX.GetStringArray("Teams2", string.Empty, 2);
		teams1 = PlayerPrefsX.GetStringArray("Teams1", string.Empty, 1);
		
	}


	public static WorldCupProcessState CurrentState{
		get{
			return currentState;
		}
	}
	public static string PlayerCountry{
		get{
			return playerCountry;
		}
	}
	public static string OpponentCountry{
		get{
			return opponentCountry;
		}
	}
	
	public static int IndexOfPlayerCountry{
		get{
			return IndexOfCountry(playerCountry);
		}
	}
	public static int IndexOfOpponentCountry{
		get{
			return IndexOfCountry(opponentCountry);
		}
	}
	
	public static void SetPlayerCountry(string s){
		playerCountry = s;
	}
	
	public static void SetOpponentCountry(string s){
		opponentCountry = s;
	}
	
	private static int IndexOfCountry(string s){
		for (int i=0;i<DataManager.countryNames.Length;i++){
			if (s==DataManager.countryNames[i]){
				return i;
			}
		}
		return -1;
	}
	
	/// <summary>
	/// Order matters here: randomCountries must already hold all 32 names, as Reset leaves it, and
	/// Generate8Group must run before index 1 is read as the first group opponent.
	/// </summary>
	public static void StartWorldCup(){		
		playerCountry = TeamSelectionManager.CurrentCountry;
		currentState = WorldCupProcessState.TeamPlay01;
		GA.API.Design.NewEvent("WorldCup:TeamPlay01");
		Generate8Group();
		opponentCountry = randomCountries[1];
		SaveProcessData();
		PrintState();
		
	}
	
	/// <summary>
	/// currentState++ steps to the next underlying enum value, so these cases rely on
	/// WorldCupProcessState listing the stages in this order. Each knockout case fills its round's
	/// array before reading index 1, and a value with no case is only saved.
	/// </summary>
	public static void GotoNextMatch(){
		currentState++;
		switch (currentState) {
		case WorldCupProcessState.TeamPlay01:
			GA.API.Design.NewEvent("WorldCup:TeamPlay01");
			opponentCountry = randomCountries[1];
			break;
		case WorldCupProcessState.TeamPlay02:
			GA.API.Design.NewEvent("WorldCup:TeamPlay02");
			opponentCountry = randomCountries[2];
			break;
		case WorldCupProcessState.TeamPlay03:
			GA.API.Design.NewEvent("WorldCup:TeamPlay03");
			opponentCountry = randomCountries[3];
			break;
		case WorldCupProcessState.Play1in16:
			GA.API.Design.NewEvent("WorldCup:Play1in16");
			Generate16Teams();
			opponentCountry = teams16[1];
			PrintArray(teams16);
			break;
		case WorldCupProcessState.Play1in8:	
			GA.API.Design.NewEvent("WorldCup:Play1in8");
			Generate8Teams();
			opponentCountry = teams8[1];
			PrintArray(teams8);
			break;
		case WorldCupProcessState.Play1in4:	
			GA.API.Design.NewEvent("WorldCup:Play1in4");
			Generate4Teams();
			opponentCountry = teams4[1];
			PrintArray(teams4);
			break;
		case WorldCupProcessState.Play1in2:
			GA.API.Design.NewEvent("WorldCup:Play1in2");
			Generate2Teams();
			opponentCountry = teams2[1];
			PrintArray(teams2);
			break;
		// Each cumulative achievement gets one step of progress, and then the player is recorded
		// as the sole winner.
		case WorldCupProcessState.WinWorldCup:
			GA.API.Design.NewEvent("WorldCup:WinWorldCup");
			AchievementManager.Instance.AddProgressToAchievement("Get First World Cup",1);
			AchievementManager.Instance.AddProgressToAchievement("Win 4 World Cups",1);
			AchievementManager.Instance.AddProgressToAchievement("Win 8 World Cups",1);
			AchievementManager.Instance.AddProgressToAchievement("Win 16 World Cups",1);
			AchievementManager.Instance.AddProgressToAchievement("Win All 32 World Cups",1);
			Control_ACH_Label.Refresh();
			Generate1Teams();
			break;
		default:
			break;
		}
		SaveProcessData();
		PrintState();
	}

	
	private static void PrintState(){
		print ("Current State: "+currentState);
		print ("Player Country: "+playerCountry);
		print ("Opponent Country: "+opponentCountry);
	}
	
	/// <summary>
	/// Swaps every slot with a random slot from the whole range, then moves the selected country to
	/// index 0. For example, if it lands at 17, slots 17 and 0 trade places.
	/// </summary>
	private static void Generate8Group(){
		for (int i=0;i<32;i++){
			int j = Random.Range(0,32);
			string c1 = randomCountries[i];
			randomCountries[i] = randomCountries[j];
			randomCountries[j] = c1;
		}	

		for (int i=0;i<32;i++){
			if (randomCountries[i]==TeamSelectionManager.CurrentCountry){
				string c1 = randomCountries[i];
				randomCountries[i] = randomCountries[0];
				randomCountries[0] = c1;
			}
		}	

			
		PrintArray(randomCountries);

	}
	
	/// <summary>
	/// Shuffles in place with the same swap scheme and returns the array it was given.
	/// </summary>
	private static string[] RandomArray(string[] array){		
		for (int i=0;i<array.Length;i++){
			int j = Random.Range(0,array.Length);
			string c1 = array[i];
			array[i] = array[j];
			array[j] = c1;
		}		
		return array;
	}
	
	/// <summary>
	/// Takes two teams from each group, one from each half; for group 4-7, slot 1 is index 4 or 5
	/// and slot 3 is 6 or 7. Groups are paired (first with second, third with fourth, …), so two
	/// teams from the same group never share a first-round pair.
	/// </summary>
	private static void Generate16Teams(){
		teams16[0] = playerCountry;
		teams16[1] = randomCountries[Random.Range(4,6)];
		teams16[2] = randomCountries[Random.Range(1,4)];
		teams16[3] = randomCountries[Random.Range(6,8)];
		teams16[4] = randomCountries[Random.Range(8,10)];
		
		teams16[5] = randomCountries[Random.Range(12,14)];
		teams16[6] = randomCountries[Random.Range(10,12)];
		teams16[7] = randomCountries[Random.Range(14,16)];
		teams16[8] = randomCountries[Random.Range(16,18)];
		
		teams16[9] = randomCountries[Random.Range(20,22)];
		teams16[10] = randomCountries[Random.Range(18,20)];
		teams16[11] = randomCountries[Random.Range(22,24)];
		teams16[12] = randomCountries[Random.Range(24,26)];
		
		teams16[13] = randomCountries[Random.Range(28,30)];
		teams16[14] = randomCountries[Random.Range(26,28)];
		teams16[15] = randomCountries[Random.Range(30,32)];
	}	
	
	/// <summary>
	/// The winner of pair i is teams16[2i] or [2i+1]; for example, i=3 draws 6 or 7. Slot 0 is the
	/// player.
	/// </summary>
	private static void Generate8Teams(){
		teams8[0] = playerCountry;
		for (int i=1;i<8;i++){
			teams8[i] = teams16[Random.Range(i*2,(i+1)*2)];
		}
	}
	private static void Generate4Teams(){
		teams4[0] = playerCountry;
		for (int i=1;i<4;i++){
			teams4[i] = teams8[Random.Range(i*2,(i+1)*2)];
		}
	}
	/// <summary>
	/// The finalist is the random winner of the second pair in teams4, slot 2 or 3.
	/// </summary>
	private static void Generate2Teams(){
		teams2[0] = playerCountry;
		teams2[1] = teams4[Random.Range(2,4)];
	}

	private static void Generate1Teams(){
		teams1[0] = playerCountry;
	}

	public static int IndexOfArray(string s,string[] array){
		for (int i=0;i<array.Length;i++){
			if (array[i]==s){
				return i;
			}
		}
		return -1;		
	}

	/// <summary>
	/// Shuffles the player's group (randomCountries 0-3), then swaps the player into row 0 or row 1
	/// with equal chance. This needs playerCountry among those four, which Generate8Group arranges.
	/// </summary>
	public static void SetTeamRankSprite(){
		string[] r = new string[4];
		for (int i=0;i<4;i++){			
			r[i] = randomCountries[i];
		}
		r = RandomArray (r);
		int playerIndex = IndexOfArray(playerCountry,r);		
		if (Random.Range(0,2)==0){
			string t = r[0];
			r[0] = r[playerIndex];
			r[playerIndex] = t;
		}else{
			string t = r[1];
			r[1] = r[playerIndex];
			r[playerIndex] = t;
		}		
		
		// Each row takes its sprite from the country name and its label key from the same index in
		// countryLabelKey; a name missing from countryNames keeps the old label.
		teamRankSprites[0].spriteName = r[0];	
		int i0 = IndexOfArray(r[0],DataManager.countryNames);		
		if (i0>=0){
			string key = DataManager.countryLabelKey[i0];
			teamRankSprites[0].GetComponentInChildren<UILocalize>().key = key;
			teamRankSprites[0].GetComponentInChildren<UILocalize>().OnLocalize() ;
		}
		teamRankSprites[1].spriteName = r[1];
		int i1 = IndexOfArray(r[1],DataManager.countryNames);		
		if (i1>=0){
			string key = DataManager.countryLabelKey[i1];
			teamRankSprites[1].GetComponentInChildren<UILocalize>().key = key;
			teamRankSprites[1].GetComponentInChildren<UILocalize>().OnLocalize() ;
		}
		teamRankSprites[2].spriteName = r[2];
		int i2 = IndexOfArray(r[2],DataManager.countryNames);		
		if (i2>=0){
			string key = DataManager.countryLabelKey[i2];
			teamRankSprites[2].GetComponentInChildren<UILocalize>().key = key;
			teamRankSprites[2].GetComponentInChildren<UILocalize>().OnLocalize() ;
		}
		teamRankSprites[3].spriteName = r[3];
		int i3 = IndexOfArray(r[3],DataManager.countryNames);		
		if (i3>=0){
			string key = DataManager.countryLabelKey[i3];
			teamRankSprites[3].GetComponentInChildren<UILocalize>().key = key;
			teamRankSprites[3].GetComponentInChildren<UILocalize>().OnLocalize() ;
		}

		
	}

	/// <summary>
	/// After Reset the entries are empty strings, so rounds not yet reached get empty sprite names.
	/// The sprite arrays need at least 16, 8, 4 and 2 entries.
	/// </summary>
	public static void SetTreeSprites(){
		if (teams16!=null){
			for (int i=0;i<16;i++){
				team16Sprites[i].spriteName = teams16[i];
			}
		}
		if (teams8!=null){
			for (int i=0;i<8;i++){
				team8Sprites[i].spriteName = teams8[i];
			}			
		}
		if (teams4!=null){
			for (int i=0;i<4;i++){
				team4Sprites[i].spriteName = teams4[i];
			}
		}
		if (teams2!=null){
			for (int i=0;i<2;i++){
				team2Sprites[i].spriteName = teams2[i];
			}
		}
		if (teams1!=null){
			winnerSprite.spriteName = teams1[0];
		}

	}
	
	
	private static void PrintArray(string[] a){
	}

}
