/*
 * Main menu scene with a centred title and two ImageButtons, Play and How to Play, both built in
 * LoadContent from one shared button texture. HandleInput passes the input to each button and then
 * checks its State. A Released state plays the button sound and opens StageSelect for world 1 or
 * the HowTo screen through LoadingScreen. Update advances both buttons every frame, and Draw draws
 * the background, title and buttons in one SpriteBatch pass. Back exits the game through
 * ScreenManager.Exit.
 */
using System;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Content;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Input;
using Microsoft.Xna.Framework.Input.Touch;
using GameStateManagement;

namespace zaldeZo.Gui.join.Menus
{
    public class Menu : Scene
    {
        ContentManager Content;
        
        private Texture2D BgImg;
        
        private SpriteFont playFont;
        private SpriteFont HowtoFont;
        private SpriteFont MainText;

        private Rectangle MainTextRect;
        private Rectangle BgRect = new Rectangle(0, 0, 480, 800);
        private Rectangle SubTitlePosition1 = new Rectangle(96, 220, 100, 32);
        private Rectangle SubTitlePosition2 = new Rectangle(206, 220, 100, 32);

        private Rectangle FreeBannerPosition = new Rectangle(0, 0, 160, 160);
        private Texture2D buttonBg;
        
        private Rectangle menuPos1;
        private Rectangle menuPos2;

        /// <summary>
        /// Title text drawn centred in MainTextRect.
        /// </summary>
        private string maaintxt = "Doodle Lines";

        /// <summary>
        /// Public field, but it is only assigned in LoadContent, so it is null until that has run.
        /// </summary>
        public ImageButton PlayBtn2;
        private ImageButton howTobtn;


        public Menu()
        {

            EnabledGestures = GestureType.Tap;
            TransitionOnTime = TimeSpan.FromSeconds(0.3);
            TransitionOffTime = TimeSpan.FromSeconds(0.5);
        }
        public override void LoadContent()
        {
            if (Content == null)
                Content = new ContentManager(ScreenManager.Game.Services, "Content");

            BgImg = Content.Load<Texture2D>("background");
            buttonBg = Content.Load<Texture2D>("button");
            MainText = Content.Load<SpriteFont>("fnt/score32");
            playFont = Content.Load<SpriteFont>("fnt/score24");
            HowtoFont = Content.Load<SpriteFont>("fnt/score18");

            // Buttons are created here and not in the constructor because they need buttonBg and
            // the fonts. HandleInput, Update and Draw all assume LoadContent has run.
            MainTextRect = new Rectangle(140, 200, 220, 70);
            menuPos1 = new Rectangle(140, 400, 220, 55);
            PlayBtn2 = new ImageButton();
            PlayBtn2.Label = "Play";
            PlayBtn2.Icon = buttonBg;
            PlayBtn2.IconColor = Color.White;
            // The label starts 70 px right of the button's left edge (210 against 140) and 10 px
            // lower than its top.
            PlayBtn2.LabelPosition = new Rectangle(210, 410, 264, 44);
            PlayBtn2.IconPosition = menuPos1;
            // TouchPosition equals IconPosition, so the hit area is exactly the drawn 220x55
            // button.
            PlayBtn2.TouchPosition = new Rectangle(140, 400, 220, 55);
            PlayBtn2.TextColor = Color.White;
            PlayBtn2.Font = playFont;

            menuPos2 = new Rectangle(140, 500, 220, 55);
            howTobtn = new ImageButton();
            howTobtn.Label =  "How to Play";
            howTobtn.Icon = buttonBg;
            howTobtn.IconColor = Color.White;
            // This label is offset 40 px from the left (180 against 140) and 5 px down, less than
            // the Play label's 70 px and 10 px.
            howTobtn.LabelPosition = new Rectangle(180, 505, 264, 44);
            howTobtn.IconPosition = menuPos2;
            // Hit area matches the drawn button, 100 px below the Play button with a 45 px gap
            // between them.
            howTobtn.TouchPosition = new Rectangle(140, 500, 220, 55);
            howTobtn.TextColor = Color.White;
            howTobtn.Font = HowtoFont;

        }

        public override void UnloadContent()
        {
            Content.Unload();
        }

        public override void HandleInput(InputState input)
        {
            // Neither the buttons nor Back react while this screen is not active.
            if (!IsActive)
                return;

            PlayerIndex playerIndex;
            if (input.IsNewButtonPress(Buttons.Back, ControllingPlayer, out playerIndex))
            {
                // Back on the main menu ends the game rather than navigating to another screen.
                ScreenManager.Exit();
                return;

            }

            // Each button reads this frame's input before its State is checked below, so the
            // checks see the result of the current frame.
            PlayBtn2.HandleInput(input);
            howTobtn.HandleInput(input);
      
            if (PlayBtn2.State == ImageButton.ButtonState.Released)  
            {
                // World 1 is passed to StageSelect. The sound is played after the load has been
                // requested.
                LoadingScreen.Load(ScreenManager, false, PlayerIndex.One, new StageSelect(1));
                zaldeZo.Audio.AudioEffectManager.PlayButton();

            }

            if (howTobtn.State == ImageButton.ButtonState.Released)
            {
                LoadingScreen.Load(ScreenManager, false, PlayerIndex.One, new HowTo());
                zaldeZo.Audio.AudioEffectManager.PlayButton();
            }


            
        }
        public override void Update(GameTime gameTime, bool otherScreenHasFocus, bool coveredByOtherScreen)
        {
            base.Update(gameTime, otherScreenHasFocus, coveredByOtherScreen);
            // Buttons are updated after the base scene so their state advances each frame
            // alongside the transition.
            PlayBtn2.Update(gameTime);
            howTobtn.Update(gameTime);
        }

        public override void Draw(GameTime gameTime)
        {
            GraphicsDevice graphicsDevice = ScreenManager.GraphicsDevice;
            SpriteBatch spriteBatch = ScreenManager.SpriteBatch;
            

            spriteBatch.Begin();
            spriteBatch.Draw(BgImg, BgRect, Color.White);

            // Title drawn after the background so it appears on top.
            Tool.Utils.DrawStringCenterInRectangle(spriteBatch, MainText, maaintxt, MainTextRect, Color.Black);

            PlayBtn2.Draw(spriteBatch);
            howTobtn.Draw(spriteBatch);
            spriteBatch.End();

            // If the game is transitioning on or off, fade it out to black.
            if (TransitionPosition > 0)
                ScreenManager.FadeBackBufferToBlack(1f - TransitionAlpha);
        }

    }
}
