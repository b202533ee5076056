// Unibill stand-in (billing service): nothing is ever paid here. A purchase fails and a restore
// restores nothing, unless a test's own call (MarkPaidForTest) has marked the product paid.
using System;
using System.Collections.Generic;
using System.Linq;

public enum UnibillState { SUCCESS, SUCCESS_WITH_ERRORS, CRITICAL_ERROR }

public class PurchasableItem
{
	public string Id;
	public string name;
}

public static class Unibiller
{
	public static event Action<UnibillState> onBillerReady;
	public static event Action<bool> onTransactionsRestored;
	public static event Action<PurchasableItem> onPurchaseCancelled;
	public static event Action<PurchasableItem> onPurchaseFailed;
	public static event Action<PurchasableItem> onPurchaseComplete;

	static readonly HashSet<string> paid = new HashSet<string>();
	static readonly Dictionary<string, int> purchases = new Dictionary<string, int>();

	/// <summary>For tests only: the store will take this product's next purchase as paid.</summary>
	public static void MarkPaidForTest(string productId) { paid.Add(productId); }

	public static void Initialise()
	{
		Console.WriteLine("Billing: ready");
		if (onBillerReady != null) onBillerReady(UnibillState.SUCCESS);
	}

	public static void initiatePurchase(string productId)
	{
		PurchasableItem item = new PurchasableItem { Id = productId, name = productId };
		if (!paid.Remove(productId))
		{
			Console.WriteLine("Billing: " + productId + " not paid");
			if (onPurchaseFailed != null) onPurchaseFailed(item);
			return;
		}
		purchases[productId] = GetPurchaseCount(item) + 1;
		Console.WriteLine("Billing: " + productId + " paid");
		if (onPurchaseComplete != null) onPurchaseComplete(item);
	}

	public static int GetPurchaseCount(PurchasableItem item)
	{
		return purchases.TryGetValue(item.Id, out int n) ? n : 0;
	}

	/// <summary>Succeeds only when something was bought before.</summary>
	public static void restoreTransactions()
	{
		bool any = purchases.Values.Any(n => n > 0);
		Console.WriteLine("Billing: restore " + (any ? "done" : "found nothing"));
		if (onTransactionsRestored != null) onTransactionsRestored(any);
	}
}
