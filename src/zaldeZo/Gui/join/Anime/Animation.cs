/*
 * Base class for timed animations: Update adds each frame's milliseconds to ElapsedTime,
 * subclasses set IsEnd, and Draw does nothing unless overridden.
 */
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;

namespace zaldeZo.Gui.join.Anime
{
    public class Animation
    {

        protected double ElapsedTime;

        public bool IsEnd;

        public virtual void Update(GameTime gameTime)
        {
            this.ElapsedTime += gameTime.ElapsedGameTime.TotalMilliseconds;
        }
        public virtual void Draw(SpriteBatch spriteBatch)
        {

        }
    }
}
