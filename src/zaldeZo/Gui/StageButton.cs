/*
 * Plain data for one stage button: its three rectangles, its Number, the NumberInWorld string and
 * its LevelStatus. It has no input or drawing logic.
 */
using zaldeZo.Audio;
using zaldeZo.Gui.join.LevelManagement;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Input.Touch;
using GameStateManagement;
using PRIROVEX.Storage;
using Rectangle = Microsoft.Xna.Framework.Rectangle;

namespace zaldeZo.Gui
{
    public class StageButton
    {
        public Rectangle Position;
        public Rectangle PerfectPosition;
        public Rectangle LabelPosition;
        public string NumberInWorld;
        public int Number;
        public LevelStatus Status;
    }
}
