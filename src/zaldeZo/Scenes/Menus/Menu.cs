/*
 * The main menu scene draws a background and title and offers two image buttons, one leading to
 * stage selection for world 1 and one leading to the how-to-play scene. Back or Escape exits
 * through the screen manager. Each frame HandleInput lets each button process input and reacts
 * when its state is Released, and Update advances the buttons' own timing only while the menu is
 * active. Fonts come from a ContentManager owned by the menu, and sprites come from the shared
 * atlas; LoadContent must run before input, update or draw, because the buttons are created there.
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
using Ads;
using zaldeZo.Audio;
using zaldeZo.Gui.Layout;


namespace zaldeZo.Scenes.Menus
{
    public class Menu : Scene
    {
        #region Fields

        /// <summary>
        /// Created on the first LoadContent and reused afterwards; Dispose releases it.
        /// </summary>
        ContentManager Content;

        SpriteFont playFont;
        SpriteFont HowtoFont;
        SpriteFont MainText;

        Rectangle BgRect = new Rectangle(0, 0, Globals.SCR_WIDTH, Globals.SCR_HEIGHT);
        /// <summary>
        /// The title "Doodle Lines" is centred inside this rectangle, which is set in LoadContent.
        /// </summary>
        Rectangle MainTextRect;

        string maaintxt = "Doodle Lines";

        Sprite2D btnSprite;
        Sprite2D BgSprite;

        Rectangle SubTitlePosition1 = new Rectangle(96, 220, 100, 32);
        Rectangle SubTitlePosition2 = new Rectangle(206, 220, 100, 32);
        Rectangle FreeBannerPosition = new Rectangle(0, 0, 160, 160);
        /// <summary>
        /// Button icon rectangles; each button's touch rectangle has the same bounds as its icon,
        /// so the visible art is exactly the hit area.
        /// </summary>
        Rectangle menuPos1;
        Rectangle menuPos2;
        Rectangle menuPos3;
        ImageButton PlayBtn2;
        ImageButton howTobtn;

        #endregion

        public Menu()
        {
            EnabledGestures = GestureType.Tap;
            // The menu fades in quickly (0.1 s) and fades out more slowly (0.3 s).
            TransitionOnTime = TimeSpan.FromSeconds(.1);
            TransitionOffTime = TimeSpan.FromSeconds(.3);
        }

        #region Initialization

        public override void LoadContent()
        {
            if (Content == null)
            {
                Content = new ContentManager(ScreenManager.Game.Services, "Content");
            }

            BgSprite = AtlasManager.SharAtlasManager.GetSprite("background");

            btnSprite = AtlasManager.SharAtlasManager.GetSprite("button");
            // Three sizes are loaded, one each for the title (32), the Play label (24) and the How
            // to Play label (18).
            MainText = Content.Load<SpriteFont>("fnt/score32");
            playFont = Content.Load<SpriteFont>("fnt/score24");
            HowtoFont = Content.Load<SpriteFont>("fnt/score18");

            MainTextRect = new Rectangle(140, 200, 220, 70);

            menuPos1 = new Rectangle(140, 400, 220, 55);
            PlayBtn2 = new ImageButton();
            PlayBtn2.Label = "Play";
            PlayBtn2.Icon = btnSprite;
            PlayBtn2.IconColor = Color.White;
            // The label is placed inside the button, offset from the icon's top-left corner by
            // (70, 10).
            PlayBtn2.LabelPosition = new Rectangle(210, 410, 264, 44);
            PlayBtn2.IconPosition = menuPos1;
            PlayBtn2.TouchRect = new Rectangle(140, 400, 220, 55);
            PlayBtn2.TextColor = Color.White;
            PlayBtn2.Font = playFont;

            // The second button sits 100 pixels below the first, with the same 220 by 55 size.
            menuPos2 = new Rectangle(140, 500, 220, 55);
            howTobtn = new ImageButton();
            howTobtn.Label = "How to Play";
            howTobtn.Icon = btnSprite;
            howTobtn.IconColor = Color.White;
            // The longer label starts further left (offset 40) so it fits inside the same button
            // width.
            howTobtn.LabelPosition = new Rectangle(180, 505, 264, 44);
            howTobtn.IconPosition = menuPos2;
            howTobtn.TouchRect = new Rectangle(140, 500, 220, 55);
            howTobtn.TextColor = Color.White;
            howTobtn.Font = HowtoFont;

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
            // Either the platform back button or the Escape key closes the whole game from this
            // menu.
            if (input.HandleBackButton(ControllingPlayer, out player) || input.IsNewKeyPress(Keys.Escape))
            {
                ScreenManager.Exit();
                return;
            }

            // Each button must receive input before its State is read, or the Released check would
            // use the previous frame's state.
            PlayBtn2.HandleInput(input);
            if (PlayBtn2.State == BtnState.Released)
            {
                // The scene switch is requested before the click sound; stage selection always
                // opens on world 1.
                ScreenSwitch.Load(ScreenManager, false, PlayerIndex.One, new Scene[] { new StageSelect(1) });
                AudioEffectManager.PlayButton();
            }

            // Both buttons are checked on the same frame, so if both report Released, both
            // switches are requested in order.
            howTobtn.HandleInput(input);
            if (howTobtn.State == BtnState.Released)
            {
                ScreenSwitch.Load(ScreenManager, false, PlayerIndex.One, new Scene[] { new HowTo() });
                AudioEffectManager.PlayButton();
            }

        }
        #endregion

        #region Update

        public override void Update(GameTime gameTime, bool otherScreenHasFocus, bool coveredByOtherScreen)
        {
            base.Update(gameTime, otherScreenHasFocus, coveredByOtherScreen);

            // Buttons stop updating whenever another screen is on top or the menu is in
            // transition.
            if (!IsActive)
                return;

            PlayBtn2.Update(gameTime);
            howTobtn.Update(gameTime);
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

            sb.Draw(BgSprite, BgRect, Color.White);

            // The title is drawn after the background and before the buttons, so the buttons are
            // layered on top.
            Tool.Utils.DrawStringCenterInRectangle(sb, MainText, maaintxt, MainTextRect, Color.Black);
            PlayBtn2.Draw(sb);
            howTobtn.Draw(sb);

            sb.End();

            // The darkness is 1 minus TransitionAlpha, zero once the menu is fully on screen.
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
