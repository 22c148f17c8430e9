// Stand-in for the Android native plug-in's in-app billing, not the plug-in itself: a plain stand-in
// written from the game's calls. The store answers at once. A purchase answers unpaid unless a
// test's own call (Pay) has made the product owned; nothing in the program calls Pay.
using System;
using System.Collections.Generic;
using UnityEngine;

public class CEvent
{
	public object data;

	public CEvent(object data)
	{
		this.data = data;
	}
}

public class GooglePurchaseTemplate
{
	public string SKU;
}

public class BillingResult
{
	public bool isSuccess;
	public GooglePurchaseTemplate purchase;
}

/// <summary>The products that the player owns (has paid for and not yet consumed).</summary>
public class AndroidInventory
{
	internal readonly HashSet<string> owned = new HashSet<string>();

	public bool IsProductPurchased(string SKU)
	{
		return owned.Contains(SKU);
	}
}

public class AndroidInAppPurchaseManager
{
	private static AndroidInAppPurchaseManager _instance;

	private readonly List<string> products = new List<string>();
	private readonly Dictionary<string, List<Action<CEvent>>> listeners = new Dictionary<string, List<Action<CEvent>>>();

	public AndroidInventory inventory = new AndroidInventory();

	public static AndroidInAppPurchaseManager instance
	{
		get
		{
			if (_instance == null)
			{
				_instance = new AndroidInAppPurchaseManager();
			}
			return _instance;
		}
	}

	public void addProduct(string SKU)
	{
		if (!products.Contains(SKU))
		{
			products.Add(SKU);
		}
	}

	public void addEventListener(string eventName, Action<CEvent> handler)
	{
		List<Action<CEvent>> list;
		if (!listeners.TryGetValue(eventName, out list))
		{
			list = new List<Action<CEvent>>();
			listeners[eventName] = list;
		}
		list.Add(handler);
	}

	public void removeEventListener(string eventName, Action<CEvent> handler)
	{
		List<Action<CEvent>> list;
		if (listeners.TryGetValue(eventName, out list))
		{
			list.Remove(handler);
		}
	}

	public void loadStore(string base64Key)
	{
		Debug.Log("[store] billing setup: connected");
		Answer("on_billing_setup_finished", true, null);
	}

	public void retrieveProducDetails()
	{
		Debug.Log("[store] product details: " + string.Join(", ", products));
		Answer("on_retrieve_produc_finished", true, null);
	}

	public void purchase(string SKU)
	{
		bool paid = inventory.IsProductPurchased(SKU);
		Debug.Log("[store] purchase " + SKU + ": " + (paid ? "paid" : "unpaid"));
		Answer("on_product_purchased", paid, paid ? SKU : null);
	}

	public void consume(string SKU)
	{
		bool owned = inventory.owned.Remove(SKU);
		Debug.Log("[store] consume " + SKU + ": " + (owned ? "consumed" : "not owned"));
		Answer("on_product_consumed", owned, owned ? SKU : null);
	}

	/// <summary>The player has paid for SKU: the store owns it. Only a test calls this.</summary>
	public void Pay(string SKU)
	{
		inventory.owned.Add(SKU);
	}

	private void Answer(string eventName, bool isSuccess, string SKU)
	{
		BillingResult result = new BillingResult();
		result.isSuccess = isSuccess;
		if (SKU != null)
		{
			result.purchase = new GooglePurchaseTemplate();
			result.purchase.SKU = SKU;
		}
		List<Action<CEvent>> list;
		if (!listeners.TryGetValue(eventName, out list))
		{
			return;
		}
		// A copy, so that a listener may remove itself while it is called.
		foreach (Action<CEvent> handler in list.ToArray())
		{
			handler(new CEvent(result));
		}
	}
}
