// Stand-in for the Android in-app billing plug-in and its event dispatcher: the store connects and lists its
// products, but every purchase is answered unpaid unless a test has called answerPaidForTests(true). Like the
// real service, it answers each call later (on the next frame).
using System;
using System.Collections.Generic;
using UnionAssets.FLE;
using UnityEngine;

namespace UnionAssets.FLE
{
	public class CEvent
	{
		public object data;

		public CEvent(object data)
		{
			this.data = data;
		}
	}

	public class EventDispatcher
	{
		private Dictionary<string, List<Delegate>> listeners = new Dictionary<string, List<Delegate>>();

		public void addEventListener(string eventName, Action handler)
		{
			add(eventName, handler);
		}

		public void addEventListener(string eventName, Action<CEvent> handler)
		{
			add(eventName, handler);
		}

		public void dispatch(string eventName, object data = null)
		{
			List<Delegate> handlers;
			if (!listeners.TryGetValue(eventName, out handlers))
			{
				return;
			}
			foreach (Delegate handler in handlers.ToArray())
			{
				if (handler is Action)
				{
					((Action)handler)();
				}
				else
				{
					((Action<CEvent>)handler)(new CEvent(data));
				}
			}
		}

		private void add(string eventName, Delegate handler)
		{
			if (!listeners.ContainsKey(eventName))
			{
				listeners[eventName] = new List<Delegate>();
			}
			listeners[eventName].Add(handler);
		}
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

	public BillingResult(bool isSuccess, GooglePurchaseTemplate purchase = null)
	{
		this.isSuccess = isSuccess;
		this.purchase = purchase;
	}
}

public class AndroidInventory
{
	public List<GooglePurchaseTemplate> purchases = new List<GooglePurchaseTemplate>();
}

public class AndroidInAppPurchaseManager : EventDispatcher
{
	public const string ON_PRODUCT_PURCHASED = "on_product_purchased";
	public const string ON_PRODUCT_CONSUMED = "on_product_consumed";
	public const string ON_BILLING_SETUP_FINISHED = "on_billing_setup_finished";
	public const string ON_RETRIEVE_PRODUC_FINISHED = "on_retrieve_produc_finished";

	public static readonly AndroidInAppPurchaseManager instance = new AndroidInAppPurchaseManager();

	public AndroidInventory inventory = new AndroidInventory();
	private bool answerPaid;

	/// <summary>
	/// For tests only: makes the store answer purchases paid (true) or unpaid again (false).
	/// </summary>
	public void answerPaidForTests(bool paid)
	{
		answerPaid = paid;
	}

	/// <summary>
	/// An empty body: the SKU is not registered, unlike the plug-in, which adds it to the products
	/// whose details it retrieves.
	/// </summary>
	public void addProduct(string sku)
	{
	}

	/// <summary>
	/// The key is ignored and setup always reports success, unlike the plug-in, which uses the key
	/// to connect to Google Play billing.
	/// </summary>
	public void loadStore(string base64EncodedPublicKey)
	{
		answer(ON_BILLING_SETUP_FINISHED, new BillingResult(true));
	}

	public void retrieveProducDetails()
	{
		answer(ON_RETRIEVE_PRODUC_FINISHED, new BillingResult(true));
	}

	public void purchase(string sku)
	{
		if (!answerPaid)
		{
			answer(ON_PRODUCT_PURCHASED, new BillingResult(false));
			return;
		}
		GooglePurchaseTemplate bought = new GooglePurchaseTemplate { SKU = sku };
		inventory.purchases.Add(bought);
		answer(ON_PRODUCT_PURCHASED, new BillingResult(true, bought));
	}

	public void consume(string sku)
	{
		GooglePurchaseTemplate owned = inventory.purchases.Find(p => p.SKU == sku);
		if (owned == null)
		{
			answer(ON_PRODUCT_CONSUMED, new BillingResult(false));
			return;
		}
		inventory.purchases.Remove(owned);
		answer(ON_PRODUCT_CONSUMED, new BillingResult(true, owned));
	}

	private void answer(string eventName, BillingResult result)
	{
		GameObject call = new GameObject("BillingAnswer");
		UnityEngine.Object.DontDestroyOnLoad(call);
		call.AddComponent<BillingAnswer>().send = () => dispatch(eventName, result);
	}
}

internal class BillingAnswer : MonoBehaviour
{
	public Action send;

	void Update()
	{
		Destroy(gameObject);
		send();
	}
}
