/*
 * On first enable, hands child UISprites to WorldCupManager; every enable then has it refresh team
 * ranks.
 */
using UnityEngine;

public class Control_RankSprites : MonoBehaviour {
	UISprite[] rankSprites;
	
	private void OnEnable(){
		print("Set team rank sprites");
		if(rankSprites == null){
			rankSprites = GetComponentsInChildren <UISprite>();
			WorldCupManager.teamRankSprites = rankSprites;
		}
		WorldCupManager.SetTeamRankSprite();
	}
}
