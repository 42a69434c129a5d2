/*
 * Fills one shop tile from the InAppValues entry chosen by Type: gem count, gold in thousands,
 * title and price. The gem and gold labels are found at start inside their containers, and a tile
 * with zero of one currency hides that container and shifts the other to x = 10.
 */
using UnityEngine;

[System.Serializable]
public class InAppGUISerialized
{
    public Transform GemContainer;

    /// <summary>
    /// Private and set through the property at runtime, so Unity does not serialize it with the
    /// public fields.
    /// </summary>
    private UILabel gems;

    public Transform GoldContainer;

    private UILabel gold;

    public UILabel Gems
    {
        get
        {
            return gems;
        }

        set
        {
            gems = value;
        }
    }

    public UILabel Gold
    {
        get
        {
            return gold;
        }

        set
        {
            gold = value;
        }
    }

    public UILabel Title;
    public UILabel Cost;
}

public class InAppData : MonoBehaviour
{
    private static float OneResourcePositionX = 10.0f;
    public InAppValues.InAppType Type;
    public InAppGUISerialized InAppGUI;

    private void Start()
    {
        int gold = 0;
        int gems = 0;

        InAppGUI.Gems = InAppGUI.GemContainer.GetComponentInChildren<UILabel>();
        InAppGUI.Gold = InAppGUI.GoldContainer.GetComponentInChildren<UILabel>();

        gems = InAppValues.getGems(Type);
        gold = InAppValues.getGold(Type);

        InAppGUI.Gems.text = gems.ToString();
        // Gold is shown in whole thousands with no space, so 3000 becomes "3k" and 30000 "30k".
        InAppGUI.Gold.text = gold/1000 + "k";

        InAppGUI.Title.text = InAppValues.getName(Type);
        InAppGUI.Cost.text = InAppValues.getCost(Type).ToString() + "$";

        // Only one side is hidden: if both are zero, the gold branch runs and the gems stay
        // visible; InApp_2 with 0 gold hides its gold container.
        if (gold == 0)
        {
            NGUITools.SetActive(InAppGUI.GoldContainer.gameObject, false);
            InAppGUI.Gold.text = string.Empty;
            InAppGUI.GemContainer.transform.localPosition = new Vector3(OneResourcePositionX, InAppGUI.GemContainer.transform.localPosition.y, InAppGUI.GemContainer.transform.localPosition.z);
        }
        else if (gems == 0)
        {
            NGUITools.SetActive(InAppGUI.GemContainer.gameObject, false);
            InAppGUI.Gems.text = string.Empty;
            InAppGUI.GoldContainer.transform.localPosition = new Vector3(OneResourcePositionX, InAppGUI.GoldContainer.transform.localPosition.y, InAppGUI.GoldContainer.transform.localPosition.z);
        }
    }
}
