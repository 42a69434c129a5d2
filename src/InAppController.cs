/*
 * Drives the shop screen: it starts Android billing, refreshes gem and gold labels from saved
 * prefs every 0.3 seconds, and starts purchases for the seven products. Purchases complete
 * elsewhere; InAppAndroid calls the static InApp_Bought after a consume succeeds, which writes the
 * reward to prefs, stats and analytics. The static helpers also gate internet checks on billing
 * being ready and show purchase failure messages.
 */
using UnityEngine;

public class InAppController : MonoBehaviour
{
    public UILabel Gems;

    public UILabel Gold;

    private void Start()
    {
        initStores();
        // The first repeat is a second away, so the direct call below fills the labels right away.
        InvokeRepeating("refreshResources", 1.0f, 0.3f);
        refreshResources();
    }

    public void initStores()
    {
        InAppAndroid.init();
    }

    private void refreshResources()
    {
        if (Gems != null)
        {
            int gems = PrefsKeysMain.getGems(0);

            // Values above 9999 are shown in whole thousands: 12345 becomes "12 k", while 9999
            // shows as is.
            if (gems > 9999)
            {

                Gems.text = gems/1000 + " k";
            }
            else
            {
                Gems.text = gems.ToString();
            }
        }

        if (Gold != null)
        {
            int gold = PrefsKeysMain.getGold(0);

            if (gold > 9999)
            {
                Gold.text = gold/1000 + " k";
            }
            else
            {
                Gold.text = gold.ToString();
            }
        }
    }

    public void InApp_1()
    {
        print(InAppValues.InApp_1_Key);
        InAppAndroid.purchase(InAppValues.InApp_1_Key);

        loadingBugProtection();
    }

    public void InApp_2()
    {
        print(InAppValues.InApp_2_Key);
        InAppAndroid.purchase(InAppValues.InApp_2_Key);

        loadingBugProtection();
    }

    public void InApp_3()
    {
        print(InAppValues.InApp_3_Key);
        InAppAndroid.purchase(InAppValues.InApp_3_Key);

        loadingBugProtection();
    }

    public void InApp_4()
    {
        print(InAppValues.InApp_4_Key);
        InAppAndroid.purchase(InAppValues.InApp_4_Key);

        loadingBugProtection();
    }

    public void InApp_5()
    {
        print(InAppValues.InApp_5_Key);
        InAppAndroid.purchase(InAppValues.InApp_5_Key);

        loadingBugProtection();
    }

    public void InApp_6()
    {
        print(InAppValues.InApp_6_Key);
        InAppAndroid.purchase(InAppValues.InApp_6_Key);

        loadingBugProtection();
    }

    public void InApp_7()
    {
        print(InAppValues.InApp_7_Key);
        InAppAndroid.purchase(InAppValues.InApp_7_Key);

        loadingBugProtection();
    }

    /// <summary>
    /// Example: "gem_pack_5" adds 75 gems and 0 gold. An unknown id makes each lookup log an error
    /// and return 0, so nothing is added, yet ads are still turned off and the purchase is
    /// reported.
    /// </summary>
    public static void InApp_Bought(string product_id)
    {
        PrefsKeysMain.setAdsEnabled(false);

        PrefsKeysMain.setGold(PrefsKeysMain.getGold() + InAppValues.getGold(product_id));
        GeneralStatsCounter.Instance.addTotalGoldBought(InAppValues.getGold(product_id));

        PrefsKeysMain.setGems(PrefsKeysMain.getGems() + InAppValues.getGems(product_id));
        GeneralStatsCounter.Instance.addTotalGemsBought(InAppValues.getGems(product_id));

        InfoFeedback.Instance.showFeedback(Localization.Get("purchase success"), InAppValues.getGold(product_id), InAppValues.getGems(product_id));

        AnalyticsController.reportInapp(product_id, 1);

        // Also feeds a live gameplay session, if one exists, without writing prefs again, since
        // the prefs were already updated above.
        if (GameplayResources.Instance != null)
        {
            GameplayResources.Instance.addResourcesWithoutPrefs(InAppValues.getGold(product_id), InAppValues.getGems(product_id));
        }
    }

    public static void checkInternetConnectionWithInit(GameObject receiver, string internetConnectionOnMethod, string internetConnectionOffMethod, float loadingTime = 1, string closeFeedbackMethod = "")
    {
        // isInited calls InAppAndroid.init first, so a check while billing is down also retries
        // loading the store.
        if (isInited())
        {
            InfoFeedback.Instance.setReceiverOnFeedbackClose(receiver, closeFeedbackMethod);
            InfoFeedback.Instance.checkInternetConnection(receiver, internetConnectionOnMethod, internetConnectionOffMethod, loadingTime);
        }
        else
        {
            InfoFeedback.Instance.setReceiverOnFeedbackClose(receiver, closeFeedbackMethod);
            InfoFeedback.Instance.showFeedback(Localization.Get("something went wrong"), 0, 0);
        }
    }

	public static void InAppIOS_Failed(string product_id)
	{
        // The product name is appended directly after the localized text.
        InfoFeedback.Instance.showFeedback(Localization.Get("failed to purchase") + InAppValues.getName(product_id), 0, 0);
	}

    private static bool isInited()
    {
        InAppAndroid.init();

        return InAppAndroid.isInited;
    }

    /// <summary>
    /// Shows the loading bar for 7 seconds; each InApp_n calls it right after asking the store to
    /// buy.
    /// </summary>
    private void loadingBugProtection()
    {
        InfoFeedback.Instance.showLoadingBar(7.0f);
    }
}
