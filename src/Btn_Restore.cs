/*
 * Restores past purchases through Unibiller on click, and while enabled listens for the result; on
 * success it calls StoreManager.UnlockAllItems and AD.RemoveAD.
 */
using UnityEngine;

public class Btn_Restore : MonoBehaviour
{
    void OnClick()
    {
        Unibiller.restoreTransactions();

    }

    void OnEnable()
    {
        Unibiller.onTransactionsRestored += HandleonTransactionsRestored;
    }

    void OnDisable()
    {
        Unibiller.onTransactionsRestored -= HandleonTransactionsRestored;
    }

    void HandleonTransactionsRestored(bool obj)
    {
        if (obj)
        {
            FindObjectOfType<StoreManager>().UnlockAllItems();
            AD.RemoveAD();
        }
    }
}
