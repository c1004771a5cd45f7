/*
 * A help screen that shows a title, two captioned instruction images and a Back button on a fixed
 * 480×800 layout, and returns to the main menu when Back is pressed. LoadContent loads the art and
 * builds the button. On each frame the screen manager routes touches through HandleInput to the
 * button, Update advances the button, and Draw paints everything in one sprite batch.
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
using Tool;
using GameStateManagement;
using zaldeZo.Gui.join.Menus;
using Storage;
using zaldeZo.Audio;
using zaldeZo.Gui.join.Constants;
#endregion

namespace zaldeZo.Gui
{
    class HowTo: Scene
    {
        private Texture2D instrTexture;
        public Texture2D Instr2Texture;
        private Texture2D buttonBg;
        private Rectangle menuPos2;
        ImageButton backBtn;
        static Random rand = new Random();
        Texture2D BackgroundTexture;
        ContentManager Content;
        SpriteFont TitleFont;
        SpriteFont InstrMsgFont;
        /// <summary>
        /// Layout rectangles in screen pixels, listed top to bottom: title at y 80, first caption
        /// at 160, first image from 220 to 412, second caption at 410, second image from 480 to
        /// 672, and the button at 680.
        /// </summary>
        Rectangle BackgroundPosition = new Rectangle(0, 0, 480, 800);
        Rectangle TitlePosition = new Rectangle(0, 80, 480, 64);
        string titleTxt = "How to Play";
        Rectangle instrPosition = new Rectangle(0, 160, 480, 64);
        string instTxt1 = "One Touch only !!";
        Rectangle instrTexturePos = new Rectangle(60, 220, 380, 192);
        Rectangle instr2Position = new Rectangle(0, 410, 480, 64);
        string instrTxt2 = "Crossing is not allowed";
        Rectangle instr2TexturePos = new Rectangle(60, 480, 380, 192);
        Rectangle AppIconPosition = new Rectangle(112, 340, 256, 256);
        Rectangle AppStoreLinkPosition = new Rectangle(72, 675, 345, 36);
        #region Initialization


        public HowTo()
        {

            // Only taps are enabled, so the gesture list this screen receives holds nothing but
            // taps.
            this.EnabledGestures = Microsoft.Xna.Framework.Input.Touch.GestureType.Tap;

            TransitionOnTime = TimeSpan.FromSeconds(0.30);
            TransitionOffTime = TimeSpan.FromSeconds(0.30);
        }


        /// <summary>
        /// Load graphics content for the game.
        /// </summary>
        public override void LoadContent()
        {
            if (Content == null)
                Content = new ContentManager(ScreenManager.Game.Services, "Content");

            BackgroundTexture = Content.Load<Texture2D>("background");
            TitleFont = Content.Load<SpriteFont>("fnt/score32");
            InstrMsgFont = Content.Load<SpriteFont>("fnt/score16");
            instrTexture = Content.Load<Texture2D>("instr1");
            Instr2Texture = Content.Load<Texture2D>("instr2");
            buttonBg = Content.Load<Texture2D>("button");
            // Back button geometry: the icon rectangle and TouchRect are identical (140,680
            // 220×55), so the whole drawn button is the hit area. The label box starts at x 220,
            // inside the button.
            menuPos2 = new Rectangle(140, 680, 220, 55);
            backBtn = new ImageButton();
            backBtn.Label = "Back";
            backBtn.Icon = buttonBg;
            backBtn.IconColor = Color.Black;
            backBtn.LabelPosition = new Rectangle(220, 685, 264, 44);
            backBtn.IconPosition = menuPos2;
            backBtn.TouchRect = new Rectangle(140, 680, 220, 55);
            backBtn.TextColor = Color.White;
            backBtn.Font = Content.Load<SpriteFont>("fnt/score18");
        }

        public override void HandleInput(InputState input)
        {
            // Inactive screens, for example while a transition is running, ignore input so a tap
            // cannot start a second menu load.
            if (!IsActive)
                return;
            #region check back touch
            PlayerIndex player;
            // The hardware Back button returns at once and skips the on-screen button, so a single
            // press cannot queue two menu loads.
            if (input.IsNewButtonPress(Buttons.Back, ControllingPlayer, out player))
            {
                LoadingScreen.Load(ScreenManager, false, PlayerIndex.One, new Menu());
                return;
            }
            #endregion
            // The button must process this frame's input before its State is read. Released is
            // taken as the completed tap that triggers navigation.
            backBtn.HandleInput(input);
            if (backBtn.State == BtnState.Released)
            {
                LoadingScreen.Load(ScreenManager, false, PlayerIndex.One, new Menu());
                // Only the on-screen button plays the click sound; the hardware Back path above
                // does not.
                AudioEffectManager.PlayButton();
            }
        }

        public override void Update(GameTime gameTime, bool otherScreenHasFocus, bool coveredByOtherScreen)
        {
            base.Update(gameTime, otherScreenHasFocus, coveredByOtherScreen);
            // The button is advanced after the base update so its state is current for the next
            // HandleInput.
            backBtn.Update(gameTime);
        }

        public override void Draw(GameTime gameTime)
        {
            SpriteBatch spriteBatch = ScreenManager.SpriteBatch;
            #region Draw
            // Drawing order sets layering. The full-screen background goes first, then captions
            // and images in layout order, and the button last so it sits on top.
            spriteBatch.Begin();
            spriteBatch.Draw(BackgroundTexture, BackgroundPosition, Color.White);
            Utils.DrawStringCenterInRectangle(spriteBatch, TitleFont, titleTxt, TitlePosition, Color.Black);
            Utils.DrawStringCenterInRectangle(spriteBatch, InstrMsgFont, instTxt1, instrPosition, Color.Black);
            spriteBatch.Draw(instrTexture, instrTexturePos, Color.White);
            Utils.DrawStringCenterInRectangle(spriteBatch, InstrMsgFont, instrTxt2, instr2Position, Color.Black);
            spriteBatch.Draw(Instr2Texture, instr2TexturePos, Color.White);
            backBtn.Draw(spriteBatch);
            spriteBatch.End();
            #endregion
        }
        #endregion
    }
}
