/*
 * Presents a rewarded-video offer as a screen that leads back to the main Menu rather than into a
 * level. LoadContent loads the background and clock images as textures through the scene's own
 * ContentManager, takes the button image from the shared atlas, and builds Yes and Back buttons
 * that HandleInput, Update and Draw depend on. HandleInput asks AdWrapper to play the video only
 * while no error, skip or pause is reported. Draw reads those same AdWrapper flags each frame to
 * show a red status line or the Yes button. Back, the platform back button or Escape each switch
 * to a new Menu scene.
 */
using System;
using PRIROVEX;
using PRIROVEX.Peripherals;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Content;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Input.Touch;
using static PRIROVEX.AtlasManager;
using Tool;
using zaldeZo.Gui;
using zaldeZo.Scenes.Menus;
using Ads;

namespace zaldeZo.Scenes
{
    class PauseReward : Scene
    {
        public PauseReward()
        {
            // Only taps are requested, and transitions last 0.3 seconds each way.
            this.EnabledGestures = GestureType.Tap;
            base.TransitionOnTime = TimeSpan.FromSeconds(0.3);
            base.TransitionOffTime = TimeSpan.FromSeconds(0.3);
        }

        public override void LoadContent()
        {
            // Created once and reused on a repeated LoadContent. Unlike atlas sprites, the
            // textures loaded below belong to this manager and are released with it in Dispose.
            if (this.Content == null)
            {
                // base.ScreenManager must be set by now, since its Game provides the content
                // services.
                this.Content = new ContentManager(base.ScreenManager.Game.Services, "Content");
            }
            this.BackgroundTexture = this.Content.Load<Texture2D>("background");
            this.TitleFont = this.Content.Load<SpriteFont>("fnt/score32");
            this.InstrMsgFont = this.Content.Load<SpriteFont>("fnt/score16");
            this.instrTexture = this.Content.Load<Texture2D>("clock");
            this.buttonBg = this.Content.Load<Texture2D>("button");
            // The buttons draw this atlas sprite, not a texture from Content.
            this.btnSprite = SharAtlasManager.GetSprite("button");
       
            // Layout uses the 480x800 reference grid, scaled with multiplication before integer
            // division. With SCR_WIDTH 960, x = 140*960/480 = 280 and width = 220*960/480 = 440.
            this.menuPos1 = new Rectangle(
                (140 * Globals.SCR_WIDTH) / 480,
                580 * Globals.SCR_HEIGHT / 800,
                (220 * Globals.SCR_WIDTH) / 480,
                (55 * Globals.SCR_HEIGHT) / 800);
            this.Rewardbtn = new ImageButton();
            this.Rewardbtn.Label = "Yes";
            this.Rewardbtn.Icon = this.btnSprite;
            this.Rewardbtn.IconColor = Color.Black;
            this.Rewardbtn.LabelPosition = new Rectangle(
                (220 * Globals.SCR_WIDTH) / 480,
                585 * Globals.SCR_HEIGHT / 800,
                (264 * Globals.SCR_WIDTH) / 480,
                (44 * Globals.SCR_HEIGHT) / 800);
            this.Rewardbtn.IconPosition = this.menuPos1;
            // Same numbers as menuPos1, so the Yes touch area matches the drawn icon. Keep them in
            // step.
            this.Rewardbtn.TouchRect = new Rectangle(
                (140 * Globals.SCR_WIDTH) / 480,
                580 * Globals.SCR_HEIGHT / 800,
                (220 * Globals.SCR_WIDTH) / 480,
                (55 * Globals.SCR_HEIGHT) / 800);
            this.Rewardbtn.TextColor = Color.White;
            this.Rewardbtn.Font = this.Content.Load<SpriteFont>("fnt/score18");
          
            this.menuPos2 = new Rectangle(
                (140 * Globals.SCR_WIDTH) / 480,
                680 * Globals.SCR_HEIGHT / 800,
                (220 * Globals.SCR_WIDTH) / 480,
                (55 * Globals.SCR_HEIGHT) / 800);
            this.backBtn = new ImageButton();
            this.backBtn.Label = "Back";
            this.backBtn.Icon = this.btnSprite;
            this.backBtn.IconColor = Color.Black;
            this.backBtn.LabelPosition = new Rectangle(
                (220 * Globals.SCR_WIDTH) / 480,
                685 * Globals.SCR_HEIGHT / 800,
                (264 * Globals.SCR_WIDTH) / 480,
                (44 * Globals.SCR_HEIGHT) / 800);
            this.backBtn.IconPosition = this.menuPos2;
            // Same numbers as menuPos2, keeping the Back touch area on its icon.
            this.backBtn.TouchRect = new Rectangle(
                (140 * Globals.SCR_WIDTH) / 480,
                680 * Globals.SCR_HEIGHT / 800,
                (220 * Globals.SCR_WIDTH) / 480,
                (55 * Globals.SCR_HEIGHT) / 800);
            this.backBtn.TextColor = Color.White;
            this.backBtn.Font = this.Content.Load<SpriteFont>("fnt/score18");
        }

        public override void HandleInput(InputHelper input)
        {
            // All input is skipped while base.IsActive is false.
            if (!base.IsActive)
            {
                return;
            }
            PlayerIndex playerIndex;
            // The platform back button or Escape goes straight to a new Menu. The return stops the
            // buttons from acting on the same frame's input.
            if (input.HandleBackButton(base.ControllingPlayer, out playerIndex) || input.IsNewKeyPress(Microsoft.Xna.Framework.Input.Keys.Escape))
            {
                ScreenSwitch.Load(base.ScreenManager, false, new PlayerIndex?(PlayerIndex.One), new Scene[]
                {
                    new zaldeZo.Scenes.Menus.Menu()
                });
                return;
            }
            // Both buttons get this frame's input, and the Back check is evaluated before the
            // video check.
            this.backBtn.HandleInput(input);
            this.Rewardbtn.HandleInput(input);


            if (this.backBtn.State == BtnState.Released)
            {
                ScreenSwitch.Load(base.ScreenManager, false, new PlayerIndex?(PlayerIndex.One), new Scene[]
                {
                    new zaldeZo.Scenes.Menus.Menu()
                });
                zaldeZo.Audio.AudioEffectManager.PlayButton();
            }
            // This only starts the video, and only while Draw shows the button. The outcome is
            // read back from AdWrapper in Draw.
            if(Rewardbtn.State == BtnState.Released && !AdWrapper.hasRewardAdError() && !AdWrapper.RewardSkipped() && !AdWrapper.isAdPaused())
            {
                AdWrapper.ShowRewardAd();
            }
           
        }

        /// <summary>
        /// There is no IsActive check here, so both buttons update in every frame this scene is
        /// updated, even while HandleInput ignores input.
        /// </summary>
        public override void Update(GameTime gameTime, bool otherScreenHasFocus, bool coveredByOtherScreen)
        {
            base.Update(gameTime, otherScreenHasFocus, coveredByOtherScreen);
            this.backBtn.Update(gameTime);
            this.Rewardbtn.Update(gameTime);

        }

        public override void Draw(GameTime gameTime)
        {
            SpriteBatch spriteBatch = base.ScreenManager.SpriteBatch;
            // Deferred mode draws in call order: background first, then everything else on top.
            spriteBatch.Begin(SpriteSortMode.Deferred, null, null, null, null, null, null);
            spriteBatch.Draw(this.BackgroundTexture, this.BgRect, Color.White);

            spriteBatch.DrawStringCenterInRectangle(this.TitleFont, this.titleTxt, this.TitlePosition, Color.Black);

            spriteBatch.DrawStringCenterInRectangle(this.InstrMsgFont, this.instTxt1, this.instrRect, Color.Black);
            // The clock image fills 200 by 200 reference units at x 120, y 200.
            spriteBatch.Draw(this.instrTexture, this.instrTextureRect, Color.White);

            spriteBatch.DrawStringCenterInRectangle(this.InstrMsgFont, this.instrTxt2, this.instr2Rect, Color.Black);

            // The checks run in order: error, skipped, paused. Only when all three are false is
            // Yes drawn. If AdWrapper reports a skip and a pause together, the skip message wins
            // and Yes stays hidden, matching the guard on ShowRewardAd in HandleInput.
            if (AdWrapper.hasRewardAdError())
            {
                // statusMsg is set right before each draw, so an old message never appears on a
                // later frame.
                statusMsg = "Error check your internet or try later";
                spriteBatch.DrawStringCenterInRectangle(this.InstrMsgFont, statusMsg, this.instr3Rect, Color.Red);
            }
            else if (AdWrapper.RewardSkipped())
            {
                statusMsg = "Video interrupted, please try later";
                spriteBatch.DrawStringCenterInRectangle(this.InstrMsgFont, statusMsg, this.instr3Rect, Color.Red);
            }
            // If Full Screen Ads is Paused and not reward
            else if (AdWrapper.isAdPaused())
            {
                statusMsg = "No Ads for 1 hour. Enjoy !!!";
                spriteBatch.DrawStringCenterInRectangle(this.InstrMsgFont, statusMsg, this.instr3Rect, Color.Red);
            }
            else
            {
                this.Rewardbtn.Draw(spriteBatch);
            }
            // show how for rewards
            spriteBatch.DrawStringCenterInRectangle(this.InstrMsgFont, this.instrTxt2, this.instr2Rect, Color.Black);

            // Back is drawn last, above all other sprites.
            this.backBtn.Draw(spriteBatch);

            spriteBatch.End();
        }

        public override void Dispose()
        {
            // Content stays null if LoadContent never ran, hence the null-conditional call.
            Content?.Dispose();
            base.Dispose();
        }

        static Random rand = new Random();

        Texture2D instrTexture;
        Texture2D buttonBg;
        Sprite2D btnSprite;
        Rectangle menuPos1; // reward
        Rectangle menuPos2;  // btn back
        ImageButton backBtn;
        ImageButton Rewardbtn;

        // Background
        Texture2D BackgroundTexture;

        /// <summary>
        /// Field rectangles are computed when the object is constructed, from the screen size in
        /// Globals at that time.
        /// </summary>
        private Rectangle BgRect = new Rectangle(
            0,
             0,
             Globals.SCR_WIDTH,
             Globals.SCR_HEIGHT);
        // The first instruction image position
        private Rectangle instrTextureRect = new Rectangle(
            (120 * Globals.SCR_WIDTH) / 480,
            (200 * Globals.SCR_HEIGHT) / 800,
            (200 * Globals.SCR_WIDTH) / 480,
            (200 * Globals.SCR_HEIGHT) / 800);

        // title
        private Rectangle TitlePosition = new Rectangle(
            0,
            (80 * Globals.SCR_HEIGHT) / 800,
            Globals.SCR_WIDTH,
            (64 * Globals.SCR_HEIGHT) / 800);

        private string titleTxt = "Pause Full Screen Ads";

        private Rectangle instrRect = new Rectangle(
            0,
            (420 * Globals.SCR_HEIGHT) / 800,
            Globals.SCR_WIDTH,
            (64 * Globals.SCR_HEIGHT) / 800);

        private string instTxt1 = "Watch A video to pause";

        // The second instruction image texture and position
        private Rectangle instr2Rect = new Rectangle(
            0,
            (440 * Globals.SCR_HEIGHT) / 800,
            Globals.SCR_WIDTH,
            (64 * Globals.SCR_HEIGHT) / 800);

        private string instrTxt2 = " Full screen Ads for 1 hour";
        /// <summary>
        /// Status line slot at reference y 520, used only for the red AdWrapper messages in Draw.
        /// </summary>
        private Rectangle instr3Rect = new Rectangle(
0,
(520 * Globals.SCR_HEIGHT) / 800,
Globals.SCR_WIDTH,
(64 * Globals.SCR_HEIGHT) / 800);

        private Rectangle instr2TextureRect = new Rectangle(
            (60 * Globals.SCR_WIDTH) / 480,
            (480 * Globals.SCR_HEIGHT) / 800,
            (380 * Globals.SCR_WIDTH) / 480,
            (192 * Globals.SCR_HEIGHT) / 800);

        // The sizes and positions of the icon and AppStore link
        private Rectangle AppIconPosition = new Rectangle(
            (112 * Globals.SCR_WIDTH) / 480,
            (340 * Globals.SCR_HEIGHT) / 800,
            (256 * Globals.SCR_WIDTH) / 480,
            (256 * Globals.SCR_HEIGHT) / 800);

        private Rectangle AppStoreLinkPosition = new Rectangle(
            (72 * Globals.SCR_WIDTH) / 480,
            (675 * Globals.SCR_HEIGHT) / 800,
            (345 * Globals.SCR_WIDTH) / 480,
            (36 * Globals.SCR_HEIGHT) / 800);

        /// <summary>
        /// Owned by this scene. Disposing it also frees the background and clock textures loaded
        /// through it.
        /// </summary>
        ContentManager Content;
        SpriteFont TitleFont; // Title font
        SpriteFont InstrMsgFont; // MSG font

        /// <summary>
        /// Status text picked by Draw each frame, and read only in the branch that assigned it.
        /// </summary>
        string statusMsg;
    }
}
