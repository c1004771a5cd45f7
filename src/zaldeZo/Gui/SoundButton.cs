/*
 * A 64×64 sound on/off toggle at (410, 0) whose setting is read from and written to DataStore. A
 * Tap gesture inside Position calls ToggleSound. ToggleSound is rate-limited by
 * TimeUntilNextToggle, which Update counts down in milliseconds. LoadContent must run before Draw
 * so that both textures are available.
 */
using System;

using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Content;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Input.Touch;

using PRIROVEX.Storage;

using zaldeZo.Gui.join.LevelManagement;


using GameStateManagement;
using zaldeZo.Audio;

namespace zaldeZo.Gui
{
    public class SoundButton
    {
        public Rectangle Position = new Rectangle(410, 0, 64, 64);

        public Texture2D SoundActive;
        public Texture2D SoundInactive;

        public bool IsSoundActive;

        public double TimeUntilNextToggle;

        public SoundButton()
        {
            this.IsSoundActive = DataStore.IsSoundActive();
        }

        public void LoadContent(ContentManager Content)
        {
            this.SoundActive = Content.Load<Texture2D>("SoundActive");
            this.SoundInactive = Content.Load<Texture2D>("SoundInActive");
        }

        public void HandleInput(InputState input)
        {
            foreach (GestureSample sample in input.Gestures)
            {
                if (sample.GestureType == GestureType.Tap)
                {
                    // Gesture positions are tested as received, without TouchPortScaler scaling.
                    if (Position.Contains((int)sample.Position.X, (int)sample.Position.Y))
                    {
                        this.ToggleSound();
                    }
                }
            }
        }

        public void ToggleSound()
        {
            // After a toggle, further toggles are ignored until Update has counted down 150 ms.
            // With 16 ms frames, the tenth Update brings the value to −10, and the next tap works.
            if (this.TimeUntilNextToggle > 0.0)
            {
                return;
            }
            this.TimeUntilNextToggle = 150.0;
            if (this.IsSoundActive)
            {
                this.IsSoundActive = false;
                DataStore.SetSoundActive(false);
            }
            else
            {
                this.IsSoundActive = true;
                DataStore.SetSoundActive(true);

                // The button sound plays only when switching on, after the stored flag has been
                // set.
                AudioEffectManager.PlayButton();
            }
        }

        public void Update(GameTime gameTime)
        {
            this.TimeUntilNextToggle -= gameTime.ElapsedGameTime.TotalMilliseconds;
        }

        public void Draw(SpriteBatch spriteBatch)
        {
            Rectangle position = this.Position;
            // The icon is drawn 4 px inside Position on each side, which is 56×56 at (414, 4) for
            // the default rectangle.
            position.Inflate(-4, -4);
            if (this.IsSoundActive)
            {
                spriteBatch.Draw(this.SoundActive, position, Color.Black);
            }
            else
            {
                spriteBatch.Draw(this.SoundInactive, position, Color.Black);
            }
        }
    }
}
