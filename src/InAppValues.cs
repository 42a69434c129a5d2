/*
 * Holds the catalog for seven in-app products: store key, display name, price, gems and gold for
 * each. Lookups work either by InAppType, used by shop tiles, or by the store key string, used
 * when a purchase completes. Every lookup falls back the same way: an unknown value logs one error
 * and returns an empty string or zero.
 */
using UnityEngine;

public static class InAppValues
{
    /// <summary>
    /// Enum order matches the numbered constants; a value cast from an int outside 0 to 6 reaches
    /// the default branches.
    /// </summary>
    public enum InAppType
    {
        InApp_1,
        InApp_2,
        InApp_3,
        InApp_4,
        InApp_5,
        InApp_6,
        InApp_7
    }

    #region INAPP KEYS

    /// <summary>
    /// The key is the product id sent to the store, and a purchase result is matched back to it by
    /// the string lookups below; getCost turns the float price into tile text in InAppData.
    /// </summary>
    public const string InApp_1_Key = "mixed_pack_2";
    public const string InApp_1_Name = "starter pack";
    public const float InApp_1_Cost = 1.99f;
    /// <summary>
    /// Gems and gold are the amounts InApp_Bought adds per purchase; a zero hides that currency on
    /// the shop tile.
    /// </summary>
    public const int InApp_1_Gems = 15;
    public const int InApp_1_Gold = 3000;

    /// <summary>
    /// Gem-only pack: gold is 0, so InAppData hides its gold container.
    /// </summary>
    public const string InApp_2_Key = "gem_pack_5";
    public const string InApp_2_Name = "Small box of gems";
    public const float InApp_2_Cost = 4.99f;
    public const int InApp_2_Gems = 75;
    public const int InApp_2_Gold = 0;

    /// <summary>
    /// Gold-only pack: gems is 0, so the gem container is hidden instead.
    /// </summary>
    public const string InApp_3_Key = "gold_pack_10";
    public const string InApp_3_Name = "Bowl of gold";
    public const float InApp_3_Cost = 9.99f;
    public const int InApp_3_Gems = 0;
    public const int InApp_3_Gold = 30000;

    public const string InApp_4_Key = "gem_pack_10";
    public const string InApp_4_Name = "Bowl of gems";
    public const float InApp_4_Cost = 9.99f;
    public const int InApp_4_Gems = 165;
    public const int InApp_4_Gold = 0;

    public const string InApp_5_Key = "gem_pack_20";
    public const string InApp_5_Name = "Box of gems";
    public const float InApp_5_Cost = 19.99f;
    public const int InApp_5_Gems = 370;
    public const int InApp_5_Gold = 0;

    /// <summary>
    /// Mixed pack with both currencies nonzero, so its tile shows both counts.
    /// </summary>
    public const string InApp_6_Key = "mixed_pack_50";
    public const string InApp_6_Name = "catefeller";
    public const float InApp_6_Cost = 49.99f;
    public const int InApp_6_Gems = 1000;
    public const int InApp_6_Gold = 20000;

    public const string InApp_7_Key = "mixed_pack_100";
    public const string InApp_7_Name = "cat of wall street";
    public const float InApp_7_Cost = 99.99f;
    public const int InApp_7_Gems = 2200;
    public const int InApp_7_Gold = 60000;

    #endregion

    /// <summary>
    /// Maps an enum value to its store key; InAppAndroid registers the same keys through the
    /// constants directly.
    /// </summary>
    public static string getKey(InAppType type) 
    {
        // Each case returns directly, so no break statements are needed.
        switch (type)
        {
            case InAppType.InApp_1:
                return InApp_1_Key;
            case InAppType.InApp_2:
                return InApp_2_Key;
            case InAppType.InApp_3:
                return InApp_3_Key;
            case InAppType.InApp_4:
                return InApp_4_Key;
            case InAppType.InApp_5:
                return InApp_5_Key;
            case InAppType.InApp_6:
                return InApp_6_Key;
            case InAppType.InApp_7:
                return InApp_7_Key;
            // Enum defaults are only reachable through casts of undeclared values.
            default:
                {
                    LogError();
                    return string.Empty;
                }
        }
    }

    /// <summary>
    /// Display name by enum, shown as the tile title by InAppData.
    /// </summary>
    public static string getName(InAppType type) 
    {
        switch (type)
        {
            case InAppType.InApp_1:
                return InApp_1_Name;
            case InAppType.InApp_2:
                return InApp_2_Name;
            case InAppType.InApp_3:
                return InApp_3_Name;
            case InAppType.InApp_4:
                return InApp_4_Name;
            case InAppType.InApp_5:
                return InApp_5_Name;
            case InAppType.InApp_6:
                return InApp_6_Name;
            case InAppType.InApp_7:
                return InApp_7_Name;
            // Returns an empty title rather than throwing.
            default:
                {
                    LogError();
                    return string.Empty;
                }
        }
    }

    /// <summary>
    /// Switching on a string works because the keys are constants; matching is exact and
    /// case-sensitive, so "Gem_Pack_5" falls to the default.
    /// </summary>
    public static string getName(string product_id)
    {
        switch (product_id)
        {
            case InApp_1_Key:
                return InApp_1_Name;
            case InApp_2_Key:
                return InApp_2_Name;
            case InApp_3_Key:
                return InApp_3_Name;
            case InApp_4_Key:
                return InApp_4_Name;
            case InApp_5_Key:
                return InApp_5_Name;
            case InApp_6_Key:
                return InApp_6_Name;
            case InApp_7_Key:
                return InApp_7_Name;
            default:
                {
                    // Reached for null or any unlisted id; InAppIOS_Failed then appends an empty
                    // name.
                    LogError();
                    return string.Empty;
                }
        }
    }

    /// <summary>
    /// Example: InAppType.InApp_4 returns 9.99f, which InAppData shows as "9.99$".
    /// </summary>
    public static float getCost(InAppType type) 
    {
        switch (type)
        {
            case InAppType.InApp_1:
                return InApp_1_Cost;
            case InAppType.InApp_2:
                return InApp_2_Cost;
            case InAppType.InApp_3:
                return InApp_3_Cost;
            case InAppType.InApp_4:
                return InApp_4_Cost;
            case InAppType.InApp_5:
                return InApp_5_Cost;
            case InAppType.InApp_6:
                return InApp_6_Cost;
            case InAppType.InApp_7:
                return InApp_7_Cost;
            default:
                {
                    LogError();
                    return 0.0f;
                }
        }
    }

    /// <summary>
    /// By enum, for shop tiles; for example InApp_6 gives 1000.
    /// </summary>
    public static int getGems(InAppType type) 
    {
        switch (type)
        {
            case InAppType.InApp_1:
                return InApp_1_Gems;
            case InAppType.InApp_2:
                return InApp_2_Gems;
            case InAppType.InApp_3:
                return InApp_3_Gems;
            case InAppType.InApp_4:
                return InApp_4_Gems;
            case InAppType.InApp_5:
                return InApp_5_Gems;
            case InAppType.InApp_6:
                return InApp_6_Gems;
            case InAppType.InApp_7:
                return InApp_7_Gems;
            default:
                {
                    LogError();
                    return 0;
                }
        }
    }

    /// <summary>
    /// By enum; InApp_3 gives 30000, displayed by InAppData as "30k".
    /// </summary>
    public static int getGold(InAppType type) 
    {
        switch (type)
        {
            case InAppType.InApp_1:
                return InApp_1_Gold;
            case InAppType.InApp_2:
                return InApp_2_Gold;
            case InAppType.InApp_3:
                return InApp_3_Gold;
            case InAppType.InApp_4:
                return InApp_4_Gold;
            case InAppType.InApp_5:
                return InApp_5_Gold;
            case InAppType.InApp_6:
                return InApp_6_Gold;
            case InAppType.InApp_7:
                return InApp_7_Gold;
            default:
                {
                    LogError();
                    return 0;
                }
        }
    }

    /// <summary>
    /// By store key, for granting after purchase; "mixed_pack_2" gives 15.
    /// </summary>
    public static int getGems(string product_id)
    {
        // Unknown ids return 0 gems after logging, so InApp_Bought adds nothing for them.
        switch (product_id)
        {
            case InApp_1_Key:
                return InApp_1_Gems;
            case InApp_2_Key:
                return InApp_2_Gems;
            case InApp_3_Key:
                return InApp_3_Gems;
            case InApp_4_Key:
                return InApp_4_Gems;
            case InApp_5_Key:
                return InApp_5_Gems;
            case InApp_6_Key:
                return InApp_6_Gems;
            case InApp_7_Key:
                return InApp_7_Gems;
            default:
                {
                    LogError();
                    return 0;
                }
        }
    }

    /// <summary>
    /// By store key; "gold_pack_10" gives 30000, and each gem-only pack gives 0.
    /// </summary>
    public static int getGold(string product_id)
    {
        switch (product_id)
        {
            case InApp_1_Key:
                return InApp_1_Gold;
            case InApp_2_Key:
                return InApp_2_Gold;
            case InApp_3_Key:
                return InApp_3_Gold;
            case InApp_4_Key:
                return InApp_4_Gold;
            case InApp_5_Key:
                return InApp_5_Gold;
            case InApp_6_Key:
                return InApp_6_Gold;
            case InApp_7_Key:
                return InApp_7_Gold;
            default:
                {
                    LogError();
                    return 0;
                }
        }
    }

    /// <summary>
    /// Shared by every getter default; the message names InAppType even when a string id failed to
    /// match.
    /// </summary>
    private static void LogError() 
    {
        Debug.LogError("InAppValues, InAppType doesn't exist");
    }
}
