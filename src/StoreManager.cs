/*
 * Runs a four-category item store (soccer, player, ball, stadium), each shown as a UICenterOnChild
 * grid whose children are the items. Awake hides the dialog panels and loads each grid's bought
 * flags from PlayerPrefs. The flags are keyed by the numeric prefix of each child's name, and
 * BoughtThisItem is then sent to every child marked bought. A purchase goes through
 * OnLockButtonClick, which remembers the target item, and then OnUnlockYesButtonClick, which
 * spends coins through DataManager and saves the flag; UnlockAllItems marks every item at once.
 * When a grid finishes centering on a bought item, its number goes into the shared four-slot
 * selection array, which static RefreshCenterItems uses to re-center the grids, and
 * OnNextButtonClick leaves the store only when all four centered items are bought.
 */
using UnityEngine;

public class StoreManager : MonoBehaviour
{
    /// <summary>
    /// Inspector reference to the soccer grid; InitialSoccerStore copies it into the static field
    /// below so static RefreshCenterItems can reach it.
    /// </summary>
    public UICenterOnChild soccerGrid;
    private static UICenterOnChild _soccerGrid;
    /// <summary>
    /// One entry per child of the soccer grid in child order, 1 for bought and 0 otherwise,
    /// mirrored in PlayerPrefs under Store:soccerBought_ plus the child's name prefix.
    /// </summary>
    private static int[] soccerBoughtStatusArray;

    public UICenterOnChild playerGrid;
    private static UICenterOnChild _playerGrid;
    private static int[] playerBoughtStatusArray;

    public UICenterOnChild ballGrid;
    private static UICenterOnChild _ballGrid;
    /// <summary>
    /// Ball flags are saved under Store:glovesBought_ keys, and OnUnlockYesButtonClick routes the
    /// item type Gloves or gloves to this array, so ball items must carry that type in their names
    /// for a purchase to be recorded.
    /// </summary>
    private static int[] ballBoughtStatusArray;

    public UICenterOnChild stadiumGrid;
    private static UICenterOnChild _stadiumGrid;
    private static int[] stadiumBoughtStatusArray;

    /// <summary>
    /// Selected item per category: slot 0 soccer, 1 player, 2 ball, 3 stadium, matching the switch
    /// in RefreshCenterItems and the four center-finish handlers. It is static, so every instance
    /// shares it; -1 is outside every child range, so RefreshCenterItems centers nothing for such a
    /// slot.
    /// </summary>
    public static int[] selectedItemArray = { -1, -1, -1, -1 };
    /// <summary>
    /// Set by OnLockButtonClick and read by OnUnlockYesButtonClick, so the lock button must be
    /// pressed before the confirm button or the confirm handler has no item to read.
    /// </summary>
    private GameObject _currentToBuyItem;
    public GameObject unlockPanel;
    public GameObject buyCoinsPanel;
    public GameObject warningPanel;

    /// <summary>
    /// The four Initial calls must run here, before any other handler, because they fill the static
    /// grid fields and status arrays that RefreshCenterItems, UnlockAllItems and the button
    /// handlers index into.
    /// </summary>
    private void Awake()
    {
        unlockPanel.SetActive(false);
        buyCoinsPanel.SetActive(false);
        warningPanel.SetActive(false);

        InitialSoccerStore();
        InitialPlayerStore();
        InitialBallStore();
        InitialStadiumStore();
    }


    /// <summary>
    /// Static, so it only works after an instance's Awake has set the four static grids. It centers
    /// each grid on the child at the stored position, but the center-finish handlers store the
    /// number parsed from the name. The two agree only when children are numbered in child order: a
    /// stored 2 centers the third child, which must carry a prefix such as 002 for the selection to
    /// land on the same item.
    /// </summary>
    public static void RefreshCenterItems()
    {
        // Reloads the persisted array, passing 0 and the current array length as the extra
        // arguments.
        selectedItemArray = PlayerPrefsX.GetIntArray("Store:selectedItemArray", 0, selectedItemArray.Length);

        // When every slot reads 0, the array is written straight back under the same key, leaving
        // it stored for the center-finish handlers, whose GetIntArray calls pass only the key.
        if (selectedItemArray[0] == 0 && selectedItemArray[1] == 0 && selectedItemArray[2] == 0 && selectedItemArray[3] == 0)
        {
            PlayerPrefsX.SetIntArray("Store:selectedItemArray", selectedItemArray);
        }

        for (int i = 0; i < selectedItemArray.Length; i++)
        {
            int id = selectedItemArray[i];

            switch (i)
            {
                case 0:

                    // Out-of-range ids, including the initial -1, are skipped so GetChild never
                    // gets a bad index.
                    if (id >= 0 && id < _soccerGrid.transform.childCount)
                    {
                        Transform tempChild = _soccerGrid.transform.GetChild(id);
                        _soccerGrid.CenterOn(tempChild);
                    }

                    break;
                case 1:

                    if (id >= 0 && id < _playerGrid.transform.childCount)
                    {
                        Transform tempChild = _playerGrid.transform.GetChild(id);
                        _playerGrid.CenterOn(tempChild);
                    }

                    break;
                case 2:

                    if (id >= 0 && id < _ballGrid.transform.childCount)
                    {
                        Transform tempChild = _ballGrid.transform.GetChild(id);
                        _ballGrid.CenterOn(tempChild);
                    }

                    break;
                case 3:

                    if (id >= 0 && id < _stadiumGrid.transform.childCount)
                    {
                        Transform tempChild = _stadiumGrid.transform.GetChild(id);
                        _stadiumGrid.CenterOn(tempChild);
                    }

                    break;
                default:
                    break;
            }
        }
    }

    /// <summary>
    /// Marks every not-yet-bought item in all four grids as bought without spending coins, in the
    /// order soccer, stadium, player, ball. Every child must carry a StoreItemScript, since each
    /// one is looked up without a null check.
    /// </summary>
    public void UnlockAllItems()
    {
        // Becomes true once any item is unlocked, so the sound at the end plays at most once, and
        // not at all when everything was already bought.
        bool isUnlockItemSuccess = false;

        for (int i = 0, maxCount = _soccerGrid.gameObject.transform.childCount; i < maxCount; i++)
        {
            if (!_soccerGrid.transform.GetChild(i).GetComponent<StoreItemScript>().IsBought)
            {
                GameObject childItem = _soccerGrid.transform.GetChild(i).gameObject;
                childItem.SendMessage("BoughtThisItem");
                isUnlockItemSuccess = true;

                string itemName = childItem.name;
                // The text before the first underscore is the item id: for a child named
                // 004_Soccer, strArray[0] is 004 and num becomes 4.
                string[] strArray = itemName.Split(new[] { '_' });
                string strNum = strArray[0];

                // Stays -1 when the prefix is not a number, and the range check below then skips
                // persistence. Such an item still gets BoughtThisItem, but no flag is saved for
                // it.
                int num = -1;
                try
                {
                    num = int.Parse(strNum);
                }
                catch (System.FormatException)
                {
                    print("{0}: Bad Format" + strNum);
                }

                // The parsed id is used as an index into the status array, which
                // InitialSoccerStore sized to this same child count.
                if (num >= 0 && num < maxCount)
                {
                    soccerBoughtStatusArray[num] = 1;

                    // The key keeps the prefix text as written, so 004 gives
                    // Store:soccerBought_004, the same key the Initial methods build.
                    string itemTypeName = "Store:soccerBought_" + strArray[0];
                    PlayerPrefs.SetInt(itemTypeName, 1);
                }
            }
        }


        // Same steps as the soccer loop, applied to the stadium grid and its keys.
        for (int i = 0, maxCount = _stadiumGrid.gameObject.transform.childCount; i < maxCount; i++)
        {
            if (!_stadiumGrid.transform.GetChild(i).GetComponent<StoreItemScript>().IsBought)
            {
                GameObject childItem = _stadiumGrid.transform.GetChild(i).gameObject;
                childItem.SendMessage("BoughtThisItem");
                isUnlockItemSuccess = true;

                string itemName = childItem.name;
                string[] strArray = itemName.Split(new[] { '_' });
                string strNum = strArray[0];

                int num = -1;
                try
                {
                    num = int.Parse(strNum);
                }
                catch (System.FormatException)
                {
                    print("{0}: Bad Format" + strNum);
                }

                if (num >= 0 && num < maxCount)
                {
                    stadiumBoughtStatusArray[num] = 1;

                    string itemTypeName = "Store:stadiumBought_" + strArray[0];
                    PlayerPrefs.SetInt(itemTypeName, 1);
                }
            }
        }

        // Same steps again for the player grid.
        for (int i = 0, maxCount = _playerGrid.gameObject.transform.childCount; i < maxCount; i++)
        {
            if (!_playerGrid.transform.GetChild(i).GetComponent<StoreItemScript>().IsBought)
            {
                GameObject childItem = _playerGrid.transform.GetChild(i).gameObject;
                childItem.SendMessage("BoughtThisItem");
                isUnlockItemSuccess = true;

                string itemName = childItem.name;
                string[] strArray = itemName.Split(new[] { '_' });
                string strNum = strArray[0];

                int num = -1;
                try
                {
                    num = int.Parse(strNum);
                }
                catch (System.FormatException)
                {
                    print("{0}: Bad Format" + strNum);
                }

                if (num >= 0 && num < maxCount)
                {
                    playerBoughtStatusArray[num] = 1;

                    string itemTypeName = "Store:playerBought_" + strArray[0];
                    PlayerPrefs.SetInt(itemTypeName, 1);
                }
            }
        }


        // Same steps for the ball grid.
        for (int i = 0, maxCount = _ballGrid.gameObject.transform.childCount; i < maxCount; i++)
        {
            if (!_ballGrid.transform.GetChild(i).GetComponent<StoreItemScript>().IsBought)
            {
                GameObject childItem = _ballGrid.transform.GetChild(i).gameObject;
                childItem.SendMessage("BoughtThisItem");
                isUnlockItemSuccess = true;

                string itemName = childItem.name;
                string[] strArray = itemName.Split(new[] { '_' });
                string strNum = strArray[0];

                int num = -1;
                try
                {
                    num = int.Parse(strNum);
                }
                catch (System.FormatException)
                {
                    print("{0}: Bad Format" + strNum);
                }

                if (num >= 0 && num < maxCount)
                {
                    ballBoughtStatusArray[num] = 1;

                    // The ball grid uses the glovesBought key prefix, matching InitialBallStore
                    // and OnUnlockYesButtonClick.
                    string itemTypeName = "Store:glovesBought_" + strArray[0];
                    PlayerPrefs.SetInt(itemTypeName, 1);
                }
            }
        }

        if (isUnlockItemSuccess)
        {
            MasterAudio.PlaySound("GetCoins");
        }
    }

    /// <summary>
    /// Loads the soccer grid's bought flags and applies them to the items. The grid needs at least
    /// one child, since index 0 is read unconditionally. It also hooks the grid's onFinished
    /// callback, so centering on an item updates the saved selection.
    /// </summary>
    private void InitialSoccerStore()
    {
        _soccerGrid = soccerGrid;
        _soccerGrid.onFinished = OnSoccerItemCenterFinish;
        int length = _soccerGrid.gameObject.transform.childCount;
        // Sized to the current child count; flags are stored under name-based keys, so they follow
        // the item rather than its position.
        soccerBoughtStatusArray = new int[length];

        for (int i = 0; i < length; i++)
        {
            string itemName = _soccerGrid.transform.GetChild(i).name;
            string[] strArray = itemName.Split(new[] { '_' });

            string itemTypeName = "Store:soccerBought_" + strArray[0];
            // Missing keys read as 0, and writing the value back creates the key, so every item
            // has a stored flag after this loop.
            soccerBoughtStatusArray[i] = PlayerPrefs.GetInt(itemTypeName, 0);
            PlayerPrefs.SetInt(itemTypeName, soccerBoughtStatusArray[i]);
        }

        // A first-item flag of 0 is treated as a first load. Then every flag, including saved ones
        // for the other items, is replaced by that item's own IsBought value and saved, so the
        // scene's initial state becomes the stored state.
        if (soccerBoughtStatusArray[0] == 0)
        {
            print("this is the first time to loading game");

            if (_soccerGrid.transform.GetChild(0).GetComponent<StoreItemScript>().IsBought)
            {
                soccerBoughtStatusArray[0] = 1;
            }
            else
            {
                soccerBoughtStatusArray[0] = 0;
            }

            // The first item's key uses a fixed 000 suffix, which equals the key built from the
            // name only when child 0's prefix is exactly 000.
            PlayerPrefs.SetInt("Store:soccerBought_000", soccerBoughtStatusArray[0]);

            for (int i = 1; i < length; i++)
            {
                if (_soccerGrid.transform.GetChild(i).GetComponent<StoreItemScript>().IsBought)
                {
                    soccerBoughtStatusArray[i] = 1;
                }
                else
                {
                    soccerBoughtStatusArray[i] = 0;
                }

                string itemName = _soccerGrid.transform.GetChild(i).name;
                string[] strArray = itemName.Split(new[] { '_' });

                string itemTypeName = "Store:soccerBought_" + strArray[0];

                PlayerPrefs.SetInt(itemTypeName, soccerBoughtStatusArray[i]);
            }
        }
        else
        {
            print("this is not the first time to loading game");

            // Reads the same keys the first loop already read and wrote, so the array keeps the
            // values it already had.
            for (int i = 0; i < length; i++)
            {
                string itemName = _soccerGrid.transform.GetChild(i).name;
                string[] strArray = itemName.Split(new[] { '_' });

                string itemTypeName = "Store:soccerBought_" + strArray[0];
                soccerBoughtStatusArray[i] = PlayerPrefs.GetInt(itemTypeName);
            }
        }

        // Pushes the stored state to the items: only flags of 1 get BoughtThisItem, and items with
        // 0 are left untouched.
        for (int i = 0; i < length; i++)
        {
            if (soccerBoughtStatusArray[i] == 1)
            {
                GameObject childItem = _soccerGrid.gameObject.transform.GetChild(i).gameObject;
                childItem.SendMessage("BoughtThisItem");
            }
        }
    }

    /// <summary>
    /// Same load sequence as InitialSoccerStore for the player grid and Store:playerBought_ keys,
    /// including the fixed 000 key for the first child.
    /// </summary>
    private void InitialPlayerStore()
    {
        _playerGrid = playerGrid;
        _playerGrid.onFinished = OnPlayerItemCenterFinish;
        int length = _playerGrid.gameObject.transform.childCount;
        playerBoughtStatusArray = new int[length];

        for (int i = 0; i < length; i++)
        {
            string itemName = _playerGrid.transform.GetChild(i).name;
            string[] strArray = itemName.Split(new[] { '_' });

            string itemTypeName = "Store:playerBought_" + strArray[0];
            playerBoughtStatusArray[i] = PlayerPrefs.GetInt(itemTypeName, 0);
            PlayerPrefs.SetInt(itemTypeName, playerBoughtStatusArray[i]);
        }

        if (playerBoughtStatusArray[0] == 0)
        {
            print("this is the first time to loading game");

            if (_playerGrid.transform.GetChild(0).GetComponent<StoreItemScript>().IsBought)
            {
                playerBoughtStatusArray[0] = 1;
            }
            else
            {
                playerBoughtStatusArray[0] = 0;
            }

            PlayerPrefs.SetInt("Store:playerBought_000", playerBoughtStatusArray[0]);

            for (int i = 1; i < length; i++)
            {
                if (_playerGrid.transform.GetChild(i).GetComponent<StoreItemScript>().IsBought)
                {
                    playerBoughtStatusArray[i] = 1;
                }
                else
                {
                    playerBoughtStatusArray[i] = 0;
                }

                string itemName = _playerGrid.transform.GetChild(i).name;
                string[] strArray = itemName.Split(new[] { '_' });

                string itemTypeName = "Store:playerBought_" + strArray[0];

                PlayerPrefs.SetInt(itemTypeName, playerBoughtStatusArray[i]);
            }
        }
        else
        {
            print("this is not the first time to loading game");

            for (int i = 0; i < length; i++)
            {
                string itemName = _playerGrid.transform.GetChild(i).name;
                string[] strArray = itemName.Split(new[] { '_' });

                string itemTypeName = "Store:playerBought_" + strArray[0];
                playerBoughtStatusArray[i] = PlayerPrefs.GetInt(itemTypeName);
            }
        }

        for (int i = 0; i < length; i++)
        {
            if (playerBoughtStatusArray[i] == 1)
            {
                GameObject childItem = _playerGrid.gameObject.transform.GetChild(i).gameObject;
                childItem.SendMessage("BoughtThisItem");
            }
        }
    }

    /// <summary>
    /// Same load sequence for the ball grid, but with Store:glovesBought_ keys, which
    /// UnlockAllItems and OnUnlockYesButtonClick also use for this grid.
    /// </summary>
    private void InitialBallStore()
    {
        _ballGrid = ballGrid;
        _ballGrid.onFinished = OnBallItemCenterFinish;
        int length = _ballGrid.gameObject.transform.childCount;
        ballBoughtStatusArray = new int[length];

        for (int i = 0; i < length; i++)
        {
            string itemName = _ballGrid.transform.GetChild(i).name;
            string[] strArray = itemName.Split(new[] { '_' });

            string itemTypeName = "Store:glovesBought_" + strArray[0];
            ballBoughtStatusArray[i] = PlayerPrefs.GetInt(itemTypeName, 0);
            PlayerPrefs.SetInt(itemTypeName, ballBoughtStatusArray[i]);
        }

        if (ballBoughtStatusArray[0] == 0)
        {
            print("this is the first time to loading game");

            if (_ballGrid.transform.GetChild(0).GetComponent<StoreItemScript>().IsBought)
            {
                ballBoughtStatusArray[0] = 1;
            }
            else
            {
                ballBoughtStatusArray[0] = 0;
            }

            PlayerPrefs.SetInt("Store:glovesBought_000", ballBoughtStatusArray[0]);

            for (int i = 1; i < length; i++)
            {
                if (_ballGrid.transform.GetChild(i).GetComponent<StoreItemScript>().IsBought)
                {
                    ballBoughtStatusArray[i] = 1;
                }
                else
                {
                    ballBoughtStatusArray[i] = 0;
                }

                string itemName = _ballGrid.transform.GetChild(i).name;
                string[] strArray = itemName.Split(new[] { '_' });

                string itemTypeName = "Store:glovesBought_" + strArray[0];

                PlayerPrefs.SetInt(itemTypeName, ballBoughtStatusArray[i]);
            }
        }
        else
        {
            print("this is not the first time to loading game");

            for (int i = 0; i < length; i++)
            {
                string itemName = _ballGrid.transform.GetChild(i).name;
                string[] strArray = itemName.Split(new[] { '_' });

                string itemTypeName = "Store:glovesBought_" + strArray[0];
                ballBoughtStatusArray[i] = PlayerPrefs.GetInt(itemTypeName);
            }
        }

        for (int i = 0; i < length; i++)
        {
            if (ballBoughtStatusArray[i] == 1)
            {
                GameObject childItem = _ballGrid.gameObject.transform.GetChild(i).gameObject;
                childItem.SendMessage("BoughtThisItem");
            }
        }
    }

    /// <summary>
    /// Same load sequence for the stadium grid with Store:stadiumBought_ keys.
    /// </summary>
    private void InitialStadiumStore()
    {
        _stadiumGrid = stadiumGrid;
        _stadiumGrid.onFinished = OnStadiumItemCenterFinish;
        int length = _stadiumGrid.gameObject.transform.childCount;
        stadiumBoughtStatusArray = new int[length];

        for (int i = 0; i < length; i++)
        {
            string itemName = _stadiumGrid.transform.GetChild(i).name;
            string[] strArray = itemName.Split(new[] { '_' });

            string itemTypeName = "Store:stadiumBought_" + strArray[0];
            stadiumBoughtStatusArray[i] = PlayerPrefs.GetInt(itemTypeName, 0);
            PlayerPrefs.SetInt(itemTypeName, stadiumBoughtStatusArray[i]);
        }

        if (stadiumBoughtStatusArray[0] == 0)
        {
            print("this is the first time to loading game");

            if (_stadiumGrid.transform.GetChild(0).GetComponent<StoreItemScript>().IsBought)
            {
                stadiumBoughtStatusArray[0] = 1;
            }
            else
            {
                stadiumBoughtStatusArray[0] = 0;
            }

            PlayerPrefs.SetInt("Store:stadiumBought_000", stadiumBoughtStatusArray[0]);

            for (int i = 1; i < length; i++)
            {
                if (_stadiumGrid.transform.GetChild(i).GetComponent<StoreItemScript>().IsBought)
                {
                    stadiumBoughtStatusArray[i] = 1;
                }
                else
                {
                    stadiumBoughtStatusArray[i] = 0;
                }

                string itemName = _stadiumGrid.transform.GetChild(i).name;
                string[] strArray = itemName.Split(new[] { '_' });

                string itemTypeName = "Store:stadiumBought_" + strArray[0];

                PlayerPrefs.SetInt(itemTypeName, stadiumBoughtStatusArray[i]);
            }
        }
        else
        {
            print("this is not the first time to loading game");

            for (int i = 0; i < length; i++)
            {
                string itemName = _stadiumGrid.transform.GetChild(i).name;
                string[] strArray = itemName.Split(new[] { '_' });

                string itemTypeName = "Store:stadiumBought_" + strArray[0];
                stadiumBoughtStatusArray[i] = PlayerPrefs.GetInt(itemTypeName);
            }
        }

        for (int i = 0; i < length; i++)
        {
            if (stadiumBoughtStatusArray[i] == 1)
            {
                GameObject childItem = _stadiumGrid.gameObject.transform.GetChild(i).gameObject;
                childItem.SendMessage("BoughtThisItem");
            }
        }
    }

    /// <summary>
    /// GameObject.Find searches the active scene objects by name and returns null when none
    /// matches, so item names must be unique and the item active. The found object is kept for
    /// OnUnlockYesButtonClick.
    /// </summary>
    public void OnLockButtonClick(string itemName)
    {
        _currentToBuyItem = GameObject.Find(itemName);
        unlockPanel.SetActive(true);
    }

    #region UI Event

    public void OnUnlockYesButtonClick()
    {
        int coinsNum = _currentToBuyItem.GetComponent<StoreItemScript>().CoinsNum;
        // A price equal to the balance counts as enough; see CheckIfEnoughCoins.
        bool ifCanBuyItem = CheckIfEnoughCoins(coinsNum);
        if (!ifCanBuyItem)
        {
            // Not enough coins: the confirm panel is swapped for the buy-coins panel, and nothing
            // is marked or spent.
            unlockPanel.SetActive(false);
            buyCoinsPanel.SetActive(true);
            return;
        }


        // The item is shown as bought and coins are deducted before the name is checked, so an
        // item whose id or type is not recognized below still costs coins but gets no saved flag.
        _currentToBuyItem.SendMessage("BoughtThisItem");
        MasterAudio.PlaySound("GetCoins");
        DataManager.ReduceTotalCoin(coinsNum);

        // Names take the form id_type, so 002_Stadium gives id 2 and type Stadium; the name must
        // contain an underscore, since strArray[1] is read unconditionally.
        string[] strArray = (_currentToBuyItem.name).Split(new[] { '_' });
        string strNum = strArray[0];
        string itemType = strArray[1];

        int num = -1;
        try
        {
            num = int.Parse(strNum);
        }
        catch (System.FormatException)
        {
            print("{0}: Bad Format" + strNum);
        }

        // Each type is accepted capitalized or lowercase, and the id must fall inside that
        // category's status array.
        switch (itemType)
        {
            case "Soccer":
            case "soccer":
                if (num >= 0 && num < soccerBoughtStatusArray.Length)
                {
                    soccerBoughtStatusArray[num] = 1;
                    string itemTypeName = "Store:soccerBought_" + strArray[0];
                    PlayerPrefs.SetInt(itemTypeName, soccerBoughtStatusArray[num]);

                    // The handler records whichever item the grid is currently centered on, not
                    // necessarily _currentToBuyItem, and saves its number only if that item is
                    // bought.
                    OnSoccerItemCenterFinish();
                }
                break;
            case "Stadium":
            case "stadium":
                if (num >= 0 && num < stadiumBoughtStatusArray.Length)
                {
                    stadiumBoughtStatusArray[num] = 1;
                    string itemTypeName = "Store:stadiumBought_" + strArray[0];
                    PlayerPrefs.SetInt(itemTypeName, stadiumBoughtStatusArray[num]);

                    OnStadiumItemCenterFinish();
                }
                break;
            case "Player":
            case "player":
                if (num >= 0 && num < playerBoughtStatusArray.Length)
                {
                    playerBoughtStatusArray[num] = 1;
                    string itemTypeName = "Store:playerBought_" + strArray[0];
                    PlayerPrefs.SetInt(itemTypeName, playerBoughtStatusArray[num]);

                    OnPlayerItemCenterFinish();
                }
                break;
            case "Gloves":
            case "gloves":
                if (num >= 0 && num < ballBoughtStatusArray.Length)
                {
                    ballBoughtStatusArray[num] = 1;
                    string itemTypeName = "Store:glovesBought_" + strArray[0];
                    PlayerPrefs.SetInt(itemTypeName, ballBoughtStatusArray[num]);

                    // Gloves is the type name used for the ball grid.
                    OnBallItemCenterFinish();
                }
                break;
            default:
                break;
        }

        unlockPanel.SetActive(false);
    }

    public void OnUnlockNoButtonClick()
    {
        unlockPanel.SetActive(false);
    }

    /// <summary>
    /// Switches to the more-coins menu; the buy-coins panel is not hidden here.
    /// </summary>
    public void OnBuyCoinsYesButtonClick()
    {
        MenuStateManager.EnterMenuState(MenuState.MoreCoinsMenu);
    }

    public void OnBuyCoinsNoButtonClick()
    {
        buyCoinsPanel.SetActive(false);
    }

    public void OnMainMenuButtonClick()
    {
    }

    public void OnUnlockAllButtonClick()
    {

    }

    /// <summary>
    /// The store can be left only when the centered item in each of the four grids is bought;
    /// otherwise the warning panel opens. Every grid must have a centered object when this runs.
    /// </summary>
    public void OnNextButtonClick()
    {
        bool ifAllItemsBought = true;

        if (!_soccerGrid.centeredObject.GetComponent<StoreItemScript>().isBought)
        {
            ifAllItemsBought = false;
        }
        if (!_stadiumGrid.centeredObject.GetComponent<StoreItemScript>().isBought)
        {
            ifAllItemsBought = false;
        }
        if (!_playerGrid.centeredObject.GetComponent<StoreItemScript>().isBought)
        {
            ifAllItemsBought = false;
        }
        if (!_ballGrid.centeredObject.GetComponent<StoreItemScript>().isBought)
        {
            ifAllItemsBought = false;
        }

        // The three listed game modes take the same route: close the menus and build a new
        // stadium. Any other mode skips that route but still shows the label.
        if (ifAllItemsBought)
        {
            switch (Settings.CurrentGameMode)
            {
                case GameMode.Arcade:
                    MenuStateManager.EnterMenuState(MenuState.None);
                    StadiumManager.GenerateNewStadium();
                    break;
                case GameMode.WorldCup:
                    MenuStateManager.EnterMenuState(MenuState.None);
                    StadiumManager.GenerateNewStadium();
                    break;
                case GameMode.TimeLimited:
                    MenuStateManager.EnterMenuState(MenuState.None);
                    StadiumManager.GenerateNewStadium();
                    break;
                default:
                    break;
            }
            Control_ACH_Label.Show();
        }
        else
        {
            warningPanel.SetActive(true);
        }
    }

    public void OnWarningOkButtonClick()
    {
        warningPanel.SetActive(false);
    }

    #endregion

    #region Grid Item Center Finish Event
    /// <summary>
    /// Called by the soccer grid when it finishes centering, and directly after a soccer purchase.
    /// Only a bought item changes the selection, so scrolling onto a locked item leaves slot 0 as
    /// it was. It reads the public soccerGrid, the same grid Awake copied into _soccerGrid.
    /// </summary>
    private void OnSoccerItemCenterFinish()
    {
        bool isBought = soccerGrid.centeredObject.GetComponent<StoreItemScript>().IsBought;
        if (isBought)
        {
            string[] strArray = (soccerGrid.centeredObject.name).Split(new[] { '_' });
            string strNum = strArray[0];

            // A non-numeric prefix stores -1, which RefreshCenterItems then skips.
            int num = -1;
            try
            {
                num = int.Parse(strNum);
            }
            catch (System.FormatException)
            {
                print("{0}: Bad Format" + strNum);
            }

            // Reloads the saved array so slots written by the other handlers are kept, then
            // replaces only slot 0; a saved {1, 0, 3, 2} with 005_Soccer centered becomes {5, 0,
            // 3, 2}. The loaded array needs at least four entries.
            selectedItemArray = PlayerPrefsX.GetIntArray("Store:selectedItemArray");
            selectedItemArray[0] = num;
            PlayerPrefsX.SetIntArray("Store:selectedItemArray", selectedItemArray);
        }
    }

    /// <summary>
    /// Same as the soccer handler, writing slot 1 from the player grid.
    /// </summary>
    private void OnPlayerItemCenterFinish()
    {
        bool isBought = playerGrid.centeredObject.GetComponent<StoreItemScript>().IsBought;
        if (isBought)
        {
            string[] strArray = (playerGrid.centeredObject.name).Split(new[] { '_' });
            string strNum = strArray[0];

            int num = -1;
            try
            {
                num = int.Parse(strNum);
            }
            catch (System.FormatException)
            {
                print("{0}: Bad Format" + strNum);
            }

            selectedItemArray = PlayerPrefsX.GetIntArray("Store:selectedItemArray");
            selectedItemArray[1] = num;
            PlayerPrefsX.SetIntArray("Store:selectedItemArray", selectedItemArray);
        }
    }

    /// <summary>
    /// Same as the soccer handler, writing slot 2 from the ball grid.
    /// </summary>
    private void OnBallItemCenterFinish()
    {
        bool isBought = ballGrid.centeredObject.GetComponent<StoreItemScript>().IsBought;
        if (isBought)
        {
            string[] strArray = (ballGrid.centeredObject.name).Split(new[] { '_' });
            string strNum = strArray[0];

            int num = -1;
            try
            {
                num = int.Parse(strNum);
            }
            catch (System.FormatException)
            {
                print("{0}: Bad Format" + strNum);
            }

            selectedItemArray = PlayerPrefsX.GetIntArray("Store:selectedItemArray");
            selectedItemArray[2] = num;
            PlayerPrefsX.SetIntArray("Store:selectedItemArray", selectedItemArray);
        }
    }

    /// <summary>
    /// Same as the soccer handler, writing slot 3 from the stadium grid.
    /// </summary>
    private void OnStadiumItemCenterFinish()
    {
        bool isBought = stadiumGrid.centeredObject.GetComponent<StoreItemScript>().IsBought;
        if (isBought)
        {
            string[] strArray = (stadiumGrid.centeredObject.name).Split(new[] { '_' });
            string strNum = strArray[0];

            int num = -1;
            try
            {
                num = int.Parse(strNum);
            }
            catch (System.FormatException)
            {
                print("{0}: Bad Format" + strNum);
            }

            selectedItemArray = PlayerPrefsX.GetIntArray("Store:selectedItemArray");
            selectedItemArray[3] = num;
            PlayerPrefsX.SetIntArray("Store:selectedItemArray", selectedItemArray);
        }
    }
    #endregion

    #region Help Functions
    /// <summary>
    /// Returns true when the price does not exceed DataManager.TotalCoins, so a 500-coin item is
    /// affordable with exactly 500 coins but not with 499.
    /// </summary>
    private bool CheckIfEnoughCoins(int needCoins)
    {
        if (needCoins > DataManager.TotalCoins)
        {
            return false;
        }

        return true;
    }
    #endregion
}
