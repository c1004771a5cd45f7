/*
 * A full-screen prompt asking the player to rate the game, which returns either to the main menu
 * or to a PlayScene, depending on whether a level number was supplied. A tap or left click inside
 * the "yes" area records an evaluation through DataStore and then switches scenes, and Back
 * switches the same way without recording it. The background, border and star art come from the
 * shared atlas, while the two fonts come from a ContentManager owned by this screen and disposed
 * with it. LoadContent must run before Draw, since every sprite and font is assigned there.
 */
using System;
using System.Linq;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Content;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Input;
using Microsoft.Xna.Framework.Input.Touch;
using PRIROVEX;
using PRIROVEX.Peripherals;
using zaldeZo.Gui;
using PRIROVEX.Storage;
using zaldeZo.Audio;

namespace zaldeZo.Scenes.Menus
{
    public class Give5StarsScreen : Scene
    {
        #region Fields
        Sprite2D BgSpr;
        Sprite2D BrdSpr;
        Sprite2D StarSpr;

        ContentManager Content;

        SpriteFont Font18;
        SpriteFont TitleFont;

        Rectangle BgImgRect = new Rectangle(0, 0, Globals.SCR_WIDTH, Globals.SCR_HEIGHT);
        Rectangle StarsImgRect = new Rectangle(0, 300, 480, 256);

        /// <summary>
        /// Heading and body text are centred in these 440-wide boxes, 60 pixels apart vertically.
        /// </summary>
        Rectangle EndMsgHeading = new Rectangle(0, 340, 440, 90);
        Rectangle EndMsgTxtRect = new Rectangle(0, 400, 440, 90);
        /// <summary>
        /// Only this rectangle reacts to input; the "no" rectangle is not tested anywhere in
        /// HandleInput.
        /// </summary>
        Rectangle YesMsgPos = new Rectangle(268, 445, 111, 64);
        Rectangle NoMsgPos = new Rectangle(110, 456, 52, 44);
        
        string Msg1 = "Enjoying the game";
        string Msg2 = "Rate it";

        /// <summary>
        /// Null means the screen returns to the main menu; a value means it returns to PlayScene
        /// for that level.
        /// </summary>
        private int? Level;

        #endregion

        #region Initialization


        public Give5StarsScreen(int? level)
        {
            Level = level;
            EnabledGestures = GestureType.Tap;
            TransitionOnTime = TimeSpan.FromSeconds(.3);
            TransitionOffTime = TimeSpan.FromSeconds(.3);
        }

        /// <summary>
        /// Load graphics content for the game.
        /// </summary>
        public override void LoadContent()
        {
            if (Content == null)
            {
                Content = new ContentManager(ScreenManager.Game.Services, "Content");
            }


            // The rectangle is rebuilt from the global screen size each time content loads,
            // matching the field initializer.
            BgImgRect = new Rectangle(0, 0, Globals.SCR_WIDTH, Globals.SCR_HEIGHT);
            BgSpr = AtlasManager.SharAtlasManager.GetSprite("background");
            BrdSpr = AtlasManager.SharAtlasManager.GetSprite("border");
            StarSpr = AtlasManager.SharAtlasManager.GetSprite("rateit");
            Font18 = Content.Load<SpriteFont>("fnt/score18");
            TitleFont = Content.Load<SpriteFont>("fnt/score32");
        }

        public override void UnloadContent()
        {
            Content.Unload();
        }

        #endregion
        #region HandleInput

        public override void HandleInput(InputHelper input)
        {
            if (!IsActive)
                return;
 
            PlayerIndex player;
            if (input.IsNewButtonPress(Buttons.Back, ControllingPlayer, out player))
            {
                // The Back button goes to the same destination as accepting, but without calling
                // DataStore.GiveEvaluation.
                if (Level == null)
                {
                    ScreenSwitch.Load(ScreenManager, false, PlayerIndex.One, new Scene[] { new Menu() });
                }
                else
                {
                    ScreenSwitch.Load(ScreenManager, false, PlayerIndex.One, new Scene[] { new PlayScene(Level.Value) });
                }
                return;
            }

            // Point.Zero stands for "no tap": it lies outside YesMsgPos, which starts at (268,
            // 445), so no action follows on frames without input.
            Point tapPoint = Point.Zero;
            if (input.mouseState.IsNewMouseButtonPress(MouseButtons.LeftButton))
            {
                Vector2 pos = input.mouseState.CurrentMousePosition;
                tapPoint = new Point((int)pos.X, (int)pos.Y);
            }

            // A touch tap is checked after the mouse, so it overrides a click on the same frame,
            // and with several taps only the last one counts.
            foreach (GestureSample gesture in input.Gestures)
            {
                if (gesture.GestureType == GestureType.Tap)
                {
                    tapPoint = new Point((int)gesture.Position.X, (int)gesture.Position.Y);
                }
            }

            // For example, a tap at (300, 470) is inside 268..379 horizontally and 445..509
            // vertically, so it counts as accepting.
            if (YesMsgPos.Contains(tapPoint))
            {
                AudioEffectManager.PlayButton();
                // Any exception thrown while recording the evaluation is caught and ignored, so
                // the scene switch below still happens.
                try
                {
                    DataStore.GiveEvaluation();
                }
                catch (Exception) 
                { }
                // A two-second fade-out replaces the 0.3-second default once the player accepts.
                TransitionOffTime = TimeSpan.FromSeconds(2);

                if (Level == null)
                {
                    AudioEffectManager.PlayButton();
                    ScreenSwitch.Load(ScreenManager, false, PlayerIndex.One, new Scene[] { new Menu() });
                }
                else
                {
                    AudioEffectManager.PlayButton();
                    ScreenSwitch.Load(ScreenManager, false, PlayerIndex.One, new Scene[] { new PlayScene(Level.Value) });
                }
            }
            
        }

        #endregion
        #region Draw

        public override void Draw(GameTime gameTime)
        {
            SpriteBatch sb = ScreenManager.SpriteBatch;

            sb.Begin(SpriteSortMode.Deferred, BlendState.AlphaBlend,
                        null, null, null, null, null);

            // The background sprite is tinted light blue, and the border is drawn over it across
            // the same full-screen rectangle.
            sb.Draw(BgSpr, BgImgRect, new Color(155, 217, 237));
            sb.Draw(BrdSpr, BgImgRect, Color.White);
            // The star art is tinted black, and the text lines are drawn after it so they appear
            // on top.
            sb.Draw(StarSpr, StarsImgRect, Color.Black);

            Tool.Utils.DrawStringCenterInRectangle(sb, TitleFont, Msg1, this.EndMsgHeading, Color.Black);
            Tool.Utils.DrawStringCenterInRectangle(sb, Font18, Msg2, this.EndMsgTxtRect, Color.Black);

            sb.End();

            // The fade darkness is 1 minus TransitionAlpha, so the screen is unfaded once its
            // transition has finished.
            if (TransitionPosition > 0)
                ScreenManager.FadeBackBufferToBlack(1f - TransitionAlpha);
        }

        #endregion
        #region Dispose
        public override void Dispose()
        {
            if (Content != null)
                Content.Dispose();
            base.Dispose();
        }

        #endregion

    }
}
