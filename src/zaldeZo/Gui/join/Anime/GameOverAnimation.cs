
/*
 * An animation that draws nothing and sets IsEnd once 800 ms of game time have built up, for
 * example after 50 frames of 16 ms.
 */
namespace zaldeZo.Gui.join.Anime
{
    public class GameOverAnimation : Animation
    {
        public override void Update(Microsoft.Xna.Framework.GameTime gameTime)
        {
            base.Update(gameTime);
            if (this.ElapsedTime >= 800.0)
            {
                this.IsEnd = true;
            }
        }
        public override void Draw(Microsoft.Xna.Framework.Graphics.SpriteBatch spriteBatch)
        {
        }
    }
}
