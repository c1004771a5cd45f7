/*
 * Declares an Animations class with no members.
 */
using Microsoft.Xna.Framework.Content;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Input.Touch;

using zaldeZo.Audio;

using PRIROVEX;

namespace zaldeZo.Gui.join.Anime
{
    public class Animations
    {
    }
}
