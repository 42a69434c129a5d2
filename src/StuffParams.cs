/// <summary>
/// Saved state of one character or cosmetic item; type and index pick its keys in prefs.
/// </summary>
[System.Serializable]
public class StuffParams
{
    public PrefsKeys.StuffType type;
    public int index;
    public bool unlocked;
    public bool visible;
    public bool purchased;
}
