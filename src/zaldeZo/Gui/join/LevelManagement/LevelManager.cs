/*
 * Runs one puzzle level: it loads the grid, token, stars and path from level data, turns drag
 * input into a trail of adjacent cells, and draws the board plus an end panel. LoadContent must
 * run before input, Update or Draw, and Update calls it again to restart after a loss. The state
 * moves from IPlay to ILoose when the trail revisits a cell or the drag ends early. It moves to
 * IWin when the last star is collected, which saves a score and may unlock the next world.
 * HandleInput for live mouse or touch and HandleSimulatedInput for a gesture list apply the same
 * cell rules.
 */
using System;
using System.Collections.Generic;
using zaldeZo.Audio;
using zaldeZo.Gui.join.LevelManagement.LevelItems;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Content;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Input.Touch;
using PRIROVEX;
using static PRIROVEX.AtlasManager;
using PRIROVEX.Gfx;
using PRIROVEX.Peripherals;
using PRIROVEX.State;
using PRIROVEX.Storage;
using Tool;
using Rectangle = Microsoft.Xna.Framework.Rectangle;

namespace zaldeZo.Gui.join.LevelManagement
{
    /// <summary>
    /// Owns the grid, stars, token pulse, star animation and trail for one level number, plus the
    /// fade values for the win panel.
    /// </summary>
    public class LevelManager
    {
        private GridForm _gridForm;
        private PulseSprite _pulseSprite;
        private List<PickUp> Stars;
        private StarAnimation StarAnimation;
        private Path Path;
        private Sprite2D BgSprite;
        private SpriteFont Font18;
        private SpriteFont TitleFont;
        private Sprite2D WhiteTex;
        private Sprite2D MsgBgSpr;
        /// <summary>
        /// Draw overwrites the X of the background, title and message rectangles with the
        /// horizontal offset dx each frame.
        /// </summary>
        private Rectangle BgImgPos = new Rectangle(0, 0, Globals.SCR_WIDTH, Globals.SCR_HEIGHT);
        private Rectangle TitlePosition = new Rectangle(0, 90, 460, 64);
        private Rectangle levelDoneRect = new Rectangle(0, 300, 480, 256);
        private Rectangle EndMsgHeading = new Rectangle(0, 340, 440, 90);
        private Rectangle EndMsgTxtRect = new Rectangle(0, 400, 440, 90);
        /// <summary>
        /// The three end-panel colours start fully transparent and are raised by Update while the
        /// state is IWin.
        /// </summary>
        private Color levelEndBgColor = Color.White * 0.0f;
        private Color SuccessCadreColor = Color.White * 0f;
        private Color LevelEndMsgColor = Color.Black * 0f;
        public int Level;
        public GameState GameState;
        private Circle Finger;

        private DragStatus dragStatus;
        private GameStateManagement.ScreenManager ScreenManager;
        private ContentManager Content;
        /// <summary>
        /// Index into Constant.Maincolors and Constant.highlights, rolled again on each
        /// LoadContent.
        /// </summary>
        public int ColorIndex {get; private set;}

        /// <summary>
        /// Milliseconds spent in ILoose; past 800 the level reloads.
        /// </summary>
        double LooseCompter;
        /// <summary>
        /// Fade level of the win panel, rising from 0 to slightly above 1.
        /// </summary>
        public float WinAlpha = 0;
        string StageLabel;
        public string LevelFileName;
        public bool DemoAvailable;

        /// <summary>
        /// pickedCnt is set only here, so the star sound index carries on across restarts of the
        /// same LevelManager.
        /// </summary>
        public LevelManager(int level)
        {
            Level = level;
            DemoAvailable = false;
            pickedCnt = 0;
        }

        /// <summary>
        /// Rebuilds the whole board and trail, so calling it again after a loss gives a fresh
        /// attempt; the state returns to IPlay first.
        /// </summary>
        public void LoadContent(GameStateManagement.ScreenManager screenManager, ContentManager content)
        {
            ScreenManager = screenManager;
            Content = content;
            SwitchGameState(GameState.IPlay);
            dragStatus = new DragStatus();

            // Level is 1-based into the level order, and a name like Level12 yields number 12. Any
            // failure, such as an index past the list or a name that is not Level plus digits,
            // sets Level to 1 and leaves data as the empty LevelData created above.
            var levelOrder = LevelStrings.GetLevelOrder();
            LevelData data = new LevelData();
            try
            {
                LevelFileName = levelOrder.Levels[Level-1] ?? "";
                data = LevelStrings.GetLevelData(Convert.ToInt32(LevelFileName.Replace("Level", "")));
            }
            catch (Exception)
            {
                Level = 1;
            }
            

            // A demo is offered only when the level data carries a non-empty path.
            if (data.Path != null)
                DemoAvailable = data.Path.Count > 0;
            else
                DemoAvailable = false;

            // With 20 levels per world, level 23 shows its position as (23 - 1) % 20 + 1 = 3
            // within its stage.
            StageLabel = "Stage " + Constant.GetStageIndex(Level) + " - " + ((Level - 1) % Constant.LevelPerWorld + 1);

            Font18 = Content.Load<SpriteFont>("fnt/score18");
            TitleFont = Content.Load<SpriteFont>("fnt/score32");
            WhiteTex = SharAtlasManager.GetSprite("White");
            MsgBgSpr = SharAtlasManager.GetSprite("panel");

            ColorIndex = Constant.GetRandomColor();
            
            BgSprite = SharAtlasManager.GetSprite("background");

            // The grid is built first because the token and each star are placed at rectangles it
            // computes from their cell coordinates.
            var Cases = data.ExtractCaseData();
            _gridForm = new GridForm(data.Width, data.Height, Cases);
            _gridForm.Initialise(Content, Level);

            var Token = data.ExtractToken();
            _pulseSprite = new PulseSprite(_gridForm.CaseLocation(Token.X, Token.Y));
            _pulseSprite.Initialise(Content);

            var StarData = data.ExtractStarData();

            Stars = new List<PickUp>();
            foreach (var star in StarData)
            {
                var pickUp = new PickUp(_gridForm.CaseLocation(star.X, star.Y));
                pickUp.Initialise(Content, Level);
                Stars.Add(pickUp);
            }

            StarAnimation = new StarAnimation(StarData.Count);
            StarAnimation.Initialise(Content, Level);

            Path = new Path(_gridForm);
            Path.Initialise(Content);
        }

        /// <summary>
        /// Does nothing when the state is unchanged, so the interstitial advert shows once per
        /// entry into IWin rather than on every call.
        /// </summary>
        private void SwitchGameState(GameState state)
        {
            if (GameState == state)
                return;
            
            GameState = state;

            if (GameState == GameState.IWin)
                Advert();
        }

        private void Advert()
        {
            Ads.AdWrapper.DisplayInterstitialAdvert();
        }

        /// <summary>
        /// A radius-1 circle; its Box is what the token and cell containment tests check.
        /// </summary>
        private Circle CreateFingerCircle(int x, int y)
        {
            return new Circle(x, y, 1);
        }

        /// <summary>
        /// Replays a list of gestures with the same trail rules as HandleInput, using continue
        /// where HandleInput returns, so later gestures in the list still run. It does not save
        /// scores or unlock worlds, and it plays the star sound without an index.
        /// </summary>
        public void HandleSimulatedInput(List<GestureSample> gestureSample)
        {

            foreach (var gesture in gestureSample)
            {
                if (gesture.GestureType == GestureType.FreeDrag)
                {
                    if (GameState == GameState.IPlay)
                    {
                        Finger = CreateFingerCircle((int) gesture.Position.X, (int) gesture.Position.Y);

                        // A trail can only start on the token: the first point is the cell under
                        // the finger, and only when the finger lies inside the pulse sprite's
                        // rectangle.
                        if (Path.Points.Count == 0)
                        {
                            if (_pulseSprite.Location.Contains(Finger.Box))
                            {
                                Path.Points.Add(_gridForm.CaseLocationAt(gesture.Position.X, gesture.Position.Y).Value);
                            }
                        }
                        else
                        {
                            // A move is accepted only if the finger is over a cell that differs
                            // from the last point and is next to it by NearCase. There must also
                            // be no wall between the two cells, and the new cell must wholly hold
                            // the finger box.
                            var newCase = _gridForm.CaseLocationAt(gesture.Position.X, gesture.Position.Y);
                            if (newCase.HasValue == false)
                                continue;
                            if (newCase.Value.Equals(Path.CurrentCase))
                                continue;
                            if (!GridForm.NearCase(Path.CurrentCase.Value, newCase.Value))
                                continue;
                            if (_gridForm.ExistWall(Path.CurrentCase.Value, newCase.Value))
                                continue;
                            
                            var CaseBox = _gridForm.CaseLocation(newCase.Value.X, newCase.Value.Y);
                            if (!CaseBox.Contains(Finger.Box))
                                continue;
                            
                            // Stepping back onto any cell already in the trail is a loss, with the
                            // lose timer reset.
                            if (Path.Points.Contains(newCase.Value))
                            {
                                SwitchGameState(GameState.ILoose);
                                LooseCompter = 0;
                                AudioEffectManager.PlayLoose();
                                continue;
                            }

                            // Hit stars are gathered first and removed afterwards, since removing
                            // from Stars while enumerating it would throw.
                            var removableStar = new List<PickUp>();
                            
                            foreach (var star in Stars)
                            {
                                if (star.Location.Contains(gesture.Position.X, gesture.Position.Y))
                                {
                                    removableStar.Add(star);
                                }
                            }

                            foreach (var star in removableStar)
                            {
                                Stars.Remove(star);
                                StarAnimation.StartAnimForStar(star);
                            }

                            Path.Points.Add(newCase.Value);
                            
                            // The win check follows the add, so the final point is already in the
                            // trail.
                            if (Stars.Count == 0)
                            {
                                SwitchGameState(GameState.IWin);
                                WinAlpha = 0f;
                                AudioEffectManager.PlayWin();
                            }

                            // The collect sound is skipped on the winning move, where the win
                            // sound plays instead.
                            if (GameState != GameState.IWin)
                                if (removableStar.Count > 0)
                                    AudioEffectManager.PlayCollectStar();
                        }
                    }

                }
                else if (gesture.GestureType == (GestureType.DragComplete))
                {
                    if (GameState == GameState.IWin)
                        continue;

                    // Lifting the finger with zero or one point clears the trail so the player may
                    // start again; lifting it later while playing is a loss.
                    if (Path.Points.Count <= 1)
                    {
                        Path.Points = new List<Point>();
                    }
                    else if (GameState == GameState.IPlay)
                    {
                        SwitchGameState(GameState.ILoose);
                        LooseCompter = 0;
                        AudioEffectManager.PlayLoose();
                    }
                }
            }
        }

        /// <summary>
        /// Reads the drag state from dragStatus on each call; only DragStart, Dragging and DragEnd
        /// are acted on.
        /// </summary>
        public void HandleInput(InputHelper input)
        {
            var inputVec = Vector2.Zero;

            var dragEvent = dragStatus.CheckStatus(input);

            if (dragEvent == Status.DragStart || dragEvent == Status.Dragging)
            {
                if (GameState != GameState.IPlay)
                    return;
                
                // The mouse position is taken while it drags, but a touch, scaled by
                // TouchPortScaler, overrides it; with neither, the point stays at (0,0).
                if (input.mouseState.dragging)
                    inputVec = input.mouseState.CurrentMousePosition;

                var touchCollection = input.mTouch.TouchCollection;

                if (touchCollection.Count > 0)
                {
                    var touch = touchCollection[0];
                    inputVec = TouchPortScaler.InputLocationScale(touch.Position);
                }

                Finger = CreateFingerCircle((int) inputVec.X, (int) inputVec.Y);
                if (Path.Points.Count == 0)
                {
                    if (_pulseSprite.Location.Contains(Finger.Box))
                    {
                        Path.Points.Add(_gridForm.CaseLocationAt(inputVec.X, inputVec.Y).Value);
                    }
                }
                else
                {
                    var newCase = _gridForm.CaseLocationAt(inputVec.X, inputVec.Y);
                    if (newCase.HasValue == false)
                        return;
                    if (newCase.Value.Equals(Path.CurrentCase))
                        return;
                    if (!GridForm.NearCase(Path.CurrentCase.Value, newCase.Value))
                        return;
                    if (_gridForm.ExistWall(Path.CurrentCase.Value, newCase.Value))
                        return;
                    
                    var CaseBox = _gridForm.CaseLocation(newCase.Value.X, newCase.Value.Y);
                    if (!CaseBox.Contains(Finger.Box))
                        return;
                    
                    if (Path.Points.Contains(newCase.Value))
                    {
                        SwitchGameState(GameState.ILoose);
                        LooseCompter = 0;
                        AudioEffectManager.PlayLoose();
                        return;
                    }

                    var removableStar = new List<PickUp>();
                    
                    foreach (var star in Stars)
                    {
                        if (star.Location.Contains(inputVec.X, inputVec.Y))
                        {
                            removableStar.Add(star);
                            // pickedCnt cycles 1 to 8 across collected stars, and the sound index
                            // is one lower. The ninth star makes it 9, it wraps to 1, and index 0
                            // plays.
                            pickedCnt ++;
                            if (pickedCnt > 8)
                                pickedCnt = 1;
                            AudioEffectManager.PlayCollectStar(pickedCnt - 1);
                        }
                    }

                    foreach (var star in removableStar)
                    {
                        Stars.Remove(star);
                        StarAnimation.StartAnimForStar(star);
                    }

                    Path.Points.Add(newCase.Value);
                    
                    
                    if (Stars.Count == 0)
                    {
                        SwitchGameState(GameState.IWin);
                        WinAlpha = 0f;
                        AudioEffectManager.PlayWin();

                        // Perfect when the trail covers every valid cell, that is when its length
                        // equals NbCaseValide; otherwise WellDone.
                        if (Path.Points.Count == _gridForm.NbCaseValide)
                        {
                            DoodleData.SaveScoreForLevel(Level, LevelStatus.Perfect);
                        }
                        else
                        {
                            DoodleData.SaveScoreForLevel(Level, LevelStatus.WellDone);
                        }

                        // The next world unlocks when the current world is below 8, the next world
                        // is locked, and no level of the current world is NotPlayed.
                        int world = Constant.LevelToWorld(Level);
                        if ((world < 8) && (DoodleData.GetWorldStatus(world+1) == WorldStatus.Lock))
                        {
                            int firstlvl = Constant.FirstLevelOfWorld(world);
                            // The last level is exclusive: with 20 levels per world, levels first
                            // to first + 19 are checked.
                            int lastlvl = firstlvl + Constant.LevelPerWorld;
                            bool allLevelPlayed = true;
                            for (int i = firstlvl; i < lastlvl; i++)
                            {
                                if (DoodleData.GetStatusForLevel(i) == LevelStatus.NotPlayed)
                                {
                                    allLevelPlayed = false;
                                    break;
                                }
                            }
                            if (allLevelPlayed == true)
                            {
                                DoodleData.SaveWorldStatus(world+1, WorldStatus.Available);
                            }
                        }
                    }

                    if (GameState != GameState.IWin)
                        if (removableStar.Count > 0)
                            AudioEffectManager.PlayCollectStar();
                }
            }
            else if (dragEvent == Status.DragEnd)
            {
                if (GameState == GameState.IWin)
                    return;

                if (Path.Points.Count <= 1)
                {
                    Path.Points = new List<Point>();
                    return;
                }

                if (GameState == GameState.IPlay)
                {
                    SwitchGameState(GameState.ILoose);
                    LooseCompter = 0;
                    AudioEffectManager.PlayLoose();
                }
            }
        }

        /// <summary>
        /// Animations advance in every state; past the ILoose branch, only IWin changes the panel
        /// colours.
        /// </summary>
        public void Update(GameTime gameTime)
        {
            StarAnimation.Update(gameTime);
            _pulseSprite.Update(gameTime);

            if (GameState == GameState.ILoose)
            {
                LooseCompter += gameTime.ElapsedGameTime.TotalMilliseconds;
                // After more than 800 ms in ILoose the level reloads through LoadContent, which
                // also puts the state back to IPlay.
                if (LooseCompter > 800)
                {
                    LooseCompter = 0;
                    LoadContent(ScreenManager, Content);
                }

                return;
            }

            if (GameState != GameState.IWin)
                return;

            // The fade counts frames, not time. From 0, twenty steps of 0.042 reach 0.84, then
            // twelve of 0.014 reach 1.008, about 32 updates in all.
            if (WinAlpha < 1)
            {
                if (WinAlpha < 0.8f)
                    WinAlpha += 0.042f;
                else
                    WinAlpha += 0.014f;

                // The backdrop tops out at a third of full white. The panel and text start at 0.3
                // and reach full strength once WinAlpha is 0.7.
                levelEndBgColor = Color.White * (Math.Min(WinAlpha, 1) / 3);
                SuccessCadreColor = Color.White * (Math.Min(0.3f + WinAlpha, 1));
                LevelEndMsgColor = Color.Black * (Math.Min(0.3f + WinAlpha, 1));
            }

            return;
        }

        public Rectangle CaseLocation(int i, int j)
        {
            return _gridForm.CaseLocation(i, j);
        }

        /// <summary>
        /// Shown when the trail covered every valid cell.
        /// </summary>
        private string endMsg1 = "You collected all stars and dots";
        
        private string endMsg2 = "You missed some dots";

        /// <summary>
        /// Layer order matters: background, cells, token pulse while no trail exists, remaining
        /// stars, cell highlight, path pieces, walls over the path, star animation, then the title.
        /// Only in IWin are the fading backdrop and message panel added on top.
        /// </summary>
        public void Draw(SpriteBatch spriteBatch, GameTime gameTime, int dx, int dy)
        {
            
            
            // The background and title take only the horizontal offset; dy is passed only to the
            // grid, token, stars, path and animation draws.
            BgImgPos.X = dx;
            spriteBatch.Draw(BgSprite, BgImgPos, Constant.Maincolors[ColorIndex]);
            
            _gridForm.DrawCase(spriteBatch, dx, dy);
            if (Path.Points.Count == 0)
            {
                _pulseSprite.Draw(spriteBatch, dx, dy);
            }

            foreach (var star in Stars)
            {
                star.Draw(spriteBatch, dx, dy);
            }

            Path.DrawHightLight(spriteBatch, Constant.highlights[ColorIndex], dx, dy);
            Path.DrawPath(spriteBatch, Constant.PathColor(GameState), dx, dy);

            _gridForm.DrawWalls(spriteBatch, dx, dy);
            
            StarAnimation.Draw(spriteBatch, dx, dy);


            TitlePosition.X = dx;
            Utils.DrawStringCenterInRectangle(spriteBatch, TitleFont , StageLabel, TitlePosition, Color.Black);

            if (GameState != GameState.IWin)
            {
                return;
            }

            spriteBatch.Draw(WhiteTex, BgImgPos, levelEndBgColor);

            EndMsgHeading.X = dx;
            EndMsgTxtRect.X = dx;
            // levelDoneRect is copied so adding dx does not accumulate across frames.
            var dr = levelDoneRect;
            dr.X = dr.X + dx;
            spriteBatch.Draw(MsgBgSpr, dr, SuccessCadreColor);

            // Uses the same full-coverage test as the score saved in HandleInput.
            if (Path.Points.Count == _gridForm.NbCaseValide)
            {
                Utils.DrawStringCenterInRectangle(spriteBatch, TitleFont , "Great !!!" , EndMsgHeading, LevelEndMsgColor);
                Utils.DrawStringCenterInRectangle(spriteBatch, Font18, endMsg1, EndMsgTxtRect, LevelEndMsgColor);
            }
            else
            {
                Utils.DrawStringCenterInRectangle(spriteBatch, TitleFont , "Good", EndMsgHeading, LevelEndMsgColor);
                Utils.DrawStringCenterInRectangle(spriteBatch, Font18, endMsg2, EndMsgTxtRect, LevelEndMsgColor);
            }
        }

        /// <summary>
        /// Star sound counter, 1 to 8 once a star is collected; LoadContent does not reset it.
        /// </summary>
        private int pickedCnt;
    }
}
