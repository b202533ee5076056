/*
 * Shows a store item either locked, with its coin price on CoinLabel, or bought, with Locker
 * hidden and the label empty; lock-button clicks go by message to a scene object named
 * StoreManager, and BoughtThisItem switches the item to the bought look.
 */
using UnityEngine;

public class StoreItemScript : MonoBehaviour {
    public GameObject storeManger;
    public bool isBought = false;

    public int coins = 1000;

    public int CoinsNum
    {
        get
        {
            return coins;
        }        
    }

    public bool IsBought
    {
        get
        {
            return isBought;
        }        
    }

	// Use this for initialization
	void Start () {
        // The lookup happens in Start, so OnLockButtonClick has no target before Start runs.
        storeManger = GameObject.Find("StoreManager");

        if(isBought)
        {
            // turn off the locker sprite
            this.transform.FindChild("Locker").gameObject.SetActive(false);

            // set empty string
            this.transform.FindChild("CoinLabel").GetComponent<UILabel>().text = string.Empty;
        }
        else
        {
            this.transform.FindChild("CoinLabel").GetComponent<UILabel>().text = coins.ToString();
        }
    }

    public void OnLockButtonClick()
    {
        // The receiver gets this GameObject's name as its only argument.
        storeManger.SendMessage("OnLockButtonClick", this.name);
    }

    public void BoughtThisItem()
    {
        // This repeats the bought branch of Start for an item bought while it is on screen.
        isBought = true;
        // turn off the locker sprite
        this.transform.FindChild("Locker").gameObject.SetActive(false);

        // set empty string
        this.transform.FindChild("CoinLabel").GetComponent<UILabel>().text = string.Empty;
    }
}
