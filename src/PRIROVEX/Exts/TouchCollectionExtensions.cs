/*
 * Reports whether any touch is pressed or moving; released or invalid touches, and an empty
 * collection, give false.
 */
using Microsoft.Xna.Framework.Input.Touch;

namespace PriroVex.Exts
{
    public static class TouchCollectionExtensions
    {
        public static bool AnyTouch(this TouchCollection touchState) {
            foreach (TouchLocation location in touchState)
                if (location.State == TouchLocationState.Pressed || location.State == TouchLocationState.Moved)
                    return true;
            return false;
        }
    }
}
