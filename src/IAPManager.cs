/*
 * Handles in-app purchases through Unibiller: handlers attach in OnEnable and detach in OnDisable,
 * and Unibiller.Initialise runs in Start, after OnEnable, so the ready event has a listener. A
 * completed purchase is matched by product id to a coin amount, an event is recorded through
 * GA.API.Business, coins are added and a coin particle and sound play; cancelled and failed
 * purchases are only logged.
 */
using UnityEngine;
using System.Collections.Generic;

public class IAPManager : MonoBehaviour
{

	static Dictionary<string, int> db;

	void OnEnable () {
		Unibiller.onBillerReady += onBillerReady;
		Unibiller.onTransactionsRestored += onTransactionsRestored;
		Unibiller.onPurchaseCancelled += onCancelled;
		Unibiller.onPurchaseFailed += onFailed;
		Unibiller.onPurchaseComplete += onPurchased;
	}
	
	void Start () {
		Unibiller.Initialise();
	}

	void OnDisable() {
		Unibiller.onBillerReady -= onBillerReady;
		Unibiller.onTransactionsRestored -= onTransactionsRestored;
		Unibiller.onPurchaseCancelled -= onCancelled;
		Unibiller.onPurchaseFailed -= onFailed;
		Unibiller.onPurchaseComplete -= onPurchased;
	}
	
	void onBillerReady(UnibillState state)
	{
		Debug.Log ("onBillerReady:" + state);
	}
	
	void onTransactionsRestored(bool success)
	{
		Debug.Log("Transactions restored.");
	}
	
	void onPurchased(PurchasableItem item)
	{
		Debug.Log("Purchase OK: " + item.Id);
		Debug.Log (string.Format("{0} has now been purchased {1} times.", item.name, Unibiller.GetPurchaseCount(item)));

		// Stays 0 for the remove-ad product and for any unknown id, so AddTotalCoins receives 0,
		// the particle and sound still play and no alert is shown.
		int addCoins = 0;

		switch(item.Id)
		{
		case "com.garrarix.worldcup2014.10000coins":
		{
			addCoins = 10000;
			GA.API.Business.NewEvent ("Buy:10000", "USD", 70);
			break;
		}
		case "com.garrarix.worldcup2014.25000coins":
		{
			GA.API.Business.NewEvent ("Buy:25000", "USD", 140);
			addCoins = 25000;
			break;
		}
		case "com.garrarix.worldcup2014.50000coins":
		{
			GA.API.Business.NewEvent ("Buy:50000", "USD", 280);
			addCoins = 50000;
			break;
		}
		case "com.garrarix.worldcup2014.100000coins":
		{
			GA.API.Business.NewEvent ("Buy:100000", "USD", 490);
			addCoins = 100000;
			break;
		}
		case "com.garrarix.worldcup2014.150000coins":
		{
			GA.API.Business.NewEvent ("Buy:150000", "USD", 630);
			addCoins = 150000;
			break;
		}
		case "com.garrarix.worldcup2014.250000coins":
		{
			GA.API.Business.NewEvent ("BuyCoins:250000", "USD", 910);
			addCoins = 250000;
			break;
		}
		case "com.garrarix.worldcup2014.500000coins":
		{
			GA.API.Business.NewEvent ("Buy:500000", "USD", 1400);
			addCoins = 500000;
			break;
		}
		case "com.garrarix.worldcup2014.1000000coins":
		{
			GA.API.Business.NewEvent ("Buy:1000000", "USD", 2100);
			addCoins = 1000000;
			break;
		}
		case "com.garrarix.worldcup2014.removead":
		{
			GA.API.Business.NewEvent ("Buy:RemoveAD", "USD", 210);
			AD.RemoveAD();
			break;
		}
		
		case "com.garrarix.worldcup2014.unlockall":
		{
			GA.API.Business.NewEvent ("Buy:UnlockAll", "USD", 1400);
			FindObjectOfType<StoreManager>().UnlockAllItems();
			AD.RemoveAD();
			// Unlock-all also grants 50000 coins, so unlike remove-ad it ends with the purchase
			// alert.
			addCoins = 50000;
			break;
		}
		}

		DataManager.AddTotalCoins(addCoins, true);
		DisplayManager.ShowParticle();
		MasterAudio.PlaySound("GetCoins");

		if(addCoins!=0)
		{
			string title = Localization.Get("string_PurchasSuc");
			string message = Localization.Get("string_HaveBought");
			string coins = Localization.Get("string_coins");
			string OK = Localization.Get("string_OK");
			// Builds the alert text from localized pieces; for 25000 coins it is the bought
			// string, a space, 25000, a space, the coins string and "!".
			EtceteraAndroid.showAlert(title, message + " " + addCoins + " " + coins + "!", OK);
		}
		
	}
	
	void onCancelled(PurchasableItem item)
	{
		Debug.Log("Purchase cancelled: " + item.Id);

	}
	
	void onFailed(PurchasableItem item)
	{
		Debug.Log("Purchase failed: " + item.Id);

	}
}
