using UnityEngine;

internal static class TimeToUpgradeController {

    private static bool timeToUpgradeAlreadyShown = false;
    private static bool goldCondition;

    private static bool catBought;
    private const int GOLD_REQUIRED = 500;

    private const int CHARACTER_FORCED_INDEX = 1;

    private static bool shouldPopupAppear = false;

    /// <summary>
    /// Always false, since checkConditions always clears the flag.
    /// </summary>
    public static bool shouldAppear() {
        return shouldPopupAppear;
    }

    //also must be called on StuffManager's purchase item function callback
    public static void checkConditions(int currentGold = 0) {
        shouldPopupAppear = false;
    }

}
