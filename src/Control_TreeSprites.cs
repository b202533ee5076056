/*
 * Collects the UISprites under each assigned bracket group once and publishes them to
 * WorldCupManager's static fields. Every enable then has WorldCupManager draw the tree.
 */
using UnityEngine;

public class Control_TreeSprites : MonoBehaviour {
	public GameObject team16Sprites;
	public GameObject team8Sprites;
	public GameObject team4Sprites;
	public GameObject team2Sprites;
	public GameObject winnerSprite;
	
	UISprite[] _team16Sprites;
	UISprite[] _team8Sprites;
	UISprite[] _team4Sprites;
	UISprite[] _team2Sprites;
	UISprite _winnerSprite;
	
	
	private void OnEnable(){
		if(_team16Sprites == null){
			_team16Sprites = team16Sprites.GetComponentsInChildren <UISprite>();
			WorldCupManager.team16Sprites = _team16Sprites;
		}
		if(_team8Sprites == null){
			_team8Sprites = team8Sprites.GetComponentsInChildren <UISprite>();
			WorldCupManager.team8Sprites = _team8Sprites;
		}
		if(_team4Sprites == null){
			_team4Sprites = team4Sprites.GetComponentsInChildren <UISprite>();
			WorldCupManager.team4Sprites = _team4Sprites;
		}
		if(_team2Sprites == null){
			_team2Sprites = team2Sprites.GetComponentsInChildren <UISprite>();
			WorldCupManager.team2Sprites = _team2Sprites;
		}
		// Only one sprite is taken for the winner: the first UISprite found under winnerSprite.
		if(_winnerSprite == null){
			_winnerSprite = winnerSprite.GetComponentInChildren <UISprite>();
			WorldCupManager.winnerSprite = _winnerSprite;
		}
		
		// Called last so the arrays handed over above are already set when the tree is drawn.
		WorldCupManager.SetTreeSprites();
	}
}
