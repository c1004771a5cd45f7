/*
 * A screen that offers to show a rewarded ad for a given level through a single button used in two
 * steps. The first release shows the ad and changes both the message and the button label, and the
 * second release starts PlayScene for that level. Back returns to the main menu at any point. The
 * clicked flag ties the steps together, and LoadContent must run before the button is used, since
 * it is created there.
 */
using System;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Content;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Input;
using Microsoft.Xna.Framework.Input.Touch;
using PRIROVEX;
using PRIROVEX.Peripherals;
using zaldeZo.Gui;
using zaldeZo.Audio;
using PRIROVEX.Storage;

namespace zaldeZo.Scenes.Menus
{
    public class UnlockReward : Scene
    {
        #region Fields

        /// <summary>
        /// Created on the first LoadContent; the background texture and font are loaded through it
        /// and disposed with the screen.
        /// </summary>
        ContentManager Content;
        Sprite2D btnSprite;
        Rectangle BgRect = new Rectangle(0, 0, Globals.SCR_WIDTH, Globals.SCR_HEIGHT);
        public Texture2D BgImg;
        /// <summary>
        /// The message is centred in this 480-wide strip, 300 pixels from the top.
        /// </summary>
        private Rectangle WatchAdRect = new Rectangle(0, 300, 480, 64);
        /// <summary>
        /// Replaced with a thank-you text after the first button release.
        /// </summary>
        private string Msg = "Watch A video and unlock more levels";
        SpriteFont font;
        private string btnTxt = "Ok";
        private ImageButton unlockBtn;
        /// <summary>
        /// The button's icon rectangle; its touch rectangle uses the same bounds.
        /// </summary>
        Rectangle menuPos2 = new Rectangle(140, 480, 220, 55);

        /// <summary>
        /// False until the first release; after that, every further release loads the level instead
        /// of showing the ad again.
        /// </summary>
        private bool clicked = false;
        /// <summary>
        /// The level passed both to the rewarded ad call and to the PlayScene that follows.
        /// </summary>
        private int lvl;

        #endregion

        #region Initialization

        public UnlockReward(int level)
        {
            EnabledGestures = GestureType.Tap;
            TransitionOnTime = TimeSpan.FromSeconds(0.3);
            TransitionOffTime = TimeSpan.FromSeconds(0.3);
            lvl = level;
        }
        
        public override void LoadContent()
        {
            if (Content == null)
            {
                Content = new ContentManager(ScreenManager.Game.Services, "Content");
            }
             
            btnSprite  = AtlasManager.SharAtlasManager.GetSprite("button");
            // The background is loaded as its own texture rather than taken from the shared atlas
            // as the button sprite is.
            BgImg      = Content.Load<Texture2D>("background");
            font = Content.Load<SpriteFont>("fnt/score18");

            unlockBtn = new ImageButton();
            unlockBtn.Label = btnTxt;
            unlockBtn.Icon = btnSprite;
            unlockBtn.IconColor = Color.Black;
            // The label is offset (80, 5) from the button's top-left corner.
            unlockBtn.LabelPosition = new Rectangle(220, 485, 264, 44);
            unlockBtn.IconPosition = menuPos2;
            unlockBtn.TouchRect = new Rectangle(140, 480, 220, 55);
            unlockBtn.TextColor = Color.White;
            unlockBtn.Font = font;
        }

        public override void UnloadContent()
        {
            base.UnloadContent();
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
                ScreenSwitch.Load(ScreenManager, false, PlayerIndex.One, new Scene[] { new Menu() });
                return;
            }

            // The button must process input before its Released state is checked.
            unlockBtn.HandleInput(input);
            if (unlockBtn.State == BtnState.Released)
            {
                if (!clicked)
                {
                    // The flag is set before the ad is requested, so a second release on a later
                    // frame cannot request another ad.
                    clicked = true;
                    Ads.AdWrapper.ShowRewardAd(lvl);
                    Msg = "Thank you !!";
                    btnTxt = "Continue";
                    // The label must be set on the button itself; changing btnTxt alone would not
                    // update the text already copied into the button.
                    unlockBtn.Label = btnTxt;
                }
                else
                {
                    ScreenSwitch.Load(ScreenManager, false, PlayerIndex.One, new Scene[] { new PlayScene(lvl) });
                }
            }
        }
        #endregion

        #region Update

        public override void Update(GameTime gameTime, bool otherScreenHasFocus, bool coveredByOtherScreen)
        {
            base.Update(gameTime, otherScreenHasFocus, coveredByOtherScreen);
            // The button keeps updating whether or not this screen is active.
            unlockBtn.Update(gameTime);
        }
        #endregion

        #region Draw

        public override void Draw(GameTime gameTime)
        {
            SpriteBatch sb = ScreenManager.SpriteBatch;

            sb.Begin(SpriteSortMode.Deferred,
                BlendState.AlphaBlend,
                null,
                null,
                null,
                null,
                null
            );

            sb.Draw(BgImg, BgRect, Color.White);

            // The current message is drawn after the background, so it reflects the change made
            // after the first release.
            Tool.Utils.DrawStringCenterInRectangle(sb, font, Msg, WatchAdRect, Color.Black);

            unlockBtn.Draw(sb);

            sb.End();

            // The darkness is 1 minus TransitionAlpha, applied only while the screen is fading in
            // or out.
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
