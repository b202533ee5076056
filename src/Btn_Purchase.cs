using UnityEngine;

/// <summary>
/// A coin pack's button in the More Coins menu: a click starts the purchase of its product, which
/// IAPManager hands on when it completes.
/// </summary>
public class Btn_Purchase : MonoBehaviour
{
    public string productId;

    void OnClick()
    {
        Unibiller.initiatePurchase(productId);
    }
}
