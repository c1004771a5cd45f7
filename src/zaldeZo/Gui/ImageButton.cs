/*
 * A button with an icon and a left-aligned label that steps through the four BtnState values. Each
 * frame one of the two HandleInput overloads updates State from the first touch or the left mouse
 * button, and plays the button sound when a press ends inside TouchRect. Update then turns State
 * into the colours and rectangles that Draw uses. Call Update before Draw: until the first Update,
 * the current colours are transparent black and the current rectangles are empty. A caller learns
 * of a click by reading State == Released. That value lasts until a later input call that sees no
 * touch or no new mouse event.
 */
using System;
using zaldeZo.Audio;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Input.Touch;
using PRIROVEX;
using GameStateManagement;

using PRIROVEX.Peripherals;
using Tool;

namespace zaldeZo.Gui
{
    public class ImageButton
    {
        /// <summary>
        /// Update copies this shared default into CurrentColor, so a change to it shows from the
        /// next Update.
        /// </summary>
        public Color TextColor = Gui.join.LevelManagement.Constant.DarkGrayColor;
        public Color IconColor = Color.White;
        public SpriteFont Font;
        public string Label;
        public Sprite2D Icon;
        public BtnState State;
        public Rectangle LabelPosition;
        /// <summary>
        /// Hit area for scaled touch positions and raw mouse positions; it is separate from the
        /// drawn rectangles.
        /// </summary>
        public Rectangle TouchRect;
        public Rectangle IconPosition;
        /// <summary>
        /// Update derives these four from State and the public fields, and Draw reads only these.
        /// </summary>
        private Color CurrentColor;
        private Color CurrentIconColor;
        private Rectangle CurrentLabelPosition;
        private Rectangle CurrentIconPosition;

        public void HandleInput(InputState input)
        {
            TouchCollection touches = input.TouchState;
            // Only the first touch is used, so any other finger is ignored.
            if (touches.Count > 0)
            {
                TouchLocation location = touches[0];
                Vector2 realLocation = TouchPortScaler.InputLocationScale(location.Position);
                if (location.State == TouchLocationState.Pressed)
                {
                    // A fresh press starts only from Normal or Released, so a button left in Out
                    // is not pressed again by a new touch.
                    if (TouchRect.Contains((int)realLocation.X, (int)realLocation.Y) && (State == BtnState.Normal || State == BtnState.Released))
                    {
                        State = BtnState.Pressed;
                    }
                }
                else if (location.State == TouchLocationState.Moved)
                {
                    // Sliding off while held moves Pressed to Out, and sliding back in moves Out
                    // back to Pressed, so a press can be cancelled by dragging away.
                    if (TouchRect.Contains((int)realLocation.X, (int)realLocation.Y))
                    {
                        if (State == BtnState.Out)
                        {
                            State = BtnState.Pressed;
                        }
                    }
                    else
                    {
                        if (State == BtnState.Pressed)
                        {
                            State = BtnState.Out;
                        }
                    }
                }
                else if (location.State == TouchLocationState.Released)
                {
                    // A lift inside completes the click only from Pressed; a lift while Out leaves
                    // State at Out.
                    if (TouchRect.Contains((int)realLocation.X, (int)realLocation.Y) && State == BtnState.Pressed)
                    {
                        State = BtnState.Released;

                        AudioEffectManager.PlayButton();
                    }
                }
            }
            else
            {
                // With no finger down, a Released state falls back to Normal, so Released is
                // visible for one frame after the lift.
                if (State == BtnState.Released)
                {
                    State = BtnState.Normal;
                }
            }
        }

        /// <summary>
        /// Runs the same touch state machine on the InputHelper's touch state, plus a left-mouse
        /// path that is reached only when the device reports no touch support.
        /// </summary>
        internal void HandleInput(InputHelper input)
        {
            Vector2 realLocation = Vector2.Zero;

            if (input.mTouch.supportsTouch)
            {
                TouchCollection touches = input.mTouch._currentTouchState;
                if (touches.Count > 0)
                {
                    TouchLocation location = touches[0];
                    realLocation = TouchPortScaler.InputLocationScale(location.Position);
                    if (location.State == TouchLocationState.Pressed)
                    {
                        if (TouchRect.Contains((int)realLocation.X, (int)realLocation.Y) && (State == BtnState.Normal || State == BtnState.Released))
                        {
                            State = BtnState.Pressed;
                        }
                    }
                    if (location.State == TouchLocationState.Moved)
                    {
                        if (TouchRect.Contains((int)realLocation.X, (int)realLocation.Y))
                        {
                            if (State == BtnState.Out)
                            {
                                State = BtnState.Pressed;
                            }
                        }
                        else
                        {
                            if (State == BtnState.Pressed)
                            {
                                State = BtnState.Out;
                            }
                        }
                    }
                    if (location.State == TouchLocationState.Released)
                    {
                        if (TouchRect.Contains((int)realLocation.X, (int)realLocation.Y) && State == BtnState.Pressed)
                        {
                            State = BtnState.Released;

                            AudioEffectManager.PlayButton();

                            return;
                        }
                    }
                }
                else
                {
                    if (State == BtnState.Released)
                    {
                        State = BtnState.Normal;
                    }
                    return;
                }
            }
            else if (input.mouseState.IsNewMouseButtonPress(MouseButtons.LeftButton))
            {
                // Unlike touch positions, the mouse position is not passed through
                // TouchPortScaler.
                realLocation = input.mouseState.CurrentMousePosition;
                // The mouse path has no Out state: State becomes Pressed on the button-down frame
                // and is settled on the button-up frame.
                if (TouchRect.Contains(realLocation) && (State == BtnState.Normal || State == BtnState.Released))
                {
                    State = BtnState.Pressed;
                    return;
                }
            }
            else if (input.mouseState.IsNewMouseButtonRelease(MouseButtons.LeftButton))
            {
                realLocation = input.mouseState.CurrentMousePosition;
                if (TouchRect.Contains(realLocation) && State == BtnState.Pressed)
                {
                    State = BtnState.Released;

                    AudioEffectManager.PlayButton();
                    return;
                }
                // Released outside: the press is dropped, so the button takes the next one.
                State = BtnState.Normal;
            }
            else
            {
                // A frame with no new mouse event clears a Released click to Normal.
                if (State == BtnState.Released)
                {
                    State = BtnState.Normal;
                }
            }
        }

        /// <summary>
        /// Pressed and Released look the same: colours scaled by 0.7 and both rectangles moved 1 px
        /// right and 1 px down. Color * float scales all four channels, alpha included. Normal and
        /// Out both use the plain values.
        /// </summary>
        public void Update(GameTime gameTime)
        {
            if (State == BtnState.Normal)
            {
                CurrentColor = TextColor;
                CurrentIconColor = IconColor;
                CurrentLabelPosition = LabelPosition;
                CurrentIconPosition = IconPosition;
            }
            else if (State == BtnState.Pressed)
            {
                CurrentColor = TextColor * 0.7f;
                CurrentIconColor = IconColor * 0.7f;
                CurrentLabelPosition = LabelPosition;
                CurrentLabelPosition.Offset(1, 1);
                CurrentIconPosition = IconPosition;
                CurrentIconPosition.Offset(1, 1);
            }
            else if (State == BtnState.Released)
            {
                CurrentColor = TextColor * 0.7f;
                CurrentIconColor = IconColor * 0.7f;
                CurrentLabelPosition = LabelPosition;
                CurrentLabelPosition.Offset(1, 1);
                CurrentIconPosition = IconPosition;
                CurrentIconPosition.Offset(1, 1);
            }
            else if (State == BtnState.Out)
            {
                CurrentColor = TextColor;
                CurrentIconColor = IconColor;
                CurrentLabelPosition = LabelPosition;
                CurrentIconPosition = IconPosition;
            }
        }

        public void Draw(SpriteBatch spriteBatch)
        {
            // The icon is drawn first, so the label appears over it where the two overlap.
            spriteBatch.Draw(this.Icon, CurrentIconPosition, CurrentIconColor);
            Utils.DrawStringLeftInRectangle(spriteBatch, this.Font, this.Label, CurrentLabelPosition, CurrentColor);
        }
    }
}
