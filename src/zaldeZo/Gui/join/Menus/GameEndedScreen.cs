/*
 * An end-of-game congratulation screen, shown after the final level, with a tinted background, a
 * border overlay, two centred messages and a fireworks animation. The constructor picks the tint
 * once. LoadContent loads the art and hands the screen's ContentManager to the fireworks, and
 * UnloadContent releases that manager. Update advances the fireworks each frame and Draw paints
 * them over the text. Pressing hardware Back returns to the main menu.
 */
#region Using Statements
using System;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Audio;
using Microsoft.Xna.Framework.Content;
using Microsoft.Xna.Framework.GamerServices;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Input;
using Microsoft.Xna.Framework.Input.Touch;
using Microsoft.Xna.Framework.Media;
using zaldeZo.EndAnimation;
using Tool;
using Storage;
using GameStateManagement;
using zaldeZo.Gui.join.Constants;
using zaldeZo.Gui.join.LevelManagement;

#endregion

namespace zaldeZo.Gui.join.Menus
{
    public class GameEndedScreen : Scene
    {
        #region Fields
        ContentManager Content;
        Texture2D Background;
        Texture2D borderImg;
        SpriteFont Font18;
        SpriteFont TitleFont;
        FireworksAnimation Fireworks;
        /// <summary>
        /// Index into Constant.Maincolors. It is chosen once per screen instance, so the tint stays
        /// the same for the screen's lifetime.
        /// </summary>
        int ColorIndex;
        Rectangle BgImgRect = new Rectangle( 0, 0, 480, 800 );
        /// <summary>
        /// Both text boxes are 440 px wide, not the full 480, so centred text lines up around x 220
        /// rather than the screen centre.
        /// </summary>
        Rectangle EndMsgHeading = new Rectangle(0, 340, 440, 90);
        Rectangle EndMsgTxtRect = new Rectangle(0, 400, 440, 90);
        String Msg1 = "Congratulation";
        String Msg2 = "You have finished all levels";

        #endregion

        #region Initialization


        public GameEndedScreen()
        {
            this.EnabledGestures = Microsoft.Xna.Framework.Input.Touch.GestureType.Tap;

            TransitionOnTime = TimeSpan.FromSeconds(0.30);
            TransitionOffTime = TimeSpan.FromSeconds(0.30);
            // The colour is picked at construction, before any content exists, and read in Draw to
            // index Constant.Maincolors.
            ColorIndex = Constant.GetRandomColor();
        }


        /// <summary>
        /// Load graphics content for the game.
        /// </summary>
        public override void LoadContent()
        {
            if (Content == null)
                Content = new ContentManager(ScreenManager.Game.Services, "Content");

            Background = Content.Load<Texture2D>("background");
            borderImg = Content.Load<Texture2D>("border");
            Font18 = Content.Load<SpriteFont>("fnt/score18");
            TitleFont = Content.Load<SpriteFont>("fnt/score32");
            Fireworks = new FireworksAnimation();
            // The fireworks get this screen's ContentManager rather than one of their own, so they
            // must load after Content is created above.
            Fireworks.LoadContent(Content);
            
        }


        /// <summary>
        /// Unload graphics content used by the game.
        /// </summary>
        public override void UnloadContent()
        {
            // A single Unload on the screen's manager releases everything loaded through it.
            Content.Unload();
        }
        #endregion
        #region Update and Draw


        /// <summary>
        /// Lets the game respond to player input. Unlike the Update method,
        /// this will only be called when the gameplay screen is active.
        /// </summary>
        public override void HandleInput(InputState input)
        {
            // Input is ignored unless the screen is active, which also covers its transition-on
            // period.
            if (!IsActive)
                return;

            PlayerIndex player;
            if (input.IsNewButtonPress(Buttons.Back, ControllingPlayer, out player))
            {
                LoadingScreen.Load(ScreenManager, false, PlayerIndex.One, new Menu());
                return;
            }

            

            foreach (GestureSample gesture in input.Gestures)
            {
                switch (gesture.GestureType)
                {
                    case GestureType.Tap:
                        
                        break;
                }
            }
        }



        public override void Update(GameTime gameTime, bool otherScreenHasFocus, bool coveredByOtherScreen)
        {
            base.Update(gameTime, otherScreenHasFocus, coveredByOtherScreen);
            // The fireworks advance only when Update runs, after the base screen update.
            Fireworks.Update(gameTime);
        }

        /// <summary>
        /// Draws the gameplay screen.
        /// </summary>
        public override void Draw(GameTime gameTime)
        {
            GraphicsDevice device = ScreenManager.GraphicsDevice;
            SpriteBatch spriteBatch = ScreenManager.SpriteBatch;

            

            spriteBatch.Begin();

            
            // The same full-screen rectangle serves both layers. The background is tinted with the
            // randomly chosen colour and the border is drawn untinted on top.
            spriteBatch.Draw(Background, BgImgRect, Constant.Maincolors[ColorIndex]);

            spriteBatch.Draw(borderImg, BgImgRect, Color.White);

            

            Utils.DrawStringCenterInRectangle(spriteBatch, TitleFont, Msg1, EndMsgHeading, Color.Black);
            Utils.DrawStringCenterInRectangle(spriteBatch, Font18, Msg2, EndMsgTxtRect, Color.Black);
            // Fireworks are drawn after the messages, so they appear over the text.
            Fireworks.Draw(spriteBatch);

            spriteBatch.End();

            // While the screen is transitioning, the back buffer is darkened by the inverse of
            // TransitionAlpha. For example, an alpha of 0.25 gives a 0.75 black overlay, and once
            // fully on (position 0) no fade is drawn.
            if (TransitionPosition > 0)
                ScreenManager.FadeBackBufferToBlack(1f - TransitionAlpha);


        }
        #endregion


    }
}
