/*
 * Full-screen background scene that stretches one atlas sprite over the viewport and fades it in
 * and out over half a second. It keeps itself on when covered, so it stays drawn behind screens
 * added on top of it.
 */
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Content;
using Microsoft.Xna.Framework.Graphics;
using PRIROVEX;
using static PRIROVEX.AtlasManager;
using GameStateManagement;
using System;

namespace zaldeZo.Scenes
{
    class BackgroundScreen : Scene
    {
        ContentManager content;
        Sprite2D bgsprite;
        public BackgroundScreen()
        {
            TransitionOnTime = TimeSpan.FromSeconds(0.5);
            TransitionOffTime = TimeSpan.FromSeconds(0.5);
        }

        public override void LoadContent()
        {
            if (content == null)
                content = new ContentManager(ScreenManager.Game.Services, "Content");

            // The sprite comes from the shared atlas, not from this scene's own ContentManager.
            bgsprite = SharAtlasManager.GetSprite("background");

            
        }

        public override void UnloadContent()
        {
            content.Unload();
        }

        public override void Update(GameTime gameTime, bool otherScreenHasFocus, bool coveredByOtherScreen)
        {
            // Passing false for coveredByOtherScreen keeps the base transition heading on or
            // active even under other screens; only ExitScreen makes it fade off.
            base.Update(gameTime, otherScreenHasFocus, false);
        }

        public override void Draw(GameTime gameTime)
        {
            SpriteBatch spriteBatch = ScreenManager.SpriteBatch;
            Viewport viewport = ScreenManager.GraphicsDevice.Viewport;
            Rectangle fullscreen = new Rectangle(0, 0, viewport.Width, viewport.Height);

            spriteBatch.Begin();

            // TransitionAlpha scales all three colour channels, so the fade passes through black
            // rather than transparency. At a TransitionAlpha of 0.5 the sprite is drawn at half
            // brightness.
            spriteBatch.Draw(bgsprite, fullscreen, new Color(TransitionAlpha, TransitionAlpha, TransitionAlpha));


            spriteBatch.End();
        }

        public override void Dispose()
        {
            content?.Dispose();
            base.Dispose();
        }
    }
}
