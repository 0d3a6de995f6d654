using UnityEngine;

namespace AnimationOrTween
{
    /// <summary>
    /// Trigger used by the UITweener when choosing to play forward or play in reverse when using the mouse events.
    /// </summary>

    public enum Trigger
    {
        /// <summary>
        /// The True and False variants fire only when the state turns on or off respectively; the
        /// plain ones fire on both.
        /// </summary>
        OnClick,
        OnHover,
        OnPress,
        OnHoverTrue,
        OnHoverFalse,
        OnPressTrue,
        OnPressFalse,
        OnActivate,
        OnActivateTrue,
        OnActivateFalse,
        OnDoubleClick,
        OnSelect,
        OnSelectTrue,
        OnSelectFalse,
    }
}
