/*
 * Holds one scripted touch step, a gesture kind and target position, which InputSimulator takes
 * from its queue one at a time.
 */
using Microsoft.Xna.Framework;

namespace StarLine.Engine.Simulator
{
    public class SimulatedAction
    {
        public enum ActionType
        {
            CreateFinger,
            MoveTo,
            Drag,
            Tap
        }

        public ActionType Type;
        public Vector2 Destination;

        public SimulatedAction(ActionType type, Vector2 destination)
        {
            Type = type;
            Destination = destination;
        }
    }
}
