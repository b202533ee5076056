/*
 * Runs a Unity store screen with four item categories, each keeping its own selected index into a
 * parallel item list and grid. The toggle handlers switch the category, rebuild the preview and
 * point currentGrid at that category's grid. The left and right handlers step through the current
 * grid, center on the neighbouring child, and pass its StoreItem to OnItemCenterFinish, which
 * reads the new index back out of the item's name. Each path that shows an item first destroys the
 * previous preview, puts a copy of the item's displayObj at (5, 0, 0), and shows LockerButton only
 * while the item is not bought; buying goes through GoToStorePanel.
 */
using UnityEngine;

/// <summary>
/// The order of these values matters, because (int)myStoreMode indexes grid, so grid must hold the
/// grids in Soccer, Stadium, Player, Propsball order.
/// </summary>
public enum StoreMode
{
    Soccer,
    Stadium,
    Player,
    Propsball
}
public class StoreItemManager : MonoBehaviour {
    public StoreMode myStoreMode;
    /// <summary>
    /// The single preview instance; every path that shows an item destroys it first, so at most one
    /// preview exists at a time.
    /// </summary>
    GameObject currentStoreItem;
    /// <summary>
    /// Set only by OnItemCenterFinish, and it is the item that OnYesToBuy marks as bought.
    /// </summary>
    StoreItem currentItem;
    //for viewing
    public UIToggle toggle_soccer;
    public UIToggle toggle_stadium;
    public UIToggle toggle_player;
    public UIToggle toggle_propsball;
    //for grid list
    public GameObject[] grid;
    private GameObject currentGrid;
    public GameObject LockerButton;
    public GameObject GoToStorePanel;
    /// <summary>
    /// Written to CointsLabel once in Start; nothing in this class changes it afterwards.
    /// </summary>
    public int conits;
    public UILabel CointsLabel;
    //for item selecting
    public int currentItemIndexSoccer = 2;
    public int currentItemIndexStadium = 2;
    public int currentItemIndexPlayer = 2;
    public int currentItemIndexPropsball = 2;

    public GameObject[] soccerItemList;
    public GameObject[] stadiumItemList;
    public GameObject[] playerItemList;
    public GameObject[] propsballItemList;
    void Start()
    {
        // grid[0] matches StoreMode.Soccer, whose value is 0, and SoccerModeInitial builds the
        // matching preview.
        currentGrid = grid[0];
        SoccerModeInitial();
        CointsLabel.text = conits.ToString();
    }
    /// <summary>
    /// Shows the selected soccer item; for example, with index 2 the copy is named "Soccer_2", so
    /// OnItemCenterFinish can parse the index back from it. The Stadium, Player and Propsball
    /// versions below follow the same steps with their own list, index and prefix.
    /// </summary>
    void SoccerModeInitial()
    {
        if (currentStoreItem)
        {
            Destroy(currentStoreItem);
        }
        GameObject obj= soccerItemList[currentItemIndexSoccer].GetComponent<StoreItem>().displayObj;
        LockerButton.SetActive(!soccerItemList[currentItemIndexSoccer].GetComponent<StoreItem>().IsBought);
        // With no displayObj, the old preview is gone and nothing replaces it.
        if (obj)
        {  
           //create a new storeitem
            currentStoreItem = Instantiate(obj, new Vector3(5f, 0, 0), Quaternion.identity) as GameObject;
            currentStoreItem.name = "Soccer_" + currentItemIndexSoccer.ToString();
        }
     
    }
    void StadiumModeInitial()
    {
        if (currentStoreItem)
        {
            Destroy(currentStoreItem);
        }
        GameObject obj = stadiumItemList[currentItemIndexStadium].GetComponent<StoreItem>().displayObj;
        LockerButton.SetActive(!stadiumItemList[currentItemIndexStadium].GetComponent<StoreItem>().IsBought);

        if (obj)
        {
            //create a new storeitem
            currentStoreItem = Instantiate(obj, new Vector3(5f, 0, 0), Quaternion.identity) as GameObject;
            currentStoreItem.name = "Stadium_" + currentItemIndexStadium.ToString();
        }
    }
    void PlayerModeInitial()
    {
        if (currentStoreItem)
        {
            Destroy(currentStoreItem);
        }
        GameObject obj = playerItemList[currentItemIndexPlayer].GetComponent<StoreItem>().displayObj;
        LockerButton.SetActive(!playerItemList[currentItemIndexPlayer].GetComponent<StoreItem>().IsBought);
        if (obj)
        {
            //create a new storeitem
            currentStoreItem = Instantiate(obj, new Vector3(5f, 0, 0), Quaternion.identity) as GameObject;
            currentStoreItem.name = "Player_" + currentItemIndexPlayer.ToString();
        }

     
    }
    void PropsballModeInitial()
    {
        if (currentStoreItem)
        {
            Destroy(currentStoreItem);
        }
        GameObject obj = propsballItemList[currentItemIndexPropsball].GetComponent<StoreItem>().displayObj;
        LockerButton.SetActive(!propsballItemList[currentItemIndexPropsball].GetComponent<StoreItem>().IsBought);
        if (obj)
        {
            //create a new storeitem
            currentStoreItem = Instantiate(obj, new Vector3(5f, 0, 0), Quaternion.identity) as GameObject;
            currentStoreItem.name = "Propsball_" + currentItemIndexPropsball.ToString();
        }
    }

    /// <summary>
    /// Takes the index from the item's GameObject name, from the text after the first underscore.
    /// For example, "Stadium_3" splits into ["Stadium", "3"] and becomes index 3. A name without an
    /// underscore, or with a non-number after it, throws here, so grid children must be named as
    /// prefix_number.
    /// </summary>
    public void OnItemCenterFinish(StoreItem item)
    {
        currentItem = item;
        //delete current item
        if (currentStoreItem)
        {
            Destroy(currentStoreItem);            
        }
        string TheName=currentItem.name;
        string[] nameSplit=TheName.Split('_');
        GameObject obj= currentItem.displayObj;
        // Updated before the mode branch, so the lock state follows the new item even when it has
        // no displayObj.
        LockerButton.SetActive(!currentItem.IsBought);
        // Only the active category's index changes, so each category keeps its own selection when
        // the user switches back to it.
        if (myStoreMode == StoreMode.Soccer)
        {   
            currentItemIndexSoccer = System.Convert.ToInt32(nameSplit[1]);
            // Without a displayObj, the old preview is still destroyed and no new preview is shown.
            if(obj)
            {
                currentStoreItem= Instantiate(obj, new Vector3(5f, 0, 0), Quaternion.identity) as GameObject;
                currentStoreItem.name = "Soccer_" + nameSplit[1];
            }           
        }
        else if(myStoreMode==StoreMode.Stadium)
        {      
            currentItemIndexStadium = System.Convert.ToInt32(nameSplit[1]);
            if(obj)
            {
                currentStoreItem = Instantiate(obj, new Vector3(5f, 0, 0), Quaternion.identity) as GameObject;
                currentStoreItem.name = "Stadium_" + nameSplit[1];
            }
              
        }
        else if (myStoreMode == StoreMode.Player)
        {
            currentItemIndexPlayer = System.Convert.ToInt32(nameSplit[1]);
            if(obj)
            {
                currentStoreItem = Instantiate(obj, new Vector3(5f, 0, 0), Quaternion.identity) as GameObject;
                currentStoreItem.name = "Player_" + nameSplit[1];
            }

        }
        else if (myStoreMode == StoreMode.Propsball)
        {
            currentItemIndexPropsball = System.Convert.ToInt32(nameSplit[1]);
            if (obj)
            {
                currentStoreItem = Instantiate(obj, new Vector3(5f, 0, 0), Quaternion.identity) as GameObject;
                currentStoreItem.name = "Propsball_" + nameSplit[1];
            }
        }

    }
    int GetCurrentItemIndex(StoreMode mode)
    {
        if (mode == StoreMode.Soccer)
        {
            return currentItemIndexSoccer;
        }
        else if (mode == StoreMode.Stadium)
        {
            return currentItemIndexStadium;
        }
        else if (mode == StoreMode.Player)
        {
            return currentItemIndexPlayer;
        }
        else if (mode == StoreMode.Propsball)
        {
            return currentItemIndexPropsball;
        }
        return 2;
    }
    /// <summary>
    /// NGUI raises onChange when a toggle turns on and when it turns off; acting only when
    /// UIToggle.current is on stops the category that is being switched away from from reloading.
    /// </summary>
    public void OnSoccerToggleItemChanged()
    {
        if (UIToggle.current.value)
        {
            myStoreMode = StoreMode.Soccer;
           
            SoccerModeInitial();
            // Set after the preview is built; the left and right handlers read this grid.
            currentGrid = grid[(int)myStoreMode];
        }
    }
    public void OnStadiumToggleItemChanged()
    {
        if (UIToggle.current.value)
        {
            myStoreMode = StoreMode.Stadium;
            StadiumModeInitial();
            currentGrid = grid[(int)myStoreMode];
        }
    }
    public void OnPlayerToggleItemChanged()
    {
        if (UIToggle.current.value)
        {
            myStoreMode = StoreMode.Player;
            PlayerModeInitial();
            currentGrid = grid[(int)myStoreMode];
        }
    }
    public void OnPropsballToggleItemChanged()
    {
        if (UIToggle.current.value)
        {
            myStoreMode = StoreMode.Propsball;
            PropsballModeInitial();
            currentGrid = grid[(int)myStoreMode];
        }
    }

    /// <summary>
    /// Moves back one item; for example, index 2 centers child 1. OnItemCenterFinish is called
    /// directly here, so the index and preview update at once. The grid's child order must match
    /// the numbers in the children's names.
    /// </summary>
    public void OnLeftClicked()
    {
        int currentItemIndex=GetCurrentItemIndex(myStoreMode);
        if (currentItemIndex > 0)
        {
            Transform nextTarget = currentGrid.GetComponent<UIGrid>().GetChild(currentItemIndex - 1);
            currentGrid.GetComponent<UICenterOnChild>().CenterOn(nextTarget);
            OnItemCenterFinish(nextTarget.gameObject.GetComponent<StoreItem>());
        }
  
    }
    public void OnRightClicked()
    {
        int currentItemIndex = GetCurrentItemIndex(myStoreMode);
        // Bounds the step by the child count; with 5 children, the selection moves right only
        // while the index is 0 to 3.
        if (currentItemIndex < currentGrid.GetComponent<UIGrid>().GetChildList().size-1)
        {
            Transform nextTarget = currentGrid.GetComponent<UIGrid>().GetChild(currentItemIndex + 1);
            currentGrid.GetComponent<UICenterOnChild>().CenterOn(nextTarget);
            OnItemCenterFinish(nextTarget.gameObject.GetComponent<StoreItem>());
        }
    }
    public void OnLockerButtonClicked()
    {
        GoToStorePanel.SetActive(true);

    }
    /// <summary>
    /// Marks the item last passed to OnItemCenterFinish as bought and closes the panel; conits is
    /// not reduced here.
    /// </summary>
    public void OnYesToBuy()
    {
        LockerButton.SetActive(false);
        currentItem.SetBoughtState(true);
        GoToStorePanel.SetActive(false);
    }
    public void OnNoToBack()
    {
        GoToStorePanel.SetActive(false);
    }
    public void GoToMainMenu()
    {
    }
   
  
    /// <summary>
    /// Each toggle is optional, so an unassigned one is skipped; OnDisable removes the same
    /// delegates, so enabling the object again does not register a handler twice.
    /// </summary>
    void OnEnable()
    {
        if (toggle_soccer != null)
        {
            EventDelegate.Add(toggle_soccer.onChange, OnSoccerToggleItemChanged);
        }
        if (toggle_stadium != null)
        {
            EventDelegate.Add(toggle_stadium.onChange, OnStadiumToggleItemChanged);
        }
        if (toggle_player != null)
        {
            EventDelegate.Add(toggle_player.onChange, OnPlayerToggleItemChanged);
        }
        if(toggle_propsball!=null)
        {
            EventDelegate.Add(toggle_propsball.onChange, OnPropsballToggleItemChanged);
        }
    }
    void OnDisable()
    {

        if (toggle_soccer != null)
        {
            EventDelegate.Remove(toggle_soccer.onChange, OnSoccerToggleItemChanged);
        }
        if (toggle_stadium != null)
        {
            EventDelegate.Remove(toggle_stadium.onChange, OnStadiumToggleItemChanged);
        }
        if (toggle_player != null)
        {
            EventDelegate.Remove(toggle_player.onChange, OnPlayerToggleItemChanged);
        }
        if (toggle_propsball != null)
        {
            EventDelegate.Remove(toggle_propsball.onChange, OnPropsballToggleItemChanged);
        }
    }
}
