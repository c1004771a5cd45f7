using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Input;
using Microsoft.Xna.Framework.Input.Touch;
using System;
using System.Collections.Generic;

namespace PRIROVEX.Peripherals {
    /// <summary>
    /// A helper for reading input from keyboard and gamepad. This class tracks both
    /// the current and previous state of both input devices, and implements query
    /// properties for high level input actions such as "move up through the menu"
    /// or "Pause the game".
    /// </summary>
    public class InputHelper {
        public TouchCollection touchStates;
        public List<GestureSample> Gestures = new List<GestureSample>();


        #region Constants

        // The number of Game Pads to support. The XBOX 360 supports up to 4 controllers.
        int NumberOfPlayers = 4;

        #endregion

        #region Fields

        // Mouse States
        private Vector2 oldCursor, _cursor;
        private bool _cursorIsValid;
        private bool _cursorIsVisible;
        private bool _cursorMoved;
        private GameStateManagement.ScreenManager _manager;
        private Viewport _viewport;
        #endregion

        #region Peripherals


        // Platforms
        public MouseInput mouseState;
        public Kboard KbInput;//wrapper for Keyboard.GetState;
        public TouchInput mTouch;

        public List<PadInput> GPad = new List<PadInput>();

        #endregion

        #region Properties

        public bool HasControlPad = false;

        #endregion

        #region Initialization

        /// <summary>
        /// Constructor.
        /// </summary>
        public InputHelper(GameStateManagement.ScreenManager manager) {
            _manager=manager;
            mouseState = new MouseInput();
            KbInput = new Kboard();
            mTouch = new TouchInput();
            GamePad.GetCapabilities(PlayerIndex.One);
            for (int i = 0; i < NumberOfPlayers; i++) {
                GPad.Add(new PadInput(i + 1));
            }
        }


        /// <summary>
        /// Loads any graphical content required by the input helper class.
        /// </summary>
        public void LoadContent() {
            _viewport = _manager.GraphicsDevice.Viewport;
        }

        #endregion

        #region Update and Draw

        /// <summary>
        /// Reads the latest state of the keyboard and gamepad.
        /// </summary>
        public void Update(GameTime gameTime) {
            mouseState.Update(gameTime.ElapsedGameTime.Seconds, _viewport);
            KbInput.Update(gameTime.ElapsedGameTime.Seconds);
            if (mTouch.supportsTouch) {
                // Touch receives milliseconds, while the mouse and keyboard receive the Seconds
                // component.
                mTouch.Update(gameTime.ElapsedGameTime.Milliseconds);
                touchStates = mTouch._currentTouchState;
                // Gestures then refers to the list held by mTouch, not a copy. Without touch
                // support, touchStates and Gestures keep their previous values.
                Gestures = mTouch._gestures;
            }
            HasControlPad = false;
            for (int i = 0; i < GPad.Count; i++) {
                HasControlPad |= GPad[i].CurrentGamePadState.IsConnected;
                GPad[i].Update(gameTime, _viewport);
            }
        }
            

        public void Draw() {
            if (_cursorIsVisible && _cursorIsValid) {
            }
        }

        #endregion


        #region platform spanning input frontend
        public bool IsNewKeyPress(Keys key) {
            return (KbInput.CurrentKeyState.IsKeyDown(key) && (KbInput.lastKeyState.IsKeyUp(key)));
        }
        public bool IsNewKeyRelease(Keys key) {
            return (KbInput.lastKeyState.IsKeyDown(key) && (KbInput.CurrentKeyState.IsKeyUp(key)));
        }
        public bool IsNewButtonPress(Buttons button) {
            // This reads only the first pad. The overloads that take a player read any pad or a
            // chosen one.
            return (GPad[0].CurrentGamePadState.IsButtonDown(button) && (GPad[0].PreviousGamePadState.IsButtonUp(button)));
        }
        public bool IsNewButtonRelease(Buttons button) {
            return (GPad[0].PreviousGamePadState.IsButtonDown(button) && (GPad[0].CurrentGamePadState.IsButtonUp(button)));
        }
        public bool IsNewMouseButtonPress(MouseButtons button) {
            return mouseState.IsNewMouseButtonPress(button);
        }
        public bool IsNewMouseButtonRelease(MouseButtons button) {
            return mouseState.IsNewMouseButtonRelease(button);
        }

        /// <summary>
        /// This is edge triggered: it is true only on the update where a key, button or left mouse
        /// button goes down. Unlike the player overload, it also accepts the mouse.
        /// </summary>
        public bool IsMenuSelect() {
            return IsNewKeyPress(Keys.Space) || 
                   IsNewKeyPress(Keys.Enter) ||
                   IsNewButtonPress(Buttons.A) ||
                   IsNewButtonPress(Buttons.Start) ||
                   IsNewMouseButtonPress(MouseButtons.LeftButton);
        }

        /// <summary>
        /// This is level triggered: it is true on every update while any of these is held.
        /// </summary>
        public bool IsMenuPressed() {
            return KbInput.CurrentKeyState.IsKeyDown(Keys.Space) ||
                   KbInput.CurrentKeyState.IsKeyDown(Keys.Enter) ||
                   GPad[0].CurrentGamePadState.IsButtonDown(Buttons.A) ||
                   GPad[0].CurrentGamePadState.IsButtonDown(Buttons.Start) ||
                   mouseState.CurrentMouseState.LeftButton == ButtonState.Pressed;
        }

        public bool IsMenuReleased() {
            return IsNewKeyRelease(Keys.Space) ||
                   IsNewKeyRelease(Keys.Enter) ||
                   IsNewButtonRelease(Buttons.A) ||
                   IsNewButtonRelease(Buttons.Start) ||
                   IsNewMouseButtonRelease(MouseButtons.LeftButton);
        }

        /// <summary>
        /// Unlike the player overload, Buttons.B is not a cancel here.
        /// </summary>
        public bool IsMenuCancel() {
            return IsNewKeyPress(Keys.Escape)
                || IsNewButtonPress(Buttons.Back);
        }

        public bool IsMenuSelect(PlayerIndex? controllingPlayer, out PlayerIndex playerIndex) {
            // The checks short-circuit, so playerIndex comes from the first check that matches, or
            // from the last one tried when none does.
            return IsNewKeyPress(Keys.Space, controllingPlayer, out playerIndex) ||
                    IsNewKeyPress(Keys.Enter, controllingPlayer, out playerIndex) ||
                    IsNewButtonPress(Buttons.A, controllingPlayer, out playerIndex) ||
                    IsNewButtonPress(Buttons.Start, controllingPlayer, out playerIndex);
        }

        public bool IsMenuCancel(PlayerIndex? controllingPlayer, out PlayerIndex playerIndex) {
            return IsNewKeyPress(Keys.Escape, controllingPlayer, out playerIndex) ||
                    IsNewButtonPress(Buttons.B, controllingPlayer, out playerIndex) ||
                    IsNewButtonPress(Buttons.Back, controllingPlayer, out playerIndex);
        }

        public bool IsMenuUp(PlayerIndex? controllingPlayer) {
            PlayerIndex playerIndex;
            return IsNewKeyPress(Keys.Up, controllingPlayer, out playerIndex) ||
                IsNewButtonPress(Buttons.DPadUp, controllingPlayer, out playerIndex) ||
                IsNewButtonPress(Buttons.LeftThumbstickUp, controllingPlayer, out playerIndex);
        }

        public bool IsMenuDown(PlayerIndex? controllingPlayer) {
            PlayerIndex playerIndex;
            return IsNewKeyPress(Keys.Down, controllingPlayer, out playerIndex) ||
                IsNewButtonPress(Buttons.DPadDown, controllingPlayer, out playerIndex) ||
                IsNewButtonPress(Buttons.LeftThumbstickDown, controllingPlayer, out playerIndex);
        }

        public bool IsPauseGame(PlayerIndex? controllingPlayer) {
            PlayerIndex playerIndex;
            // Escape and Back also satisfy IsMenuCancel and HandleBackButton, so one press can
            // answer several of these queries in the same update.
            return IsNewKeyPress(Keys.Escape, controllingPlayer, out playerIndex) ||
                IsNewButtonPress(Buttons.Back, controllingPlayer, out playerIndex) ||
                IsNewButtonPress(Buttons.Start, controllingPlayer, out playerIndex);
        }

        /// <summary>
        /// Handles input for quitting the game.
        /// </summary>
        public bool HandleBackButton(PlayerIndex? controllingPlayer, out PlayerIndex playerIndex) {
            return IsNewKeyPress(Keys.Escape, controllingPlayer, out playerIndex) ||
                    IsNewButtonPress(Buttons.Back, controllingPlayer, out playerIndex) ||
                     IsNewKeyPress(Keys.Back, controllingPlayer, out playerIndex);
        }

        /// <summary>
        /// Helper for checking if a key was newly pressed during this update. The
        /// controllingPlayer parameter specifies which player to read input for.
        /// If this is null, it will accept input from any player. When a keypress
        /// is detected, the output playerIndex reports which player pressed it.
        /// </summary>
        public bool IsNewKeyPress(Keys key, PlayerIndex? controllingPlayer,
                                                out PlayerIndex playerIndex) {
            // The keyboard is not per player, so with no controlling player a newly pressed key
            // always reports PlayerIndex.One. The checks for Two to Four only run when the key is
            // not newly pressed, and then leave playerIndex at Four.
            if (controllingPlayer.HasValue == false) {
                // Accept input from any player.
                return (IsNewKeyPress(key, PlayerIndex.One, out playerIndex) ||
                        IsNewKeyPress(key, PlayerIndex.Two, out playerIndex) ||
                        IsNewKeyPress(key, PlayerIndex.Three, out playerIndex) ||
                        IsNewKeyPress(key, PlayerIndex.Four, out playerIndex));
            } else {
                // Accept input from the specified player.
                playerIndex = controllingPlayer.Value;

                return KbInput.KeyJustDown(key);
            }
        }

        /// <summary>
        /// Helper for checking if a button was newly pressed during this update.
        /// The controllingPlayer parameter specifies which player to read input for.
        /// If this is null, it will accept input from any player. When a button press
        /// is detected, the output playerIndex reports which player pressed it.
        /// </summary>
        public bool IsNewButtonPress(Buttons button,
                                     PlayerIndex? controllingPlayer,
                                     out PlayerIndex playerIndex) {
            // With no controlling player and no pad matching, playerIndex ends as Four, the last
            // one tried.
            if (controllingPlayer.HasValue) {
                // Read input from the specified player.
                playerIndex = controllingPlayer.Value;

                // PlayerIndex One to Four maps to 0 to 3, which must stay below GPad.Count
                // (NumberOfPlayers entries).
                int i = (int)playerIndex;
                return (GPad[i].CurrentGamePadState.IsButtonDown(button) &&
                        GPad[i].PreviousGamePadState.IsButtonUp(button));
            } else {
                // Accept input from any player.
                return (IsNewButtonPress(button, PlayerIndex.One, out playerIndex) ||
                        IsNewButtonPress(button, PlayerIndex.Two, out playerIndex) ||
                        IsNewButtonPress(button, PlayerIndex.Three, out playerIndex) ||
                        IsNewButtonPress(button, PlayerIndex.Four, out playerIndex));
            }
        }
        #endregion
    }

    public class Kboard {
        private KeyboardState _currentKeyboardState;
        private KeyboardState _lastKeyboardState;

        public KeyboardState CurrentKeyState => _currentKeyboardState;

        public KeyboardState lastKeyState => _lastKeyboardState;

        public Kboard() {
            // The first Update shifts an empty state into the last state, so a key already held at
            // that update reads as a new press.
            _lastKeyboardState = new KeyboardState();
        }

        public void Update(float gameTime) {
            // The previous state must be saved before reading the new one. If the two are swapped,
            // last and current are equal and KeyJustDown is never true.
            _lastKeyboardState = _currentKeyboardState;
            _currentKeyboardState = Keyboard.GetState();
        }

        public bool KeyDown(Keys k) { return CurrentKeyState.IsKeyDown(k); }

        public bool KeyJustDown(Keys k) {
            if (CurrentKeyState.IsKeyDown(k) == false) return false;
            return lastKeyState.IsKeyDown(k) == false;
        }

        public bool KeyJustUp(Keys k) {
            if (CurrentKeyState.IsKeyDown(k) == true) return false;
            return lastKeyState.IsKeyDown(k) == true;
        }
    }

    public class MouseInput {
        public MouseState CurrentMouseState, LastMouseState;
        private Vector2 oldCursor, _cursor;
        private bool _cursorIsValid;
        private bool _cursorIsVisible;
        private bool _cursorMoved;

        // Variables to track dragging state.
        private int dragThreshold = 3;
        public bool dragging = false;

        // Mouse Positions start
        private Vector2 currentMousePosition = Vector2.Zero;
        private Vector2 prevMousePosition = Vector2.Zero;

        private Vector2 dragMouseStart = Vector2.Zero;
        private Vector2 dragMouseEnd = Vector2.Zero;

        // Variables to track if the left mouse down and drag occured.
        public bool dragComplete = false;
        public bool leftMouseDown = false;

        public MouseGestureType mouseGestureType;

        #region Properties

        /// <summary>
        /// The setter only changes visibility, while the getter also requires the cursor to be
        /// valid.
        /// </summary>
        public bool ShowCursor {
            get { return _cursorIsVisible && _cursorIsValid; }
            set { _cursorIsVisible = value; }
        }

        /// <summary>
        /// Returns the current cursor positional information
        /// </summary>
        public Microsoft.Xna.Framework.Vector2 Cursor {
            get { return _cursor; }
        }


        /// <summary>
        /// Does the cursor position differ from last time positions where checked?
        /// </summary>
        public bool IsCursorMoved {
            get { return _cursorMoved; }
        }

        /// <summary>
        /// Is the mouse even hooked up on the client machine?
        /// </summary>
        public bool IsCursorValid {
            get { return _cursorIsValid; }
        }

        public MouseState MouseState {
            get { return CurrentMouseState; }
        }

        public MouseState PreviousMouseState {
            get { return LastMouseState; }
        }

        public MouseGestureType MouseGesture {
            get { return mouseGestureType; }
        }

        public Vector2 CurrentMousePosition {
            get { return currentMousePosition; }
        }

        public Vector2 PrevMousePosition {
            get { return prevMousePosition; }
        }

        public Vector2 MouseDelta {
            // This is previous minus current. Moving right from (10,5) to (14,5) gives (-4,0), so
            // the sign is opposite to the direction of travel.
            get { return prevMousePosition - currentMousePosition; }
        }

        public Vector2 MouseDragDelta {
            // This is start minus end, with the same reversed sign as MouseDelta.
            get { return dragMouseStart - dragMouseEnd; }
        }

        public Vector2 MouseDragStartPosition {
            get { return dragMouseStart; }
        }

        public Vector2 MouseDragEndPosition {
            get { return dragMouseEnd; }
        }
        #endregion

        /// <summary>
        /// Constructor to initialize the mouse states
        /// </summary>
        public MouseInput() {
            _cursorIsVisible = false;
            _cursorMoved = false;
            _cursorIsValid = true;
            _cursor = Vector2.Zero;
            this.CurrentMouseState = new MouseState();
            this.LastMouseState = new MouseState();
        }

        public void Update(float gametime, Viewport _viewport) {
            // As with the keyboard, the last state is kept before polling so that press and
            // release edges can be compared.
            LastMouseState = CurrentMouseState;
            CurrentMouseState = Mouse.GetState();
            // Gestures are tracked on the raw mouse position before clamping, so drag and move
            // points can lie outside the viewport while Cursor stays inside it.
            UpdateMouseStates();
            oldCursor = _cursor; //existing position
            _cursor.X = CurrentMouseState.X; //Current position
            _cursor.Y = CurrentMouseState.Y;
            // The cursor is clamped to 0..Width and 0..Height inclusive. Before LoadContent the
            // viewport has zero size, so Cursor stays at (0,0).
            _cursor.X = MathHelper.Clamp(_cursor.X, 0, _viewport.Width);
            _cursor.Y = MathHelper.Clamp(_cursor.Y, 0, _viewport.Height);

            // A previous cursor of exactly (0,0) never counts as a move. This hides the jump from
            // the starting zero position on the first update, and also any real move away from the
            // origin.
            _cursorMoved = _cursorIsValid & (oldCursor != _cursor && (oldCursor != Vector2.Zero));
        }

        private void UpdateMouseStates() {
            currentMousePosition.X = CurrentMouseState.X;
            currentMousePosition.Y = CurrentMouseState.Y;
            prevMousePosition.X = LastMouseState.X;
            prevMousePosition.Y = LastMouseState.Y;

            // If the mouse is in a left click gesture, and has not been handled,
            // clear the the gesture.
            if (mouseGestureType.HasFlag(MouseGestureType.LeftClick)) {
                // LeftClick and Move are cleared at the start of every update, so each is visible
                // for one frame only.
                mouseGestureType ^= MouseGestureType.LeftClick;
            }

            // If the mouse is in a move gesture, but has not been handled, clear the
            // the gesture.
            if (mouseGestureType.HasFlag(MouseGestureType.Move)) {
                mouseGestureType ^= MouseGestureType.Move;
            }

            // Check to see if the mouse is moving.
            var deltaVector = MouseDelta;
            // Any nonzero change counts, even a single pixel.
            if (deltaVector.Length() != 0) {
                mouseGestureType |= MouseGestureType.Move;
            }

            // Check to see if the left mouse button is released.
            if (CurrentMouseState.LeftButton == ButtonState.Released) {
                // A drag is ended when either the mouse button is released, or
                // the mouse hovers over another element.
                if (dragging) {
                    // Clearing leftMouseDown here stops the release check below from also raising
                    // LeftClick, so releasing a drag gives DragComplete but no click.
                    leftMouseDown = false;
                    dragging = false;
                    dragComplete = true;
                    dragMouseEnd = currentMousePosition;
                    // dragging only ever becomes true together with FreeDrag, so the toggle after
                    // this line clears that bit rather than setting it.
                    mouseGestureType |= MouseGestureType.DragComplete;

                    // clear the drag bit.
                    mouseGestureType ^= MouseGestureType.FreeDrag;
                }
            }

            // Keep track of the left mouse down. This allows us to detect if the left mouse
            // button was released.
            if (!leftMouseDown) {
                // This latches the drag start on the first update where the left button is down
                // and the mouse state differs from the last one.
                if (CurrentMouseState.LeftButton == ButtonState.Pressed && (!CurrentMouseState.Equals(LastMouseState))) {
                    leftMouseDown = true;
                    dragComplete = false;
                    dragMouseStart = currentMousePosition;
                }
            }

            // Check for a left mouse button released.
            if (leftMouseDown) {
                if (CurrentMouseState.LeftButton == ButtonState.Released && (!CurrentMouseState.Equals(LastMouseState))) {
                    leftMouseDown = false;
                    mouseGestureType |= MouseGestureType.LeftClick;
                }
            }

            // Check for a drag operation.
            if (leftMouseDown && !dragging) {
                var distance = dragMouseStart - currentMousePosition;
                // The distance must be strictly greater than dragThreshold. With 3, moving from
                // (100,100) to (103,100) gives length 3 and is not a drag, while (103,101) gives
                // about 3.16 and is.
                if (distance.Length() > dragThreshold) {
                    // We are dragging
                    dragging = true;
                    // The drag start moves to where the threshold was crossed, so MouseDragDelta
                    // leaves out the first few pixels of travel.
                    dragMouseStart = currentMousePosition;
                    mouseGestureType |= MouseGestureType.FreeDrag;
                }
            }
        }

        /// <summary>
        /// Replacement for XNA's mouse ButtonDown checks
        /// </summary>
        public bool IsNewMouseButtonPress(MouseButtons button) {
            switch (button) {
                case MouseButtons.LeftButton:
                    return ((CurrentMouseState.LeftButton == ButtonState.Pressed) && (LastMouseState.LeftButton == ButtonState.Released));
                case MouseButtons.MiddleButton:
                    return ((CurrentMouseState.MiddleButton == ButtonState.Pressed) && (LastMouseState.MiddleButton == ButtonState.Released));
                case MouseButtons.RightButton:
                    return ((CurrentMouseState.RightButton == ButtonState.Pressed) && (LastMouseState.RightButton == ButtonState.Released));
                case MouseButtons.ExtraButton1:
                    return ((CurrentMouseState.XButton1 == ButtonState.Pressed) && (LastMouseState.XButton1 == ButtonState.Released));
                case MouseButtons.ExtraButton2:
                    return ((CurrentMouseState.XButton2 == ButtonState.Pressed) && (LastMouseState.XButton2 == ButtonState.Released));
                default:
                    // Any other value never counts as a new press.
                    return (false);
            }
        }

        // Replacement for XNA's mouse ButtonUp code
        public bool IsNewMouseButtonRelease(MouseButtons button) {
            switch (button) {
                case MouseButtons.LeftButton:
                    return ((LastMouseState.LeftButton == ButtonState.Pressed) && (CurrentMouseState.LeftButton == ButtonState.Released));
                case MouseButtons.MiddleButton:
                    return ((LastMouseState.MiddleButton == ButtonState.Pressed) && (CurrentMouseState.MiddleButton == ButtonState.Released));
                case MouseButtons.RightButton:
                    return ((LastMouseState.RightButton == ButtonState.Pressed) && (CurrentMouseState.RightButton == ButtonState.Released));
                case MouseButtons.ExtraButton1:
                    return ((LastMouseState.XButton1 == ButtonState.Pressed) && (CurrentMouseState.XButton1 == ButtonState.Released));
                case MouseButtons.ExtraButton2:
                    return ((LastMouseState.XButton2 == ButtonState.Pressed) && (CurrentMouseState.XButton2 == ButtonState.Released));
                default:
                    return (false);
            }
        }
    }



    public enum MouseButtons {
        LeftButton,
        MiddleButton,
        RightButton,
        ExtraButton1,
        ExtraButton2,
    }

    [System.Flags]
    public enum MouseGestureType {
        None = 0,
        LeftClick = 1,
        Move = 2,
        FreeDrag = 4,
        DragComplete = 8,
    }
}
