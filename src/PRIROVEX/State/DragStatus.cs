/*
 * Compares whether the pointer is down now with isDown from the previous call: up then down gives
 * DragStart, down twice gives Dragging, down then up gives DragEnd, and up twice gives None. Call
 * it once per frame, since a second call in the same frame turns a DragStart into Dragging.
 */
using Microsoft.Xna.Framework.Input;
using Microsoft.Xna.Framework.Input.Touch;
using PRIROVEX.Peripherals;

namespace PRIROVEX.State
{
    public enum Status
    {
        None,
        DragStart,
        Dragging,
        DragEnd,
    }

    /// <summary>
    /// Follows one finger, or the left mouse button where there is no touch panel, across frames.
    /// </summary>
    public class DragStatus
    {
        bool isDown;

        public Status CheckStatus(InputHelper input)
        {
            bool down;
            if (input.mTouch.supportsTouch)
            {
                TouchCollection touches = input.mTouch.TouchCollection;
                // Only the first touch counts, and a Released touch counts as up.
                down = touches.Count > 0 && touches[0].State != TouchLocationState.Released;
            }
            else
            {
                down = input.mouseState.CurrentMouseState.LeftButton == ButtonState.Pressed;
            }

            Status status = Status.None;
            if (down)
                status = isDown ? Status.Dragging : Status.DragStart;
            else if (isDown)
                status = Status.DragEnd;

            isDown = down;
            return status;
        }
    }
}
