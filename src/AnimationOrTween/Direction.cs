using UnityEngine;

namespace AnimationOrTween
{
    /// <summary>
    /// Animation play direction -- forward or reverse.
    /// </summary>

    public enum Direction
    {
        /// <summary>
        /// Negative values play in reverse; Toggle flips the current direction.
        /// </summary>
        Reverse = -1,
        Toggle = 0,
        Forward = 1,
    }
}
