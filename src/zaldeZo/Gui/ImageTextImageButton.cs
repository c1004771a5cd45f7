/*
 * Declares the BtnState values shared by the GUI buttons, and a Button whose state is worked out
 * again on every input call rather than followed through touch phases. Each HandleInput first
 * collapses the old State, turning Pressed into Released and anything else into Normal. It then
 * sets Pressed if the current point lies in TouchRect. Update turns State into a foreground colour
 * and a shadow colour, and Draw paints the icon and the label twice, the shadow copy 2 px lower.
 */
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Content;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Input.Touch;
using PRIROVEX;
using PRIROVEX.Peripherals;
using Tool;

namespace zaldeZo.Gui
{
    public enum BtnState
    {
        Normal,
        Pressed,
        Released,
        Out
    }
    public class Button
    {
        /// <summary>
        /// These initializers read the static colours when a Button is created, so a Button built
        /// after NormalColor changes starts with the new value.
        /// </summary>
        private Color CurrentColor = NormalColor;

        private Color CurrentShadowColor = NormalShadowColor;

        /// <summary>
        /// These colours are static, so every Button shares them, and changing one recolours all
        /// Buttons from their next Update.
        /// </summary>
        public static Color NormalColor = Color.Black;
        public static Color PressedColor = Color.White;
        public static Color NormalShadowColor = new Color(170, 209, 144);

        public Sprite2D Icon;
        public string Label;
        public BtnState State;
        public Rectangle IconPosition;
        public Rectangle LabelPosition;
        public Rectangle TouchRect;
        public SpriteFont Font;

        public void HandleInput(GameStateManagement.InputState input)
        {
            TouchCollection touches = input.TouchState;
            // Trace: a finger inside for two calls gives Pressed, Pressed; the next call without a
            // hit gives Released; the call after that gives Normal. Sliding off while held also
            // gives Released, since this class has no Out.
            State = (State != BtnState.Pressed ? BtnState.Normal : BtnState.Released);
            Vector2 realLocation = Vector2.Zero;
            // Only a finger on the screen can press the button.
            if (touches.Count > 0)
            {
                realLocation = TouchPortScaler.InputLocationScale(touches[0].Position);
            }
            if (touches.Count > 0 && TouchRect.Contains((int)realLocation.X, (int)realLocation.Y))
            {
                State = BtnState.Pressed;
            }
        }

        public void HandleInput(InputHelper input)
        {
            TouchCollection touches = input.mTouch.TouchCollection;
            State = (State != BtnState.Pressed ? BtnState.Normal : BtnState.Released);
            Point? realLocation = null;
            // A mouse click counts only on the frame the button goes down, so one click gives one
            // Pressed call followed by one Released call.
            if (input.mouseState.IsNewMouseButtonPress(MouseButtons.LeftButton))
            {
                Vector2 loc = input.mouseState.CurrentMousePosition;
                realLocation = new Point((int)loc.X, (int)loc.Y);
            }
            // When a touch is present, it replaces the mouse point.
            if (input.mTouch.supportsTouch && touches.Count > 0)
            {
                realLocation = TouchPortScaler.InputLocationScale(touches[0].Position).ToPoint();
            }
            if (realLocation.HasValue && TouchRect.Contains(realLocation.Value))
            {
                State = BtnState.Pressed;
            }
        }

        /// <summary>
        /// Out has no branch, so the colours stay as they were; this class's HandleInput never sets
        /// Out.
        /// </summary>
        public void Update(GameTime gameTime)
        {
            if (State == BtnState.Normal)
            {
                CurrentColor = NormalColor;
                CurrentShadowColor = NormalShadowColor;
            }
            else if (State == BtnState.Pressed)
            {
                CurrentColor = PressedColor;
                CurrentShadowColor = NormalColor;
            }
            else if (State == BtnState.Released)
            {
                CurrentColor = PressedColor;
                CurrentShadowColor = NormalColor;
            }
        }

        public void Draw(SpriteBatch spriteBatch)
        {
            // The shadow copies are drawn first and 2 px lower, so the foreground covers them
            // except for a 2 px rim along the bottom.
            Rectangle IconPositionShadow = IconPosition;
            IconPositionShadow.Y += 2;
            spriteBatch.Draw(this.Icon, IconPositionShadow, CurrentShadowColor);

            Rectangle LabelPositionShadow = LabelPosition;
            LabelPositionShadow.Y += 2;
            Utils.DrawStringLeftInRectangle(spriteBatch, this.Font, this.Label, LabelPositionShadow, CurrentShadowColor);
            spriteBatch.Draw(this.Icon, IconPosition, CurrentColor);

            Utils.DrawStringLeftInRectangle(spriteBatch, this.Font, this.Label, LabelPosition, CurrentColor);
        }
    }
}
