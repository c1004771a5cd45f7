/*
 * Shows the levels of one stage (World) as a screen inside a scroll view. LoadContent reads the
 * stage's saved status. A locked stage gets a lock icon and an unlock hint, and so does any stage
 * from 3 up in trial mode. Otherwise it builds a four-column grid with one button per level, each
 * holding its global level number and saved status. Both HandleInput overloads find the button
 * under a tap or left click, play the button sound and switch to PlayScene for that level. Draw
 * shows either the lock view or the grid, then the title and, while World is below 8, a swipe
 * hint.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Content;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Input;
using Microsoft.Xna.Framework.Input.Touch;
using PRIROVEX;
using static PRIROVEX.AtlasManager;
using PRIROVEX.Helpers;
using PRIROVEX.Peripherals;
using PRIROVEX.Storage;
using Tool;
using zaldeZo.Gui;
using zaldeZo.Gui.join.LevelManagement;
using zaldeZo.Audio;
using zaldeZo.Gui.Layout;

namespace zaldeZo.Scenes.Menus
{
    public class LevelSelect : ScrollView
    {
        private readonly Rectangle BgPosition = new Rectangle(0, 0, Globals.SCR_WIDTH, Globals.SCR_HEIGHT);
        Rectangle lockediconPos;
        SpriteFont instructFont;

        private readonly Rectangle TitleShadowPosition = new Rectangle(0, 42, 480, 64);
        private readonly Rectangle SubTitleShadowPosition = new Rectangle(0, 112, 480, 40);
        private readonly Rectangle SubTitlePosition = new Rectangle(0, 110, 480, 40);
        private readonly Rectangle TitleRect = new Rectangle(0, 80, 480, 64);
        private readonly Rectangle MoreRect = new Rectangle(0, 120, 480, 64);
        Sprite2D lockSpr;
        Sprite2D BgSpr;
        Sprite2D borderSpr;
        Sprite2D whiteTex;

        SpriteFont TitleFont;
        SpriteFont BtnFont;
        WorldStatus WorldStatus;
        /// <summary>
        /// Treated as 1-based: World 1 covers levels 1 to LevelPerWorld, and the lock hint names
        /// World - 1 as the stage to finish.
        /// </summary>
        int World;
        Sprite2D GoodSpr;
        List<StageButton> Levels;
        string Title;
        string MorelvelTxt = "Swipe Left For move Levels";
        SpriteFont MoreFnt;
        ImageButton FacebookButton;
        Rectangle instr2Position;
        string instrMsg;
        Sprite2D levelBgSpr;
        Sprite2D perfectSpr;

        public LevelSelect(int world)
        {
            World = world;
        }

        public override void LoadContent(ContentManager Content)
        {
            BgSpr = SharAtlasManager.GetSprite("background");
            whiteTex = SharAtlasManager.GetSprite("White");
            borderSpr = SharAtlasManager.GetSprite("border");
            BtnFont = Content.Load<SpriteFont>("fnt/score32");
            MoreFnt = Content.Load<SpriteFont>("fnt/score18");

            // Read once at load, so progress made while this screen exists shows only after it is
            // loaded again.
            WorldStatus = DoodleData.GetWorldStatus(World);
            TitleFont = Content.Load<SpriteFont>("fnt/score32");

            // The title is built from the last level number of this stage, World * LevelPerWorld,
            // through Constant.GetStageIndex.
            Title = "Stage " + (Constant.GetStageIndex(World * Constant.LevelPerWorld)).ToString();

            if (WorldStatus == WorldStatus.Locked)
            {
                lockSpr = SharAtlasManager.GetSprite("locked");
                lockediconPos = new Rectangle(160, 300, 166, 189);
                instructFont = Content.Load<SpriteFont>("fnt/score24");
                instr2Position = new Rectangle(0, 520, 480, 64);
                instrMsg = "Finish stage " + ((World - 1)).ToString() + " to unlock";
            }
            else
            {
                // Only this screen's field is set to Locked here; nothing is written back. In both
                // locked branches Levels stays null, so input and Draw must test WorldStatus
                // before touching Levels.
                if (Tool.TrialUtils.IsTrial && World >= 3)
                {
                    lockSpr = SharAtlasManager.GetSprite("locked");
                    lockediconPos = new Rectangle(160, 300, 166, 189);
                    WorldStatus = WorldStatus.Locked;
                    instructFont = Content.Load<SpriteFont>("fnt/score24");
                    instr2Position = new Rectangle(0, 520, 480, 64);
                    instrMsg = "Finish stage " + ((World - 1)).ToString() + " to unlock";
                }
                else
                {
                    levelBgSpr = SharAtlasManager.GetSprite("btn");
                    perfectSpr = SharAtlasManager.GetSprite("collect");
                    GoodSpr = SharAtlasManager.GetSprite("collect3");
                    Levels = new List<StageButton>();
                    for (int index = 1; index <= Constant.LevelPerWorld; index++)
                    {
                        StageButton stgButton = new StageButton();
                        stgButton.NumberInWorld = index + "";
                        // This is the global level number. For example, with World 2 and 20 levels
                        // per stage, index 1 becomes level 21.
                        stgButton.Number = ((World - 1) * Constant.LevelPerWorld) + index;
                        stgButton.Status = DoodleData.GetStatusForLevel(stgButton.Number);
                        // Column is (index - 1) % 4 and row is (index - 1) / 4, on a 102-pixel
                        // pitch from 42, 230. For example, index 6 is column 1, row 1, at 144,
                        // 332.
                        stgButton.Position = new Rectangle(((index - 1) % 4) * 102 + 42, ((index - 1) / 4) * 102 + 230, 80, 80);
                        // The label area starts 10 pixels lower and is 10 pixels shorter than the
                        // 80-pixel button.
                        stgButton.LabelPosition = new Rectangle(stgButton.Position.X, stgButton.Position.Y + 10, 80, 70);
                        // A 16-pixel badge sits 7 pixels inside the top-right corner; a button at
                        // x 42 puts it at 99, and a button at y 230 puts it at 237.
                        stgButton.PerfectPosition = new Rectangle(stgButton.Position.Right - 7 - 16, stgButton.Position.Y + 7, 16, 16);
                        Levels.Add(stgButton);
                    }
                }
            }
            
        }

        public override void HandleInput(GameStateManagement.InputState input)
        {

            foreach (GestureSample gesture in input.Gestures)
            {
                if (gesture.GestureType == GestureType.Tap)
                {
                    // The gesture position is scaled into the game's coordinate space before hit
                    // testing.
                    Vector2 pos = TouchPortScaler.InputLocationScale(new Vector2(gesture.Position.X, gesture.Position.Y));

                    // In the trial lock view, tapping the lock icon only plays the button sound. A
                    // stage that is locked outside trial mode matches neither branch, so taps do
                    // nothing.
                    if (Tool.TrialUtils.IsTrial && WorldStatus == WorldStatus.Locked)
                    {
                        if (lockediconPos.Contains(pos.X, pos.Y))
                        {
                            AudioEffectManager.PlayButton();
                        }
                    }
                    else if (WorldStatus != WorldStatus.Locked)
                    {
                        foreach (StageButton stbtn in Levels)
                        {
                            if (stbtn.Position.Contains(pos.X, pos.Y))
                            {
                                AudioEffectManager.PlayButton();
                                // There is no break, but the 80-pixel buttons on a 102-pixel pitch
                                // never overlap, so at most one button matches a tap.
                                ScreenSwitch.Load(ScreenManager, false, PlayerIndex.One, new PlayScene(stbtn.Number));
                            }
                        }
                    }
                }
            }
        }
        public override void HandleInput(InputHelper input)
        {
            // With no click or tap, pos stays at 0, 0, which lies outside both the lock icon and
            // every button, so nothing fires.
            Vector2 pos = Vector2.Zero;
            if (input.mouseState.IsNewMouseButtonPress(MouseButtons.LeftButton))
            {
                Vector2 lp = input.mouseState.CurrentMousePosition;
                pos = new Vector2((int)lp.X, (int)lp.Y);
            }
            foreach (GestureSample gesture in input.Gestures)
            {
                if (gesture.GestureType == GestureType.Tap)
                {
                    // A tap replaces a click made in the same frame, and the last tap in the list
                    // wins.
                    pos = TouchPortScaler.InputLocationScale(new Vector2(gesture.Position.X, gesture.Position.Y));
                }
            }
            if (Tool.TrialUtils.IsTrial && WorldStatus == WorldStatus.Locked)
            {
                if (lockediconPos.Contains(pos.X, pos.Y))
                {
                    AudioEffectManager.PlayButton();
                }
            }
            else if (WorldStatus != WorldStatus.Locked)
            {
                foreach (StageButton stbtn in Levels)
                {
                    if (stbtn.Position.Contains(pos.X, pos.Y))
                    {
                        AudioEffectManager.PlayButton();
                        ScreenSwitch.Load(ScreenManager, false, PlayerIndex.One, new PlayScene(stbtn.Number));
                    }
                }
            }
        }

        public override void Update(GameTime gameTime)
        {

        }

        public override void Draw(SpriteBatch sb)
        {
            if (WorldStatus == WorldStatus.Locked)
            {
                // The lock view draws the background tinted red, with the border on top.
                sb.Draw(BgSpr, BgPosition, Color.Red);
                sb.Draw(borderSpr, BgPosition, Color.White);

                sb.Draw(lockSpr, lockediconPos, Color.White);
                sb.DrawStringCenterInRectangle(instructFont, instrMsg, instr2Position, Color.White);
            }
            else
            {
                sb.Draw(BgSpr, BgPosition, Color.White);

                foreach (StageButton stbtn in Levels)
                {
                    // A level whose status is none of these three draws nothing, which leaves its
                    // grid cell empty.
                    if (stbtn.Status == LevelStatus.Unlock)
                    {
                        sb.Draw(levelBgSpr, stbtn.Position, Color.Black);
                        sb.DrawStringCenterInRectangle(BtnFont, stbtn.NumberInWorld, stbtn.LabelPosition, Color.Black);
                    }
                    else if (stbtn.Status == LevelStatus.WellDone)
                    {
                        // Completed levels get a white underlay at 40% opacity behind the button.
                        // WellDone shows the collect3 badge and Perfect shows the collect badge.
                        sb.Draw(whiteTex, stbtn.Position, Color.White * 0.4f);
                        sb.Draw(levelBgSpr, stbtn.Position, Color.White);
                        sb.Draw(GoodSpr, stbtn.PerfectPosition, Color.White);
                        sb.DrawStringCenterInRectangle(BtnFont, stbtn.NumberInWorld, stbtn.LabelPosition, Color.Black);
                    }
                    else if (stbtn.Status == LevelStatus.Perfect)
                    {
                        sb.Draw(whiteTex, stbtn.Position, Color.White * 0.4f);
                        sb.Draw(levelBgSpr, stbtn.Position, Color.White);
                        sb.Draw(perfectSpr, stbtn.PerfectPosition, Color.White);
                        sb.DrawStringCenterInRectangle(BtnFont, stbtn.NumberInWorld, stbtn.LabelPosition, Color.Black);
                    }
                    
                }
            }
            // The title is drawn in both the lock view and the grid view.
            sb.DrawStringCenterInRectangle(TitleFont, Title, TitleRect, Color.Black);

            if (World < 8)
            {

                sb.DrawStringCenterInRectangle(MoreFnt, MorelvelTxt, MoreRect, Color.Black);
            }
        }
    }
}
