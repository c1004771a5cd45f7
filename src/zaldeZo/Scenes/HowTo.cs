/*
 * Shows a fixed instructions screen with a title, two captions each paired with an image, and a
 * Back button, all laid out on a 480x800 reference grid scaled to the real screen size in Globals.
 * LoadContent must run before HandleInput, Update or Draw, because it creates the fonts, sprites
 * and button that those methods use. HandleInput turns the platform back button, the Escape key or
 * a released Back button into a switch to a new Menu scene. Update only advances the button, and
 * Draw paints everything inside one sprite batch.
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

namespace zaldeZo.Scenes
{
    class HowTo : Scene
    {
        public HowTo()
        {
            // Only tap gestures are requested for this scene, and the 0.3-second transition
            // applies both when the scene comes on and when it leaves.
            this.EnabledGestures = GestureType.Tap;
            base.TransitionOnTime = TimeSpan.FromSeconds(0.3f);
            base.TransitionOffTime = TimeSpan.FromSeconds(0.3f);
        }

        public override void LoadContent()
        {
            // The manager is created once and reused if LoadContent runs again. It belongs to this
            // scene and is released in Dispose, while the atlas sprites loaded below are shared
            // and are not disposed here.
            if (this.Content == null)
            {
                // base.ScreenManager must already be set at this point, since its Game supplies
                // the services the manager needs.
                this.Content = new ContentManager(base.ScreenManager.Game.Services, "Content");
            }
            this.BgSprite = SharAtlasManager.GetSprite("background");
            this.btnSprite = SharAtlasManager.GetSprite("button");
            this.instrSprite = SharAtlasManager.GetSprite("instr1");
            this.instr2Sprite = SharAtlasManager.GetSprite("instr2");
            this.TitleFont = this.Content.Load<SpriteFont>("fnt/score32");
            this.InstrMsgFont = this.Content.Load<SpriteFont>("fnt/score16");
            // Every layout value is authored for 480x800 and scaled as value*SCR_WIDTH/480 or
            // value*SCR_HEIGHT/800, multiplying first so integer division keeps precision. With
            // SCR_WIDTH 720, x = 140*720/480 = 210, whereas 140/480 alone would truncate to 0.
            this.menuPos2 = new Rectangle((140 * Globals.SCR_WIDTH) / 480, (680 * Globals.SCR_HEIGHT) / 800, (220 * Globals.SCR_WIDTH) / 480, (55 * Globals.SCR_HEIGHT) / 800);
            this.backBtn = new ImageButton();
            this.backBtn.Label = "Back";
            this.backBtn.Icon = this.btnSprite;
            this.backBtn.IconColor = Color.Black;
            this.backBtn.LabelPosition = new Rectangle((220 * Globals.SCR_WIDTH) / 480, (685 * Globals.SCR_HEIGHT) / 800, (264 * Globals.SCR_WIDTH) / 480, (44 * Globals.SCR_HEIGHT) / 800);
            this.backBtn.IconPosition = this.menuPos2;
            // The touch rectangle repeats the numbers of menuPos2, so the area that reacts lines
            // up with the drawn icon. Move both together when relocating the button.
            this.backBtn.TouchRect = new Rectangle(
                (140 * Globals.SCR_WIDTH) / 480, 
                (680 * Globals.SCR_HEIGHT) / 800, 
                (220 * Globals.SCR_WIDTH) / 480, 
                (55 * Globals.SCR_HEIGHT) / 800);
            this.backBtn.TextColor = Color.White;
            this.backBtn.Font = this.Content.Load<SpriteFont>("fnt/score18");
        }

        public override void HandleInput(InputHelper input)
        {
            // Input is ignored whenever base.IsActive is false.
            if (!base.IsActive)
            {
                return;
            }
            PlayerIndex playerIndex;
            // The platform back button and Escape leave at once. The return stops the Back button
            // from also reacting in the same frame and requesting a second Menu.
            if (input.HandleBackButton(base.ControllingPlayer, out playerIndex) || input.IsNewKeyPress(Microsoft.Xna.Framework.Input.Keys.Escape))
            {
                ScreenSwitch.Load(base.ScreenManager, false, new PlayerIndex?(PlayerIndex.One), new Scene[]
                {
                    new zaldeZo.Scenes.Menus.Menu()
                });
                return;
            }
            this.backBtn.HandleInput(input);
            // The Menu switch is requested first and the click sound plays after it. Both happen
            // only in a frame where the button reports Released.
            if (this.backBtn.State == BtnState.Released)
            {
                ScreenSwitch.Load(base.ScreenManager, false, new PlayerIndex?(PlayerIndex.One), new Scene[]
                {
                    new zaldeZo.Scenes.Menus.Menu()
                });
                zaldeZo.Audio.AudioEffectManager.PlayButton();
            }
        }

        public override void Update(GameTime gameTime, bool otherScreenHasFocus, bool coveredByOtherScreen)
        {
            // base.Update runs every frame even while the scene is inactive. Only the button's own
            // update is skipped then.
            base.Update(gameTime, otherScreenHasFocus, coveredByOtherScreen);
            if (!base.IsActive)
            {
                return;
            }
            this.backBtn.Update(gameTime);

        }

        public override void Draw(GameTime gameTime)
        {
            SpriteBatch spriteBatch = base.ScreenManager.SpriteBatch;
            // Deferred mode draws in call order, so the background goes first and each later item
            // paints over it. Nothing appears until End is reached.
            spriteBatch.Begin(SpriteSortMode.Deferred, null, null, null, null, null, null);
            spriteBatch.Draw(this.BgSprite, this.BgRect, Color.White);

            spriteBatch.DrawStringCenterInRectangle(this.TitleFont, this.titleTxt, this.TitlePosition, Color.Black);
            spriteBatch.DrawStringCenterInRectangle(this.InstrMsgFont, this.instTxt1, this.instrRect, Color.Black);
            spriteBatch.Draw(this.instrSprite, this.instrTextureRect, Color.White);


            spriteBatch.DrawStringCenterInRectangle(this.InstrMsgFont, this.instrTxt2, this.instr2Rect, Color.Black);
            spriteBatch.Draw(this.instr2Sprite, this.instr2TextureRect, Color.White);

            // The button is drawn last so no other sprite covers it.
            this.backBtn.Draw(spriteBatch);

            spriteBatch.End();
        }

        public override void Dispose()
        {
            // Content is still null if LoadContent never ran, hence the null-conditional call.
            Content?.Dispose();
            base.Dispose();
        }

        static Random rand = new Random();
        Rectangle menuPos2;  // btn back
        ImageButton backBtn;

        // Background
        private Rectangle BgRect = new Rectangle(
            0, 
            0, 
            Globals.SCR_WIDTH, 
            Globals.SCR_HEIGHT);

        // title
        private Rectangle TitlePosition = new Rectangle(
            0,
            (80 * Globals.SCR_HEIGHT)/800,
            Globals.SCR_WIDTH,
            (64 * Globals.SCR_HEIGHT)/800);

        private string titleTxt = "How to Play";

        // The first instruction image texture and position
        private Rectangle instrRect = new Rectangle(
            0,
            (160 * Globals.SCR_HEIGHT)/800,
            Globals.SCR_WIDTH, 
            (64 * Globals.SCR_HEIGHT)/800);

        private string instTxt1 = "One Touch only !!";

        /// <summary>
        /// Like the other field rectangles, this one is computed when the HowTo object is
        /// constructed, using the screen size in Globals at that moment. The first image spans
        /// reference x 60 to 440 and y 220 to 412.
        /// </summary>
        private Rectangle instrTextureRect = new Rectangle(
            (60 * Globals.SCR_WIDTH)/480,
            (220 * Globals.SCR_HEIGHT)/800, 
            (380 * Globals.SCR_WIDTH)/480, 
            (192 * Globals.SCR_HEIGHT)/800);


        // The second instruction image texture and position
        private Rectangle instr2Rect = new Rectangle(
            0,
            (410 * Globals.SCR_HEIGHT)/800,
            Globals.SCR_WIDTH, 
            (64 * Globals.SCR_HEIGHT)/800);

        private string instrTxt2 = "Crossing is not allowed";

        private Rectangle instr2TextureRect = new Rectangle(
            (60 * Globals.SCR_WIDTH)/480,
            (480 * Globals.SCR_HEIGHT)/800,
            (380 * Globals.SCR_WIDTH)/480, 
            (192 * Globals.SCR_HEIGHT)/800);

        // The sizes and positions of the icon and AppStore link
        private Rectangle AppIconPosition = new Rectangle(
            (112 * Globals.SCR_WIDTH)/480, 
            (340 * Globals.SCR_HEIGHT)/800, 
            (256 * Globals.SCR_WIDTH)/480, 
            (256 * Globals.SCR_HEIGHT)/800);

        private Rectangle AppStoreLinkPosition = new Rectangle(
            (72 * Globals.SCR_WIDTH)/480, 
            (675 * Globals.SCR_HEIGHT)/800,
            (345 * Globals.SCR_WIDTH)/480, 
            (36 * Globals.SCR_HEIGHT)/800);

        /// <summary>
        /// Created in LoadContent and disposed in Dispose. The fonts loaded through it share its
        /// lifetime.
        /// </summary>
        ContentManager Content;
        SpriteFont TitleFont; // Title font
        SpriteFont InstrMsgFont; // MSG font

        Sprite2D BgSprite;
        Sprite2D btnSprite; // btn
        Sprite2D instrSprite;
        Sprite2D instr2Sprite;

    }
}
