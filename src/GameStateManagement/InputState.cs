using System.Collections.Generic;
using Microsoft.Xna.Framework.Input.Touch;

namespace GameStateManagement
{
    /// <summary>
    /// Touch input of one frame, for the screens' touch-only input path.
    /// </summary>
    public class InputState
    {
        public TouchCollection TouchState;
        public readonly List<GestureSample> Gestures = new List<GestureSample>();
    }
}
