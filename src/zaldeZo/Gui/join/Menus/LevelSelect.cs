/*
 * A scrolling page for one world of levels. LoadContent reads the world's status from storage and
 * then either prepares a lock screen or builds a grid of stage buttons. HandleInput turns a tap on
 * a button into a loading screen for that level's PlayScene, and Draw renders whichever state
 * LoadContent set up. WorldStatus decides which path all three take, and trial builds force worlds
 * from 3 onward to Locked. LoadContent must run before input or drawing, because Levels and the
 * textures stay null until then.
 */
using System;
using System.Collections.Generic;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Content;
using zaldeZo.Gui.join.LevelManagement;
using zaldeZo.Gui.Layout;
using GameStateManagement;
using zaldeZo.Audio;
using Microsoft.Xna.Framework.Input.Touch;

namespace zaldeZo.Gui.join.Menus
{
    public class LevelSelect : ScrollView
    {
        /// <summary>
        /// Layout uses a fixed 480x800 portrait space, and HandleInput scales touch points into
        /// that space.
        /// </summary>
        private Rectangle BgPosition = new Rectangle(0, 0, 480, 800);
        private Rectangle TitlePosition = new Rectangle(0, 80, 480, 64);
        private Rectangle TitleShadowPosition = new Rectangle(0, 42, 480, 64);
        private Rectangle SubTitleShadowPosition = new Rectangle(0, 112, 480, 40);
        private Rectangle SubTitlePosition = new Rectangle(0, 110, 480, 40);
        /// <summary>
        /// This is set only in the locked branches of LoadContent. Otherwise it stays the empty
        /// default rectangle, whose Contains check never matches.
        /// </summary>
        private Rectangle lockediconPos;
        private SpriteFont instructFont;
        private Texture2D BgImg;
        private Texture2D LockImg;
        private Texture2D borderImg;
        private Texture2D LevelBgImg;
        private Texture2D WhiteTexture;
        private Texture2D PerfectBadge;
        private Texture2D GoodBadge;
        private SpriteFont TitleFont, BtnFont;
        /// <summary>
        /// Read once at load time and possibly overwritten with Locked for trial builds, so later
        /// progress is not seen until LoadContent runs again.
        /// </summary>
        private Storage.StorageManager.WorldStatus WorldStatus;
        private int World;
        /// <summary>
        /// Stays null for a locked world, which is why HandleInput and Draw check WorldStatus
        /// before iterating it.
        /// </summary>
        private List<StageButton> Levels;
        private string Title;
        private ImageButton FacebookButton;
        Rectangle instr2Position;
        private string instrMsg;

        public LevelSelect(int world)
        {
            World = world;
        }

        public override void LoadContent(ContentManager Content)
        {
            BgImg = Content.Load<Texture2D>("background");
            WhiteTexture = Content.Load<Texture2D>("White");
            borderImg = Content.Load<Texture2D>("border");
            BtnFont = Content.Load<SpriteFont>("fnt/score32");
            WorldStatus = Storage.StorageManager.GetWorldStatus(World);
            TitleFont = Content.Load<SpriteFont>("fnt/score32");
            // Passes the global number of the world's last level to GetStageIndex. For example,
            // world 2 at 20 levels per world passes 40.
            Title = "Stage " + Constant.GetStageIndex(World * Constant.LevelPerWorld);
            if (WorldStatus == Storage.StorageManager.WorldStatus.Locked)
            {
                LockImg = Content.Load<Texture2D>("locked");
                lockediconPos = new Rectangle(160, 300, 166, 189);
                instructFont = Content.Load<SpriteFont>("fnt/score24");
                instr2Position = new Rectangle(0, 520, 480, 64);
                // For world 3 this reads "Finish stage 2 to unlock". The early return leaves
                // Levels and the button textures unloaded.
                instrMsg = ("Finish stage " + (World - 1) + " to unlock");
                return;
            }
            else if (Tool.TrialUtils.IsTrial && (World >= 3))
            {
                LockImg = Content.Load<Texture2D>("locked");
                lockediconPos = new Rectangle(160, 300, 166, 189);
                // Overwriting the status sends trial builds down the locked input and draw paths,
                // whatever the saved progress is.
                WorldStatus = Storage.StorageManager.WorldStatus.Locked;
                instructFont = Content.Load<SpriteFont>("fnt/score24");
                instr2Position = new Rectangle(0, 520, 480, 64);
                instrMsg = ("Finish stage " + (World - 1) + " to unlock");
                return;
            }
            LevelBgImg = Content.Load<Texture2D>("btn");
            
            PerfectBadge = Content.Load<Texture2D>("collect");
            GoodBadge = Content.Load<Texture2D>("collect3");
            Levels = new List<StageButton>();
            // Numbering starts at 1, so buttons read 1 to LevelPerWorld.
            for (int i = 1; i <= Constant.LevelPerWorld; i++)
            {
                StageButton level = new StageButton();
                level.NumberInWorld = "" + i;
                // Global level number across worlds. For example, with 20 levels per world, world
                // 2 button 1 is level 21.
                level.Number = (World - 1) * Constant.LevelPerWorld + i;
                level.Status = Storage.StorageManager.GetStatusForLevel(level.Number);
                // Buttons sit in four columns and rows 102 pixels apart, from x 42 and y 230, each
                // 80 pixels square. For button 6, i-1 is 5, which gives column 1 and row 1, so the
                // button sits at (144, 332).
                level.Position = new Rectangle(((i - 1) % 4) * 102 + 42, ((i - 1) / 4) * 102 + 230, 80, 80);
                // The label box starts 10 pixels lower than the button, which shifts the centred
                // number down.
                level.LabelPosition = new Rectangle(level.Position.X, level.Position.Y + 10, 80, 70);
                // The badge is 16x16, inset 7 pixels from the button's top-right corner. For the
                // button at x 144, Right is 224, so the badge lands at x 201, y 339.
                level.PerfectPosition = new Rectangle(level.Position.Right - 7 - 16, level.Position.Y + 7, 16, 16);
                Levels.Add(level);
            }
        }


        public override void HandleInput(GameStateManagement.InputState input)
        {
            foreach (GestureSample gesture in input.Gestures)
            {
                // Positions are scaled into the 480x800 layout space before any hit test.
                var LocationScale = TouchPortScaler.InputLocationScale(new Vector2(gesture.Position.X, gesture.Position.Y));
                if (gesture.GestureType == GestureType.Tap)
                {
                    // In a locked trial world, a tap on the lock icon only plays the button sound.
                    if (Tool.TrialUtils.IsTrial && WorldStatus == Storage.StorageManager.WorldStatus.Locked)
                    {
                        if (lockediconPos.Contains(LocationScale.X, LocationScale.Y))
                        {
                            AudioEffectManager.PlayButton();
                        }

                    }

                    // Only unlocked worlds have a Levels list. A button containing the tap loads
                    // PlayScene with that button's global level number.
                    if (WorldStatus != Storage.StorageManager.WorldStatus.Locked)
                    {
                        foreach (StageButton level in Levels)
                        {
                            if (level.Position.Contains(LocationScale.X, LocationScale.Y))
                            {
                                AudioEffectManager.PlayButton();
                                LoadingScreen.Load(
                                    ScreenManager,
                                    false,
                                    PlayerIndex.One,
                                    new PlayScene(level.Number));
                            }
                        }
                    }

                }
            }
        }

        #region Update and Draw


        /// <summary>
        /// Updates the menu.
        /// </summary>
        public override void Update(GameTime gameTime)
        {


        }


        /// <summary>
        /// Draws the menu.
        /// </summary>
        public override void Draw(SpriteBatch spriteBatch)
        {
            // Locked worlds get a red-tinted background, a border, the lock icon and the unlock
            // hint, and Levels is never touched.
            if (WorldStatus == Storage.StorageManager.WorldStatus.Locked)
            {
                spriteBatch.Draw(BgImg, BgPosition, Color.Red);
                spriteBatch.Draw(borderImg, BgPosition, Color.White);
                spriteBatch.Draw(LockImg, lockediconPos, Color.White);
                Tool.Utils.DrawStringCenterInRectangle(spriteBatch, instructFont, instrMsg, instr2Position, Color.White);
            }
            else
            {
                spriteBatch.Draw(BgImg, BgPosition, Color.White);
                foreach (StageButton stage in Levels)
                {
                    // Locked levels draw black. WellDone and Perfect levels add a highlight and a
                    // badge, collect3 for WellDone and collect for Perfect. A status with no case
                    // draws nothing.
                    switch (stage.Status)
                    {
                        case Storage.StorageManager.LevelStatus.Locked:
                            spriteBatch.Draw(LevelBgImg, stage.Position, Color.Black);
                            Tool.Utils.DrawStringCenterInRectangle(spriteBatch, BtnFont, stage.NumberInWorld, stage.LabelPosition, Color.Black);
                            break;
                        case Storage.StorageManager.LevelStatus.WellDone:
                            // Multiplying by 0.4f scales every channel, alpha included, giving a
                            // faint translucent fill under the button image.
                            spriteBatch.Draw(WhiteTexture, stage.Position, Color.White * 0.4f);
                            spriteBatch.Draw(LevelBgImg, stage.Position, Color.White);
                            spriteBatch.Draw(GoodBadge, stage.PerfectPosition, Color.White);
                            Tool.Utils.DrawStringCenterInRectangle(spriteBatch, BtnFont, stage.NumberInWorld, stage.LabelPosition, Color.Black);
                            break;
                        case Storage.StorageManager.LevelStatus.Perfect:
                            spriteBatch.Draw(WhiteTexture, stage.Position, Color.White * 0.4f);
                            spriteBatch.Draw(LevelBgImg, stage.Position, Color.White);
                            spriteBatch.Draw(PerfectBadge, stage.PerfectPosition, Color.White);
                            Tool.Utils.DrawStringCenterInRectangle(spriteBatch, BtnFont, stage.NumberInWorld, stage.LabelPosition, Color.Black);
                            break;
                    }
                }

            }

			// The title is drawn last so that it sits on top of either layout.
			Tool.Utils.DrawStringCenterInRectangle(spriteBatch, TitleFont, Title, TitlePosition, Color.Black);
        }


        #endregion
    }
}
