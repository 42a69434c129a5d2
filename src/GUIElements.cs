/*
 * Holds references to interface pieces (joystick fade, panel animation entries, interaction
 * sprite, labels, popups, loading tween, attack cooldown) as one plain data class.
 */
using UnityEngine;

/// <summary>
/// The attribute lets Unity save these fields and show them in the inspector when a component holds
/// an instance.
/// </summary>
[System.Serializable]
public class GUIElements{
    public JoyStickAlphaTween joyStick;
    public PanelAnimationInfo[] ControllsAnimations;
    public PanelAnimationInfo[] ResourceAnimation;
    public PanelAnimationInfo[] TimerAnimation;
    public PanelAnimationInfo[] PointsAnimation;
    public PanelAnimationInfo[] PauseAnimation;
    public PanelAnimationInfo InteractionAnimation;
    public PanelAnimationInfo DoorInteractionAnimation;
    public PanelAnimationInfo InappPanelAnimation;
    public UISprite InteractionSprite;
    public LabelController labelController;
    public PopupController popupController;
    public TweenAlpha loadingAnimationTween;
    public CoolDownController attackCoolDown;
}
