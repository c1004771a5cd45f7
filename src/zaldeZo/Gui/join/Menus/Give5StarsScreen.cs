/*
 * A full-screen prompt asking the player to rate the game, drawn as a tinted background, a border,
 * a stars image and two centred lines of text. The nullable level decides where the player goes
 * next: null returns to the main Menu, and a value restarts that level in a new PlayScene. Back
 * goes there directly. A tap inside the Yes area first calls StorageManager.GiveEvaluation,
 * ignoring any exception it throws, then lengthens the transition-off time to two seconds and
 * navigates the same way. Taps outside the Yes area are ignored.
 */
using System;
using System.Linq;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Content;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Input;
using Microsoft.Xna.Framework.Input.Touch;
using StorageManager = zaldeZo.Storage.StorageManager;
using GameStateManagement;
using zaldeZo.Gui.Layout;

namespace zaldeZo.Gui.join.Menus
{
    public class Give5StarsScreen : Scene
    {
        private ContentManager Content;
        private Texture2D Background;
        private Texture2D borderImg;
        private Texture2D StarsImg;

        private SpriteFont Font18;
        private SpriteFont TitleFont;

        /// <summary>
        /// Full-screen 480x800 rectangle, used for both the background and the border.
        /// </summary>
        private Rectangle BgImgRect = new Rectangle(0, 0, 480, 800);
        /// <summary>
        /// Band 256 px tall starting at y 300, so it ends at y 555 and lies behind both text
        /// rectangles.
        /// </summary>
        private Rectangle StarsImgRect = new Rectangle(0, 300, 480, 256);
        private Rectangle EndMsgHeading = new Rectangle(0, 340, 440, 90);
        private Rectangle EndMsgTxtRect = new Rectangle(0, 400, 440, 90);

        /// <summary>
        /// Tap target for the rating action, in the same 480x800 screen coordinates as the drawn
        /// images.
        /// </summary>
        private Rectangle YesMsgPos = new Rectangle(268, 445, 111, 64);
        private Rectangle NoMsgPos = new Rectangle(110, 456, 52, 44);

        private string Msg1 = "Enjoying the game";
        private String Msg2 = "Rate it";

        /// <summary>
        /// Null means the prompt was opened with no level; HandleInput sends the player to the Menu
        /// in that case and to PlayScene otherwise.
        /// </summary>
        private Nullable<int> Level;

        public Give5StarsScreen(Nullable<int> level)
        {
            Level = level;
            EnabledGestures = GestureType.Tap;
            TransitionOnTime = TimeSpan.FromSeconds(0.3);
            TransitionOffTime = TimeSpan.FromSeconds(0.3);
        }

        public override void LoadContent()
        {
            if (Content == null)
                Content = new ContentManager(ScreenManager.Game.Services, "Content");
            BgImgRect = new Rectangle(0, 0, 480, 800);

            Background = Content.Load<Texture2D>("backgound");
            borderImg = Content.Load<Texture2D>("border");
            StarsImg = Content.Load<Texture2D>("rateit");

            Font18 = Content.Load<SpriteFont>("fnt/score18");
            TitleFont = Content.Load<SpriteFont>("fnt/score32");
        }

        public override void UnloadContent()
        {
            Content.Unload();
            base.UnloadContent();
        }
        public override void HandleInput(InputState input)
        {
            // Input is ignored unless this screen is active.
            if (!IsActive)
                return;

            PlayerIndex playerIndex;
            // Back uses the same Menu-or-PlayScene choice as the Yes tap, but without rating or
            // sound.
            if (input.IsNewButtonPress(Buttons.Back, ControllingPlayer, out playerIndex))
            {
                if (!Level.HasValue)
                {
                    LoadingScreen.Load(ScreenManager, false, PlayerIndex.One, new Menu());
                }
                else 
                {
                    LoadingScreen.Load(ScreenManager, false, PlayerIndex.One, new PlayScene(Level.Value));
                }
                return;
            }
            // Every tap gesture this frame is tested. Its position is truncated to whole pixels
            // first; for example (300.7, 470.2) becomes (300, 470), which lies inside YesMsgPos (x
            // 268 to 378, y 445 to 508).
            foreach (var g in input.Gestures)
            {
                if (g.GestureType == GestureType.Tap)
                {
                    Point point = new Point((int)g.Position.X, (int)g.Position.Y);

                    if (YesMsgPos.Contains(point))
                    {
                        zaldeZo.Audio.AudioEffectManager.PlayButton();

                        // Any exception from GiveEvaluation is swallowed, so navigation still
                        // happens.
                        try
                        {
                            StorageManager.GiveEvaluation();
                        }
                        catch (Exception)
                        { 
                        }

                        // Set before LoadingScreen.Load, so this screen's transition off, and the
                        // fade to black in Draw, lasts two seconds instead of 0.3.
                        TransitionOffTime = TimeSpan.FromSeconds(2);
                        if (!Level.HasValue)
                        {
                            zaldeZo.Audio.AudioEffectManager.PlayButton();
                            LoadingScreen.Load(ScreenManager, false, PlayerIndex.One, new Menu());
                        }
                        else
                        {
                            zaldeZo.Audio.AudioEffectManager.PlayButton();
                            LoadingScreen.Load(ScreenManager, false, PlayerIndex.One, new PlayScene(Level.Value));
                        }
                    }
                    
                }
            }
        }
        public override void Update(GameTime gameTime, bool otherScreenHasFocus, bool coveredByOtherScreen)
        {
            base.Update(gameTime, otherScreenHasFocus, coveredByOtherScreen);
        }

        public override void Draw(GameTime gameTime)
        {
            GraphicsDevice graphicsDevice = ScreenManager.GraphicsDevice;
            SpriteBatch spriteBatch = ScreenManager.SpriteBatch;
            spriteBatch.Begin();
            // The background is tinted light blue by multiplying its colours with (155, 217, 237).
            // The border is then drawn over it at full screen size.
            spriteBatch.Draw(Background, BgImgRect, new Color(155, 217, 237));

            spriteBatch.Draw(borderImg, BgImgRect, Color.White);
            // Tinting with Color.Black multiplies every colour channel by zero, so the stars image
            // shows as a black silhouette that keeps only its alpha.
            spriteBatch.Draw(StarsImg, StarsImgRect, Color.Black);
            
            // Heading and subtitle are each centred in their own 440 px wide rectangle, 60 px
            // apart vertically.
            Tool.Utils.DrawStringCenterInRectangle(spriteBatch, TitleFont, Msg1, EndMsgHeading, Color.Black);
            Tool.Utils.DrawStringCenterInRectangle(spriteBatch, Font18, Msg2, EndMsgTxtRect, Color.Black);


            spriteBatch.End();

            // If the game is transitioning on or off, fade it out to black.
            if (TransitionPosition > 0)
                ScreenManager.FadeBackBufferToBlack(1f - TransitionAlpha);

        }

    }
}
