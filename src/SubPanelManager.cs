/*
 * Holds optional references to six popup panels, hides them all when the component starts, and
 * shows one on request by SubPanel value. Any panel may be left unassigned: both methods skip a
 * missing one, and ShowPanel logs which one it is. The static Instance returns the most recently
 * constructed manager, so other code can reach it without a reference.
 */
using UnityEngine;

public class SubPanelManager : MonoBehaviour {
		
	private static SubPanelManager instance = null;
	
	public static SubPanelManager Instance {
		get {
			return instance==null?new SubPanelManager():instance;
		}
	}
	
	public GameObject subPanelNotEnoughCoins;
	public GameObject subPanelBackToMainMenu;
	public GameObject subPanelRestartGame;
	public GameObject subPanelAskForLogin;
	public GameObject subPanelContinueWorldCup;
	public GameObject subPanelShareImageToFacebook;

	/// <summary>
	/// Unity calls this when it creates the component, so a manager created later replaces the
	/// earlier one as instance.
	/// </summary>
	public SubPanelManager(){
		instance = this;
	}

	void Start () {
		HideAllPanel();
	}
	
	public void HideAllPanel(){
		
		if (subPanelNotEnoughCoins){
			subPanelNotEnoughCoins.SetActive(false);
		}

		if (subPanelBackToMainMenu) {
			subPanelBackToMainMenu.SetActive(false);
		}

		if (subPanelRestartGame) {
			subPanelRestartGame.SetActive(false);
		}

		if (subPanelAskForLogin) {
			subPanelAskForLogin.SetActive(false);
		}

		if (subPanelContinueWorldCup) {
			subPanelContinueWorldCup.SetActive(false);
		}
		
		if (subPanelShareImageToFacebook) {
			subPanelShareImageToFacebook.SetActive(false);
		}
		
	}

	/// <summary>
	/// This only activates the requested panel and leaves any other panel active, so call
	/// HideAllPanel first to show a single panel.
	/// </summary>
	public void ShowPanel(SubPanel sp){
		switch (sp) {
		
		case SubPanel.BackToMainMenu:
			
			break;
			
		case SubPanel.NotEnoughCoins:
			print("show not enough coins");
			if (subPanelNotEnoughCoins){
				subPanelNotEnoughCoins.SetActive(true);
			}
			else{
				print("Not assign sub panel:Not Enough Coins");
			}
			break;
			
		case SubPanel.RestartGame:
				print("show restart game");
			if (subPanelRestartGame) {
				subPanelRestartGame.SetActive(true);
			} else {
				print("Not assign sub panel:Restart Game");
			}
			break;

		case SubPanel.AskForLogin:
			print("show Ask for log in");
			if (subPanelAskForLogin) {
				subPanelAskForLogin.SetActive(true);
			} else {
				print("Not assign sub panel:Ask For Log in");
			}
			break;

		case SubPanel.ContinureWorldCup:
			print("show continue world cup");
			if (subPanelContinueWorldCup) {
				subPanelContinueWorldCup.SetActive(true);
			} else {
				print("Not assign sub panel:continue world cup");
			}
			break;

		case SubPanel.ShareImageToFacebook:
			print("show share to facebook");
			if (subPanelShareImageToFacebook) {
				subPanelShareImageToFacebook.SetActive(true);
			} else {
				print("Not assign sub panel:share to facebook");
			}
			break;
				
		default:
			break;
		}
	}	

	

}
