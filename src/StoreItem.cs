using UnityEngine;

/// <summary>
/// An item of StoreItemManager's carousels: the model it shows and whether it is bought.
/// </summary>
public class StoreItem : MonoBehaviour {
	public GameObject displayObj;
	public bool isBought = false;

	public bool IsBought
	{
		get
		{
			return isBought;
		}
	}

	public void SetBoughtState(bool bought)
	{
		isBought = bought;
	}
}
