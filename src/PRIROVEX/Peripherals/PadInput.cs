/*
 * Tracks one gamepad across frames: Update moves the current state into the previous slot, polls
 * the pad and steers a cursor with the left stick. The IsPressed_ methods read only the current
 * state, while the Triggered methods also check the previous one to report a press on its first
 * frame, so Update must run once per frame before either is queried. Analog triggers and stick
 * axes count as pressed past analogLimit, and direction queries accept the D-pad or the left
 * stick. Paired overloads map this file's GamePadButtons and the framework's Buttons onto the same
 * checks.
 */
using System;
using System.Linq;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Input;

namespace PRIROVEX.Peripherals
{
    public  class PadInput
    {
        #region Variables
        /// <summary>
        /// One-based pad number from the constructor; a negative value makes IsConnected report
        /// true without consulting a pad.
        /// </summary>
        public int index;
        public PlayerIndex PadIndex;

        /// <summary>
        /// Turns a trigger (0 to 1) or stick axis (-1 to 1) into a pressed state; the test is
        /// strict, so exactly 0.5 is not pressed.
        /// </summary>
        const float analogLimit = 0.5f;

        /// <summary>
        /// Both start as default states, so nothing reads as pressed before the first Update.
        /// </summary>
        GamePadState _currentGamePadState;        
        GamePadState _lastGamePadState;

        bool _cursorIsValid;
        bool _cursorIsVisible;
        /// <summary>
        /// True only for the Update in which the cursor position changed.
        /// </summary>
        bool _cursorMoved;

        /// <summary>
        /// Viewport pixels, kept between 0 and the viewport width and height inclusive.
        /// </summary>
        Vector2 _cursor = Vector2.Zero;        
        Vector2 oldCursor;

        public GamePadState CurrentGamePadState
        {
            get { return _currentGamePadState; }
        }

        public GamePadState PreviousGamePadState
        {
            get { return _lastGamePadState; }
        }

        /// <summary>
        /// True only when visibility was requested and the cursor is valid; the setter changes
        /// visibility alone.
        /// </summary>
        public bool ShowCursor
        {
            get { return _cursorIsVisible && _cursorIsValid; }
            set { _cursorIsVisible = value; }
        }

        public Vector2 Cursor
        {
            get { return _cursor; }
        }

        public bool IsCursorMoved
        {
            get { return _cursorMoved; }
        }

        public bool IsCursorValid
        {
            get { return _cursorIsValid; }
        }
        #endregion

        public PadInput(int Index)
        {
            _cursorIsVisible = false;
            _cursorMoved = false;
            _cursorIsValid = true;
            index = Index;
            // Converts the one-based index to PlayerIndex, so 1 selects PlayerIndex.One and 4
            // selects PlayerIndex.Four.
            PadIndex = (PlayerIndex)index - 1;
            _currentGamePadState = new GamePadState();
            _lastGamePadState = new GamePadState();
        }

        public void Update(GameTime gameTime, Viewport _viewport)
        {
            // The previous state must be saved before polling, or the Triggered methods would
            // compare a state with itself and never fire.
            _lastGamePadState = _currentGamePadState;            
            _currentGamePadState = GamePad.GetState(PadIndex);

            oldCursor = _cursor;                    //save old cursor location

            // A disconnected pad leaves the cursor where it was, though it is still clamped below.
            if (_currentGamePadState.IsConnected)
            {
                if (_currentGamePadState.ThumbSticks.Left != Vector2.Zero)                 //If there is input from the gamepad        
                {
                    // Moves up to 300 pixels per second, scaled by deflection and frame time; Y is
                    // negated because stick up is positive while screen Y grows downward. Full
                    // right deflection over a 1/60 s frame adds 5 to X.
                    _cursor += _currentGamePadState.ThumbSticks.Left * new Vector2(300, -300) * (float)gameTime.ElapsedGameTime.TotalSeconds;     //Move cursor
                    // Keeps the system mouse at the same clamped spot as the cursor.
                    Mouse.SetPosition((int)MathHelper.Clamp(_cursor.X, 0, _viewport.Width), (int)MathHelper.Clamp(_cursor.Y, 0, _viewport.Height));                                                     //The x and y properties of the position are float
                                                                                                                                            //so they will be truncated when passed to Mouse.SetPosition with (int)
                }
            }



            // Clamped outside the connected branch as well, so the cursor is pulled back inside
            // even when the viewport shrinks and the stick is idle.
            _cursor.X = MathHelper.Clamp(_cursor.X, 0, _viewport.Width);
            _cursor.Y = MathHelper.Clamp(_cursor.Y, 0, _viewport.Height);

            // A move away from exactly (0,0) is not reported, so the first motion from the
            // starting position reads as unmoved.
            _cursorMoved = (_cursorIsValid && ((oldCursor != _cursor) && (oldCursor != Vector2.Zero)));    //Did the mouse cursor move
        }

        #region Methods

        public bool IsConnected()
        {
            if (index < 0)
                return true;

            return CurrentGamePadState.IsConnected;
        }       

        public bool IsPressed_Start()
        {
            return CurrentGamePadState.Buttons.Start == ButtonState.Pressed;
        }

        public bool IsPressed_Back()
        {
            return CurrentGamePadState.Buttons.Back == ButtonState.Pressed;
        }

        public bool IsPressed_A()
        {
            return CurrentGamePadState.Buttons.A == ButtonState.Pressed;
        }

        public bool IsPressed_B()
        {
            return CurrentGamePadState.Buttons.B == ButtonState.Pressed;
        }

        public bool IsPressed_X()
        {
            return CurrentGamePadState.Buttons.X == ButtonState.Pressed;
        }

        public bool IsPressed_Y()
        {
            return CurrentGamePadState.Buttons.Y == ButtonState.Pressed;
        }

        public bool IsPressed_LeftShoulder()
        {
            return CurrentGamePadState.Buttons.LeftShoulder == ButtonState.Pressed;
        }

        public bool IsPressed_RightShoulder()
        {
            return CurrentGamePadState.Buttons.RightShoulder == ButtonState.Pressed;
        }

        public bool IsPressed_DPadUp()
        {
            return CurrentGamePadState.DPad.Up == ButtonState.Pressed;
        }

        public bool IsPressed_DPadDown()
        {
            return CurrentGamePadState.DPad.Down == ButtonState.Pressed;
        }

        public bool IsPressed_DPadLeft()
        {
            return CurrentGamePadState.DPad.Left == ButtonState.Pressed;
        }

        public bool IsPressed_DPadRight()
        {
            return CurrentGamePadState.DPad.Right == ButtonState.Pressed;
        }

        public bool IsPressed_LeftTrigger()
        {
            // Triggers run from 0 to 1; only values above 0.5 count as held.
            return CurrentGamePadState.Triggers.Left > analogLimit;
        }

        public bool IsPressed_RightTrigger()
        {
            return CurrentGamePadState.Triggers.Right > analogLimit;
        }

        public bool IsPressed_LeftStickUp()
        {
            return CurrentGamePadState.ThumbSticks.Left.Y > analogLimit;
        }

        public bool IsPressed_LeftStickDown()
        {
            // Negated so downward deflection meets the same positive threshold; Y -0.8 becomes 0.8
            // and counts.
            return CurrentGamePadState.ThumbSticks.Left.Y * -1f > analogLimit;
        }

        public bool IsPressed_LeftStickLeft()
        {
            // Negated so leftward deflection meets the same positive threshold.
            return CurrentGamePadState.ThumbSticks.Left.X * -1f > analogLimit;
        }

        public bool IsPressed_LeftStickRight()
        {
            return CurrentGamePadState.ThumbSticks.Left.X > analogLimit;
        }

        public bool IsButtonPressed(GamePadButtons gamePadKey)
        {
            // Up, Down, Left and Right are satisfied by either the D-pad or the left stick alone.
            switch (gamePadKey)
            {
                case GamePadButtons.Start: return IsPressed_Start();
                case GamePadButtons.Back: return IsPressed_Back();
                case GamePadButtons.A: return IsPressed_A();
                case GamePadButtons.B: return IsPressed_B();
                case GamePadButtons.X: return IsPressed_X();
                case GamePadButtons.Y: return IsPressed_Y();
                case GamePadButtons.LeftShoulder: return IsPressed_LeftShoulder();
                case GamePadButtons.RightShoulder: return IsPressed_RightShoulder();
                case GamePadButtons.LeftTrigger: return IsPressed_LeftTrigger();
                case GamePadButtons.RightTrigger: return IsPressed_RightTrigger();
                case GamePadButtons.Up: return IsPressed_DPadUp() || IsPressed_LeftStickUp();
                case GamePadButtons.Down: return IsPressed_DPadDown() || IsPressed_LeftStickDown();
                case GamePadButtons.Left: return IsPressed_DPadLeft() || IsPressed_LeftStickLeft();
                case GamePadButtons.Right: return IsPressed_DPadRight() || IsPressed_LeftStickRight();
                // Reached only by integer values outside the enum's named members, since each
                // member has a case.
                default: return false;
            }
        }


        public bool IsButtonPressed(Buttons gamePadKey)
        {
            // Mirrors the GamePadButtons overload for the framework enum, with the D-pad cases
            // also accepting the left stick.
            switch (gamePadKey)
            {
                case Buttons.Start: return IsPressed_Start();
                case Buttons.Back: return IsPressed_Back();
                case Buttons.A: return IsPressed_A();
                case Buttons.B: return IsPressed_B();
                case Buttons.X: return IsPressed_X();
                case Buttons.Y: return IsPressed_Y();
                case Buttons.LeftShoulder: return IsPressed_LeftShoulder();
                case Buttons.RightShoulder: return IsPressed_RightShoulder();
                case Buttons.LeftTrigger: return IsPressed_LeftTrigger();
                case Buttons.RightTrigger: return IsPressed_RightTrigger();
                case Buttons.DPadUp: return IsPressed_DPadUp() || IsPressed_LeftStickUp();
                case Buttons.DPadDown: return IsPressed_DPadDown() || IsPressed_LeftStickDown();
                case Buttons.DPadLeft: return IsPressed_DPadLeft() || IsPressed_LeftStickLeft();
                case Buttons.DPadRight: return IsPressed_DPadRight() || IsPressed_LeftStickRight();
                // Framework buttons without a case here, such as the stick clicks, return false.
                default: return false;
            }
        }

        public bool IsStartTriggered()
        {
            // Rising edge: pressed now and released at the previous Update, so holding the button
            // fires only on the first frame.
            if (CurrentGamePadState.Buttons.Start == ButtonState.Pressed)
                return PreviousGamePadState.Buttons.Start == ButtonState.Released;

            return false;
        }

        public bool IsBackTriggered()
        {
            if (CurrentGamePadState.Buttons.Back == ButtonState.Pressed)
                return PreviousGamePadState.Buttons.Back == ButtonState.Released;

            return false;
        }

        public bool IsATriggered()
        {
            if (CurrentGamePadState.Buttons.A == ButtonState.Pressed)
                return PreviousGamePadState.Buttons.A == ButtonState.Released;

            return false;
        }

        public bool IsBTriggered()
        {
            if (CurrentGamePadState.Buttons.B == ButtonState.Pressed)
                return PreviousGamePadState.Buttons.B == ButtonState.Released;

            return false;
        }

        public bool IsXTriggered()
        {
            if (CurrentGamePadState.Buttons.X == ButtonState.Pressed)
                return PreviousGamePadState.Buttons.X == ButtonState.Released;

            return false;
        }

        public bool IsYTriggered()
        {
            if (CurrentGamePadState.Buttons.Y == ButtonState.Pressed)
                return PreviousGamePadState.Buttons.Y == ButtonState.Released;

            return false;
        }

        public bool IsLeftShoulderTriggered()
        {
            if (CurrentGamePadState.Buttons.LeftShoulder == ButtonState.Pressed)
                return PreviousGamePadState.Buttons.LeftShoulder == ButtonState.Released;

            return false;
        }

        public bool IsRightShoulderTriggered()
        {
            if (CurrentGamePadState.Buttons.RightShoulder == ButtonState.Pressed)
                return PreviousGamePadState.Buttons.RightShoulder == ButtonState.Released;

            return false;
        }

        public bool IsDPadUpTriggered()
        {
            if (CurrentGamePadState.DPad.Up == ButtonState.Pressed)
                return PreviousGamePadState.DPad.Up == ButtonState.Released;

            return false;
        }

        public bool IsDPadDownTriggered()
        {
            if (CurrentGamePadState.DPad.Down == ButtonState.Pressed)
                return PreviousGamePadState.DPad.Down == ButtonState.Released;

            return false;
        }

        public bool IsDPadLeftTriggered()
        {
            if (CurrentGamePadState.DPad.Left == ButtonState.Pressed)
                return PreviousGamePadState.DPad.Left == ButtonState.Released;

            return false;
        }

        public bool IsDPadRightTriggered()
        {
            if (CurrentGamePadState.DPad.Right == ButtonState.Pressed)
                return PreviousGamePadState.DPad.Right == ButtonState.Released;

            return false;
        }

        public bool IsLeftTriggerTriggered()
        {
            // The previous value must be strictly below the threshold, so a trigger resting at
            // exactly 0.5 and then pushed further does not fire. E.g. 0.3 then 0.7 fires once, and
            // 0.7 held on the next frame does not.
            if (CurrentGamePadState.Triggers.Left > analogLimit)
                return PreviousGamePadState.Triggers.Left < analogLimit;

            return false;
        }

        public bool IsRightTriggerTriggered()
        {
            if (CurrentGamePadState.Triggers.Right > analogLimit)
                return PreviousGamePadState.Triggers.Right < analogLimit;

            return false;
        }

        public bool IsLeftStickUpTriggered()
        {
            if (CurrentGamePadState.ThumbSticks.Left.Y > analogLimit)
                return PreviousGamePadState.ThumbSticks.Left.Y < analogLimit;

            return false;
        }

        public bool IsLeftStickDownTriggered()
        {
            // Both frames are negated so the edge is downward travel past the threshold.
            if (CurrentGamePadState.ThumbSticks.Left.Y * -1f > analogLimit)
                return PreviousGamePadState.ThumbSticks.Left.Y * -1f < analogLimit;

            return false;
        }

        public bool IsLeftStickLeftTriggered()
        {
            if (CurrentGamePadState.ThumbSticks.Left.X * -1f > analogLimit)
                return PreviousGamePadState.ThumbSticks.Left.X * -1f < analogLimit;

            return false;
        }

        public bool IsLeftStickRightTriggered()
        {
            if (CurrentGamePadState.ThumbSticks.Left.X > analogLimit)
                return PreviousGamePadState.ThumbSticks.Left.X < analogLimit;

            return false;
        }

        public bool IsButtonTriggered(GamePadButtons gamePadKey)
        {
            switch (gamePadKey)
            {
                case GamePadButtons.Start: return IsStartTriggered();
                case GamePadButtons.Back: return IsBackTriggered();
                case GamePadButtons.A: return IsATriggered();
                case GamePadButtons.B: return IsBTriggered();
                case GamePadButtons.X: return IsXTriggered();
                case GamePadButtons.Y: return IsYTriggered();
                case GamePadButtons.LeftShoulder: return IsLeftShoulderTriggered();
                case GamePadButtons.RightShoulder: return IsRightShoulderTriggered();
                case GamePadButtons.LeftTrigger: return IsLeftTriggerTriggered();
                case GamePadButtons.RightTrigger: return IsRightTriggerTriggered();
                // Either source firing counts, and both crossing on the same frame still yields a
                // single true.
                case GamePadButtons.Up: return IsDPadUpTriggered() || IsLeftStickUpTriggered();
                case GamePadButtons.Down: return IsDPadDownTriggered() || IsLeftStickDownTriggered();
                case GamePadButtons.Left: return IsDPadLeftTriggered() || IsLeftStickLeftTriggered();
                case GamePadButtons.Right: return IsDPadRightTriggered() || IsLeftStickRightTriggered();
                default: return false;
            }
        }


        public bool IsButtonTriggered(Buttons gamePadKey)
        {
            switch (gamePadKey)
            {
                case Buttons.Start: return IsStartTriggered();
                case Buttons.Back: return IsBackTriggered();
                case Buttons.A: return IsATriggered();
                case Buttons.B: return IsBTriggered();
                case Buttons.X: return IsXTriggered();
                case Buttons.Y: return IsYTriggered();
                case Buttons.LeftShoulder: return IsLeftShoulderTriggered();
                case Buttons.RightShoulder: return IsRightShoulderTriggered();
                case Buttons.LeftTrigger: return IsLeftTriggerTriggered();
                case Buttons.RightTrigger: return IsRightTriggerTriggered();
                case Buttons.DPadUp: return IsDPadUpTriggered() || IsLeftStickUpTriggered();
                case Buttons.DPadDown: return IsDPadDownTriggered() || IsLeftStickDownTriggered();
                case Buttons.DPadLeft: return IsDPadLeftTriggered() || IsLeftStickLeftTriggered();
                case Buttons.DPadRight: return IsDPadRightTriggered() || IsLeftStickRightTriggered();
                default: return false;
            }
        }

        #endregion
    }

    /// <summary>
    /// Device-neutral names for the first overloads; Up, Down, Left and Right stand for both the
    /// D-pad and the left stick.
    /// </summary>
    public enum GamePadButtons
    {
        A,
        B,
        X,
        Y,
        Start,
        Back,
        Up,
        Down,
        Left,
        Right,
        LeftShoulder,
        RightShoulder,
        LeftTrigger,
        RightTrigger,
    }
}
