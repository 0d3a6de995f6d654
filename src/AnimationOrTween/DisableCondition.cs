using UnityEngine;

namespace AnimationOrTween
{
    /// <summary>
    /// Possible actions that will take place when a tween finishes.
    /// </summary>

    public enum DisableCondition
    {
        /// <summary>
        /// Sign matches Direction for the play direction that triggers disabling.
        /// </summary>
        DisableAfterReverse = -1,
        DoNotDisable = 0,
        DisableAfterForward = 1,
    }
}
