/*
 * Offers the player a rewarded video which, by its on-screen text, pauses full-screen ads for an
 * hour, and then returns to the level it was opened from. The constructor stores that level
 * number. LoadContent builds the fonts, shared atlas sprites and the Yes and Back buttons, which
 * HandleInput, Update and Draw rely on. HandleInput asks AdWrapper to show the video when Yes is
 * released and the ad state allows it. Draw reads the same AdWrapper state each frame to pick
 * either a red status message or the Yes button. Back, the platform back button or Escape all
 * switch to a new PlayScene for the stored level.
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
    class PausePane : Scene
    {
        /// <summary>
        /// p is the level to resume. It is kept in Level and passed to the PlayScene built when
        /// this scene is left.
        /// </summary>
        public PausePane(int p)
        {
            // Only taps are requested, with 0.3-second transitions in and out.
            this.EnabledGestures = GestureType.Tap;
            base.TransitionOnTime = TimeSpan.FromSeconds(0.3);
            base.TransitionOffTime = TimeSpan.FromSeconds(0.3);
            Level = p;
        }

        public override void LoadContent()
        {
            // Created once and reused if LoadContent runs again. This scene owns the manager and
            // disposes it in Dispose, while the atlas sprites below are shared and stay alive.
            if (this.Content == null)
            {
                this.Content = new ContentManager(base.ScreenManager.Game.Services, "Content");
            }
            this.bgSpr = SharAtlasManager.GetSprite("background");
            this.TitleFont = this.Content.Load<SpriteFont>("fnt/score32");
            this.InstrMsgFont = this.Content.Load<SpriteFont>("fnt/score16");
            this.clockSpr = SharAtlasManager.GetSprite("clock");
            this.btnSprite = SharAtlasManager.GetSprite("button");


            // Yes sits at reference y 580 and Back at y 680, both 220 by 55 units from x 140. With
            // SCR_HEIGHT 1600, Yes starts at 580*1600/800 = 1160 pixels and is 55*1600/800 = 110
            // pixels tall.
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
            // Same numbers as menuPos1, so the reacting area of Yes matches its drawn icon. Change
            // both together.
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
            // No input is handled while base.IsActive is false.
            if (!base.IsActive)
            {
                return;
            }
            PlayerIndex playerIndex;
            // The platform back button and Escape resume the stored level at once. The return
            // keeps either button from acting on this frame's input as well.
            if (input.HandleBackButton(base.ControllingPlayer, out playerIndex) || input.IsNewKeyPress(Microsoft.Xna.Framework.Input.Keys.Escape))
            {
                ScreenSwitch.Load(base.ScreenManager, false, new PlayerIndex?(PlayerIndex.One), new Scene[]
                {
                    new PlayScene(Level)
                });
                return;
            }
            // Both buttons see the same input. The Back check runs before the video check.
            this.backBtn.HandleInput(input);
            this.Rewardbtn.HandleInput(input);


            if (this.backBtn.State == BtnState.Released)
            {
                ScreenSwitch.Load(base.ScreenManager, false, new PlayerIndex?(PlayerIndex.One), new Scene[]
                {
                    new PlayScene(Level)
                });
                zaldeZo.Audio.AudioEffectManager.PlayButton();
            }
            // Only requests the video, and only while Draw shows the button. The result is read
            // back from AdWrapper each frame in Draw.
            if (Rewardbtn.State == BtnState.Released && !AdWrapper.hasRewardAdError() && !AdWrapper.RewardSkipped() && !AdWrapper.isAdPaused())
            {
                AdWrapper.ShowRewardAd();
            }

        }

        /// <summary>
        /// Unlike HandleInput, Update has no IsActive check, so both buttons advance in every frame
        /// the scene is updated.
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
            // Deferred mode draws in call order. The background comes first, and later text,
            // images and buttons paint over it.
            spriteBatch.Begin(SpriteSortMode.Deferred, null, null, null, null, null, null);
            spriteBatch.Draw(this.bgSpr, this.BgRect, Color.White);

            spriteBatch.DrawStringCenterInRectangle(this.TitleFont, this.titleTxt, this.TitlePosition, Color.Black);

            spriteBatch.DrawStringCenterInRectangle(this.InstrMsgFont, this.instTxt1, this.instrRect, Color.Black);
            spriteBatch.Draw(this.clockSpr, this.instrTextureRect, Color.White);

            spriteBatch.DrawStringCenterInRectangle(this.InstrMsgFont, this.instrTxt2, this.instr2Rect, Color.Black);

            // The branches are tested in priority order: error, then skipped, then paused. Yes is
            // drawn only when none of them holds. If AdWrapper reports both an error and a pause,
            // only the error text shows and Yes stays hidden. The same three flags guard
            // ShowRewardAd in HandleInput.
            if (AdWrapper.hasRewardAdError())
            {
                // statusMsg is assigned just before it is drawn in each branch, so text from an
                // earlier frame is never shown.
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

            // Back is drawn last, above everything else.
            this.backBtn.Draw(spriteBatch);

            spriteBatch.End();
        }

        public override void Dispose()
        {
            // Content is null if LoadContent never ran, hence the null-conditional call.
            Content?.Dispose();
            base.Dispose();
        }

        static Random rand = new Random();

        Sprite2D btnSprite;
        Rectangle menuPos1; // reward
        Rectangle menuPos2;  // btn back
        ImageButton backBtn;
        ImageButton Rewardbtn;

        // Background
        private Rectangle BgRect = new Rectangle(
            0,
             0,
             Globals.SCR_WIDTH,
             Globals.SCR_HEIGHT);

        // title
        private Rectangle TitlePosition = new Rectangle(
            0,
            (80 * Globals.SCR_HEIGHT) / 800,
            Globals.SCR_WIDTH,
            (64 * Globals.SCR_HEIGHT) / 800);

        private string titleTxt = "Pause Full Screen Ads";

        private Rectangle MoreRect = new Rectangle(
            0,
            (120 * Globals.SCR_HEIGHT) / 800,
            Globals.SCR_WIDTH,
            (64 * Globals.SCR_HEIGHT) / 800);

        private string MorelvelTxt = "Swipe Left For move Levels";

        // The first instruction image position
        private Rectangle instrTextureRect = new Rectangle(
            (120 * Globals.SCR_WIDTH) / 480,
            (200 * Globals.SCR_HEIGHT) / 800,
            (200 * Globals.SCR_WIDTH) / 480,
            (200 * Globals.SCR_HEIGHT) / 800);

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
        /// Slot for the red AdWrapper status line, starting at reference y 520, just above the Yes
        /// button's row at 580.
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
        /// Owned by this scene: created in LoadContent, disposed in Dispose.
        /// </summary>
        ContentManager Content;
        SpriteFont TitleFont; // Title font
        SpriteFont InstrMsgFont; // MSG font

        /// <summary>
        /// Both come from the shared atlas, so Dispose does not release them.
        /// </summary>
        Sprite2D bgSpr;
        Sprite2D clockSpr;

        /// <summary>
        /// Last status text chosen by Draw. It is only read within the same Draw branch that set
        /// it.
        /// </summary>
        string statusMsg;

        /// <summary>
        /// Set only by the constructor. It is the level that Back, the platform back button and
        /// Escape resume.
        /// </summary>
        private int Level;
    }
}
