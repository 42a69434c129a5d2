using UnityEngine;

/// <summary>
/// Localization keys; values must match the keys in the localization data.
/// </summary>
public class StringKeys {

    /// <summary>
    /// Language names compared with Localization.language.
    /// </summary>
    public const string ENGLISH = "English";
    public const string FRENCH = "French";
    public const string GERMAN = "German";
    public const string SPANISH = "Spanish";

    public const string GAME_OVER = "game over";
    public const string POINTS = "points";
    public const string NEW_RECORD = "new record";
    public const string YOUR_SCORE = "your score";
    public const string BEST = "best";
    public const string SHARE = "share";
    public const string GO = "go";
    public const string TIME_CHALLENGE_ABORT = "time challenge abort";

    public const string WITH_YOUR_FRIENDS = "with your friends";
    public const string TWITTER_TITLE = "twitter title";
    public const string TWITTER_DESCRIPTION = "twitter description";
    public const string FACEBOOK_TITLE = "facebook title";
    public const string FACEBOOK_DESCRIPTION = "facebook description";
    public const string PROMO_SCREEN_LINK = "promo screen link";

    public const string CONGRATULATIONS = "congratulations";
    public const string AUTHORIZATION_FAILED = "authorization failed";
    public const string POST_NOT_SEND = "post not send";
    public const string PURCHASE_SUCCESS = "purchase success";
    public const string NO_INTERNET_ACCESS = "no internet access";
    public const string NO_MONEY_WAS_TAKEN_FROM_YOUR_ACCOUNT = "no money was taken from your account";
    public const string FACEBOOK_SCORE = "facebook score";
    public const string SOMETHING_WENT_WRONG = "something went wrong";

    public const string TIME_CHALLENGE_DESCRIPTION = "time challenge description";
    public const string START_TIME_CHALLENGE = "start time challenge";

    public const string TO_CHANGE_QUALITY = "to change quality";
    public const string NO = "no";
    public const string YES = "yes";
    public const string OK = "ok";
    public const string NEW_LEVEL_UNLOCKED = "new level unlocked";
    public const string NEW_CAT_UNLOCKED = "new cat unlocked";
    public const string NEW_STUFF_UNLOCKED = "new stuff unlocked";

    public const string FAILED_TO_PURCHASE = "failed to purchase";
    public const string COMPLETE_PREVIOUS_TIME_CHALLENGE = "complete previous time challenge";
    public const string WOULD_YOU_LIKE_TO_GO_THERE = "would you like to go there";


    public const string QUALITY = "quality";
    public const string SOUND = "sound";
    public const string MUSIC = "music";
    public const string GAMEPLAY_RECORDING = "gameplay recording";
    public const string FACE_RECORDING = "face recording";

    public const string LOW = "low";
    public const string MEDIUM = "medium";
    public const string HIGH = "high";

    public const string BUY = "buy";
    public const string IN = "in";
    public const string BUY_FULL = "buy full";

    public const string MORE_GAMES = "more games";

    public const string TRY_TO_DESTROY_TV = "try to destroy tv";
    public const string GET_POINTS_BY_DESTROYING_STUFF = "get points by destroying stuff";
    public const string I_AM_HUNGRY_BRING_ME_SOME_FOOD = "i am hungry bring me some food";
    public const string CATCH_THE_PUPPY = "catch the puppy";
    public const string BRING_SOME_FOOD_FOR_THE_PUPPY = "bring some food for the puppy he is hungry";
    public const string PUPPY_LIKES_MEAT_BRING_HIM_SOME_SAUSAGE_OR_STEAK = "puppy likes meat bring him some sausage or steak";

    public const string TUTORIAL_JOYSTICK = "tutorial joystick";
    public const string TUTORIAL_JUMP_BUTTON = "tutorial jump button";
    public const string TUTORIAL_SCRATCH_BUTTON = "tutorial scratch button";
    public const string TUTORIAL_INTERACTION = "tutorial interaction";
    public const string TUTORIAL_TIME_CHALLENGE = "tutorial time challenge";

}
