/*
 * On enable, hides this match-up display after a World Cup win; otherwise it writes the player's
 * and opponent's country names into its first two child sprites, in hierarchy order, and updates
 * their labels. The child sprites are looked up once and cached.
 */
using UnityEngine;

public class Control_TeamVSSprites : MonoBehaviour {
	
	UISprite[] teamVSSprites;
	
	private void OnEnable(){
		if(WorldCupManager.CurrentState == WorldCupProcessState.WinWorldCup){
			transform.localScale = Vector3.zero;
		}
		else{
			transform.localScale = Vector3.one;
		}
		if(teamVSSprites == null){
			teamVSSprites = GetComponentsInChildren <UISprite>();
		}
		SetTeamVSSprites();
	}
	
	private void SetTeamVSSprites(){
		if(WorldCupManager.CurrentState != WorldCupProcessState.WinWorldCup){
			teamVSSprites[0].spriteName = WorldCupManager.PlayerCountry;
			// A negative index means the country is not in DataManager.countryNames, so that label
			// keeps its previous key.
			int index = WorldCupManager.IndexOfArray(WorldCupManager.PlayerCountry, DataManager.countryNames);
			if(index >=0){
				string key = DataManager.countryLabelKey[index];
				teamVSSprites[0].GetComponentInChildren<UILocalize>().key = key;
				// OnLocalize is called so the label picks up the new key while it is already
				// enabled.
				teamVSSprites[0].GetComponentInChildren<UILocalize>().OnLocalize();
			}
			teamVSSprites[1].spriteName = WorldCupManager.OpponentCountry;
			int index2 = WorldCupManager.IndexOfArray(WorldCupManager.OpponentCountry, DataManager.countryNames);
			if(index2 >=0){
				string key2 = DataManager.countryLabelKey[index2];
				teamVSSprites[1].GetComponentInChildren<UILocalize>().key = key2;
				teamVSSprites[1].GetComponentInChildren<UILocalize>().OnLocalize();
			}
		}
	}
}
