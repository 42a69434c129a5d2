/*
 * Wraps the Android billing manager in static state: init registers the seven product keys and
 * four event handlers once, then asks the store to load until setup succeeds. Loading finishes in
 * two steps, billing setup then product details, and isInited becomes true only when both succeed.
 * A successful purchase is consumed at once, and only a successful consume grants the goods
 * through InAppController.InApp_Bought before consuming the next listed purchase.
 */
using UnityEngine;
using UnionAssets.FLE;

public class InAppAndroid : MonoBehaviour 
{
    public const string ANDROID_TEST_PURCHASED = "android.test.purchased";
    public const string ANDROID_TEST_CANCELED = "android.test.canceled";
    public const string ANDROID_TEST_REFUNDED = "android.test.refunded";
    public const string ANDROID_TEST_ITEM_UNAVALIABLE = "android.test.item_unavailable";
    
    public const string base64EncodedPublicKey = "YOUR_BASE64_ENCODED_PUBLIC_KEY";

    /// <summary>
    /// Set only by OnRetriveProductsFinised; init keeps calling loadStore while it stays false.
    /// </summary>
    private static bool _isInited = false;

    private static bool productsAdded = false;

    /// <summary>
    /// Records the setup result so the later product-details step can require both to succeed.
    /// </summary>
    private static bool billingConnected = false;

	// Use this for initialization
	public static void init() 
    {
        // Guards against adding products and listeners twice when init is called repeatedly, as
        // InAppController.isInited does on each check.
        if (!productsAdded)
        {
            productsAdded = true;

            AndroidInAppPurchaseManager.instance.addProduct(InAppValues.InApp_1_Key);
            AndroidInAppPurchaseManager.instance.addProduct(InAppValues.InApp_2_Key);
            AndroidInAppPurchaseManager.instance.addProduct(InAppValues.InApp_3_Key);
            AndroidInAppPurchaseManager.instance.addProduct(InAppValues.InApp_4_Key);
            AndroidInAppPurchaseManager.instance.addProduct(InAppValues.InApp_5_Key);
            AndroidInAppPurchaseManager.instance.addProduct(InAppValues.InApp_6_Key);
            AndroidInAppPurchaseManager.instance.addProduct(InAppValues.InApp_7_Key);


            AndroidInAppPurchaseManager.instance.addEventListener("on_product_purchased", OnProductPurchased);
            AndroidInAppPurchaseManager.instance.addEventListener("on_product_consumed", OnProductConsumed);
            AndroidInAppPurchaseManager.instance.addEventListener("on_billing_setup_finished", OnBillingConnected);
            AndroidInAppPurchaseManager.instance.addEventListener("on_retrieve_produc_finished", OnRetriveProductsFinised);
        }

        if (!_isInited)
        {
            AndroidInAppPurchaseManager.instance.loadStore(base64EncodedPublicKey);
        }
	}

    public static void purchase(string SKU)
    {
        AndroidInAppPurchaseManager.instance.purchase(SKU);
    }

    public static void consume(string SKU)
    {
        AndroidInAppPurchaseManager.instance.consume(SKU);
    }

    public static bool isInited
    {
        get
        {
            return _isInited;
        }
    }

    //--------------------------------------
    // PRIVATE METHODS
    //--------------------------------------

    private static void OnProcessingPurchasedProduct(GooglePurchaseTemplate purchase)
    {
        // Goods are not granted here; they follow from the consumed event, so a purchase whose
        // consume does not succeed grants nothing yet.
        consume(purchase.SKU);
    }

    private static void OnProcessingConsumeProduct(GooglePurchaseTemplate purchase)
    {
        InAppController.InApp_Bought(purchase.SKU);

        // Handles other purchases still held in the inventory one at a time, each consume raising
        // another consumed event that comes back here.
        consumeInventory();
    }

    //--------------------------------------
    //  EVENTS
    //--------------------------------------

    private static void OnProductPurchased(CEvent e)
    {
        BillingResult result = e.data as BillingResult;
        // A failed result only shows the no-charge message; nothing is granted or consumed.
        if (result.isSuccess)
        {
            OnProcessingPurchasedProduct(result.purchase);
        }
        else
        {
            InfoFeedback.Instance.showFeedback(Localization.Get("no money was taken from your account"), 0, 0);
        }
    }

    private static void OnProductConsumed(CEvent e)
    {
        BillingResult result = e.data as BillingResult;
        if (result.isSuccess)
        {
            OnProcessingConsumeProduct(result.purchase);
        }
    }

    private static void OnBillingConnected(CEvent e) 
    {
        BillingResult result = e.data as BillingResult;
        if (result.isSuccess) 
        {
            // Product details are requested only after setup succeeds; their result arrives in
            // OnRetriveProductsFinised.
            AndroidInAppPurchaseManager.instance.retrieveProducDetails();
            billingConnected = true;
        }
        else 
        {
            billingConnected = false;
        }
    }

    private static void OnRetriveProductsFinised(CEvent e)
    {
        BillingResult result = e.data as BillingResult;
        if (result.isSuccess && billingConnected)
        {
            _isInited = true;
        }
        else 
        {
            _isInited = false;
        }
    }

    public static void consumeInventory()
    {
        // Takes the first listed purchase only; further ones are handled as each consume
        // completes.
        if (AndroidInAppPurchaseManager.instance.inventory.purchases.Count > 0)
        {
            consume(AndroidInAppPurchaseManager.instance.inventory.purchases[0].SKU);
        }
    }
}
