/*
 * Declares shared enumerations for touch layouts and feedback, walk and special flags, action and
 * object types, aspect ratio modes and walk sounds; members count up from zero except where
 * numbers are given.
 */
using UnityEngine;

namespace Enums
{
    public enum TouchLayouts
    {
        CenterSmallButtons,
        CenterSideButtons,
        Side,
        OnTooltip,
        OneButton,
        Standard
    }

    public enum touchFeedbacks
    {
        hide,
        mouseOver,
        combination,
        noCombinaton,
        stay
    }

    public enum WalkFlags
    {
        NoLook,
        Walk,
        NoInteract,
        Never
    }

    public enum SpecialFlags
    {
        Normal,
        OnMouseCombination
    }

    /// <summary>
    /// Values are explicit, so casting a stored integer finds the member by number, not position;
    /// 12, for example, matches no member.
    /// </summary>
    public enum ActionTypes
    {
        action_type_click_to_action = 1,
        OnTouch = 11,
        OnMouse = 13
    }

    public enum AspectRatioMode
    {
        NativeAspectRatio,
        Full4_3,
        InterfaceOnSide
    }

    public enum ObjTypes
    {
        SceneKombination = 20,
        InvKombination = 21
    }

    public enum walkSoundTypes
    {
        Normal,
        Stonewet,
        StoneHall,
        Snow,
        Metall,
        Wood,
        Gravel
    }
}
