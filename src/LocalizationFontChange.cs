using UnityEngine;

public class LocalizationFontChange : MonoBehaviour {

    /// <summary>
    /// Both dimensions shrink by LABEL_SIZE_MULTIPLIER; a 200 wide label becomes 160.
    /// </summary>
    private const bool CHANGE_LABEL_SIZE = true;
    private const float LABEL_SIZE_MULTIPLIER = 0.8f;

    private UILabel label;

    void Awake() {
        label = GetComponent<UILabel>();
    }
    
    void Start() {
        // Languages outside these four switch to the built-in Arial font.
        if (Localization.language == StringKeys.ENGLISH || Localization.language == StringKeys.FRENCH
            || Localization.language == StringKeys.GERMAN || Localization.language == StringKeys.SPANISH) {
            return;
        }
        Font defaultFont = (Font)Resources.GetBuiltinResource(typeof(Font), "Arial.ttf");
        label.trueTypeFont = defaultFont;
        label.width = (int) (label.width * LABEL_SIZE_MULTIPLIER);
        label.height = (int) (label.height * LABEL_SIZE_MULTIPLIER);
    }

}
