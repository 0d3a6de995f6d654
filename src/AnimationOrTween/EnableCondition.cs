using UnityEngine;

namespace AnimationOrTween
{
    /// <summary>
    /// Possible actions that will take place when the animation is activated.
    /// </summary>

    public enum EnableCondition
    {
        /// <summary>
        /// Chooses whether the object is enabled before playing.
        /// </summary>
        DoNothing = 0,
        EnableThenPlay = 1,
    }
}
