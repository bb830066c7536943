/*
 * Chooses whether an offset is measured from the bottom-left corner or the centre.
 */
using UnityEngine;

namespace SceneManagerClasses {
    public enum OffsetMode
    {
        Left_Bottom,
        Centered

    }
}
