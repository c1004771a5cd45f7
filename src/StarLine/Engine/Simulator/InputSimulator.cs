using System;
using System.Collections.Generic;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Content;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Input.Touch;
using PRIROVEX;
using PRIROVEX.Exts;
using PRIROVEX.Helpers;

namespace StarLine.Engine.Simulator
{
    /// <summary>
    /// Replays a queue of scripted actions one per update and reports them as gesture samples,
    /// moving a pen sprite along the path.
    /// </summary>
    public class InputSimulator
    {
        /// <summary>
        /// Définie la largeur en pixel du doigt.
        /// </summary>
        private static int fingerWidth = 480;

        /// <summary>
        /// Définie la hauteur en pixel du doigt.
        /// </summary>
        private static int fingerHeight = 600;

        /// <summary>
        /// Définie le nombre de pixel pour arrêter l'action.
        /// </summary>
        private static double fingerPrecision = 2;

        /// <summary>
        /// Action à réaliser.
        /// </summary>
        private List<SimulatedAction> Actions;

        /// <summary>
        /// Action en cours.
        /// </summary>
        private SimulatedAction CurrentAction;

        /// <summary>
        /// Sprite du doit représentant le début des actions.
        /// </summary>
        private Sprite2D FingerSpr;

        /// <summary>
        /// Position du doigt sur l'écran.
        /// </summary>
        private Rectangle FingerPosition;

        /// <summary>
        /// Position du doigt en pixel.
        /// </summary>
        private Vector2 realFingerPosition = Vector2.Zero;

        /// <summary>
        /// Définie si le job est actif ou non.
        /// </summary>
        private bool actif;

        /// <summary>
        /// Constructeur de la classe InputSimulator.
        /// </summary>
        public InputSimulator()
        {
            actif = false;
            Actions = new List<SimulatedAction>();
        }

        /// <summary>
        /// Fonction LoadContent MonoGame.
        /// </summary>
        public void LoadContent(ContentManager Content)
        {
            FingerSpr = AtlasManager.SharAtlasManager.GetSprite("pen");
        }

        public bool IsActif()
        {
            return actif;
        }

        /// <summary>
        /// Start Simulation.
        /// </summary>
        /// <param name="actions">Les actions à réalisées.</param>
        public void StartSimulation(List<SimulatedAction> actions)
        {
            actif = true;
            // The new actions are added after any that are still queued; the queue is not cleared
            // first.
            Actions.AddRange(actions);
        }

        /// <summary>
        /// Termine la simulation.
        /// </summary>
        public void CancelSimulation()
        {
            actif = false;
            // CurrentAction is not reset here, so an action already under way carries on if
            // SimulateInput is still called.
            Actions.Clear();
        }

        /// <summary>
        /// Simule les actions passées avec StartSimulation.
        /// </summary>
        /// <param name="gameTime">Le temps écoulé depuis une update MonoGame.</param>
        public List<GestureSample> SimulateInput(GameTime gameTime)
        {
            List<GestureSample> samples = new List<GestureSample>();

            // A new action is taken from the front of the queue only once the previous one has set
            // CurrentAction to null.
            if (CurrentAction == null)
            {
                if (Actions.Count == 0)
                {
                    // An empty queue with no current action ends the simulation and returns no
                    // samples.
                    actif = false;
                    return samples;
                }
                CurrentAction = Actions[0];
                Actions.RemoveAt(0);
            }

            if (CurrentAction.Type == SimulatedAction.ActionType.CreateFinger)
            {
                CreateFinger(gameTime, samples);
            }
            else if (CurrentAction.Type == SimulatedAction.ActionType.MoveTo)
            {
                SimulateMoveTo(gameTime, samples);
            }
            else if (CurrentAction.Type == SimulatedAction.ActionType.Drag)
            {
                SimulateDrag(gameTime, samples);
            }
            else if (CurrentAction.Type == SimulatedAction.ActionType.Tap)
            {
                SimulateTap(gameTime, samples);
            }

            return samples;
        }

        /// <summary>
        /// Est appelé par SimulateInput, lance l'action CreateFinger.
        /// </summary>
        /// <param name="gameTime">Le temps écoulé depuis une update MonoGame.</param>
        /// <param name="samples">un objets GestureSample.</param>
        public void CreateFinger(GameTime gameTime, List<GestureSample> samples)
        {
            realFingerPosition.X = CurrentAction.Destination.X;
            realFingerPosition.Y = CurrentAction.Destination.Y;
            // The sprite rectangle is offset by 40 px so the pen's tip sits near the touch point.
            FingerPosition = new Rectangle((int)(realFingerPosition.X - 40), (int)(realFingerPosition.Y - 40), fingerWidth, fingerHeight);
            // This action finishes in the same update and produces no gesture.
            CurrentAction = null;
        }

        /// <summary>
        /// Est appelé par SimulateInput, lance l'action MoveTo.
        /// </summary>
        /// <param name="gameTime">Le temps écoulé depuis une update MonoGame.</param>
        /// <param name="samples">un objets GestureSample.</param>
        public void SimulateMoveTo(GameTime gameTime, List<GestureSample> samples)
        {
            var deltaX = CurrentAction.Destination.X - realFingerPosition.X;
            var deltaY = CurrentAction.Destination.Y - realFingerPosition.Y;
            // Each step covers a share of the remaining distance that grows with frame time, so
            // the finger eases in. At 200 px away and 16 ms a frame it moves 16 px.
            var distance = (PRIROVEX.Helpers.MathF.Distance(CurrentAction.Destination.X, CurrentAction.Destination.Y, realFingerPosition.X, realFingerPosition.Y) / 200d) * gameTime.ElapsedGameTime.TotalMilliseconds;

            // The move snaps to the destination once a step would be 2 px or less.
            if (distance <= fingerPrecision)
            {
                realFingerPosition.X = CurrentAction.Destination.X;
                realFingerPosition.Y = CurrentAction.Destination.Y;
                FingerPosition = new Rectangle((int)(realFingerPosition.X - 40), (int)(realFingerPosition.Y - 40), fingerWidth, fingerHeight);
                CurrentAction = null;
            }
            else
            {
                var atan2 = (float)Math.Atan2(deltaY, deltaX);
                var tempPositionX = Math.Cos(atan2) * distance;
                var tempPositionY = Math.Sin(atan2) * distance;
                realFingerPosition.X += (float)tempPositionX;
                realFingerPosition.Y += (float)tempPositionY;
                FingerPosition = new Rectangle((int)(realFingerPosition.X - 40), (int)(realFingerPosition.Y - 40), fingerWidth, fingerHeight);
            }
        }

        /// <summary>
        /// Est appelé par SimulateInput, lance l'action Drag.
        /// </summary>
        /// <param name="gameTime">Le temps écoulé depuis une update MonoGame.</param>
        /// <param name="samples">un objets GestureSample.</param>
        public void SimulateDrag(GameTime gameTime, List<GestureSample> samples)
        {
            var deltaX = CurrentAction.Destination.X - realFingerPosition.X;
            var deltaY = CurrentAction.Destination.Y - realFingerPosition.Y;
            // Dividing by 300 makes a drag slower than a move over the same distance.
            var distance = (PRIROVEX.Helpers.MathF.Distance(CurrentAction.Destination.X, CurrentAction.Destination.Y, realFingerPosition.X, realFingerPosition.Y) / 300d) * gameTime.ElapsedGameTime.TotalMilliseconds;
            if (distance <= fingerPrecision)
            {
                realFingerPosition.X = CurrentAction.Destination.X;
                realFingerPosition.Y = CurrentAction.Destination.Y;
                FingerPosition = new Rectangle((int)(realFingerPosition.X - 40), (int)(realFingerPosition.Y - 40), fingerWidth, fingerHeight);

                // The last sample's delta is the whole remaining offset, not the short step just
                // taken.
                GestureSample sample = new GestureSample(GestureType.FreeDrag, new TimeSpan(), realFingerPosition, Vector2.Zero, new Vector2((float)deltaX, (float)deltaY), Vector2.Zero);
                samples.Add(sample);
                CurrentAction = null;
            }
            else
            {
                var atan2 = (float)Math.Atan2(deltaY, deltaX);
                var tempPositionX = Math.Cos(atan2) * distance;
                var tempPositionY = Math.Sin(atan2) * distance;
                realFingerPosition.X += (float)tempPositionX;
                realFingerPosition.Y += (float)tempPositionY;
                FingerPosition = new Rectangle((int)(realFingerPosition.X - 40), (int)(realFingerPosition.Y - 40), fingerWidth, fingerHeight);
                // The delta is this frame's step, so a consumer that adds up the deltas follows
                // the finger.
                GestureSample sample = new GestureSample(GestureType.FreeDrag, new TimeSpan(), realFingerPosition, Vector2.Zero, new Vector2((float)tempPositionX, (float)tempPositionY), Vector2.Zero);
                samples.Add(sample);
            }
        }

        /// <summary>
        /// Est appellé par SimulateInput, lance l'action Tap.
        /// </summary>
        /// <param name="gameTime">Le temps écoulé depuis une update MonoGame.</param>
        /// <param name="samples">un objets GestureSample.</param>
        public void SimulateTap(GameTime gameTime, List<GestureSample> samples)
        {
            // The tap has a duration of 20 ticks and does not move the pen.
            GestureSample sample = new GestureSample(GestureType.Tap, new TimeSpan(20L), CurrentAction.Destination, Vector2.Zero, Vector2.Zero, Vector2.Zero);
            samples.Add(sample);
            CurrentAction = null;
        }

        /// <summary>
        /// Méthode Draw MonoGame.
        /// </summary>
        /// <param name="spriteBatch">Le spritebatch lors du Draw.</param>
        public void Draw(SpriteBatch spriteBatch)
        {
            // Draws nothing useful until LoadContent has been called.
            spriteBatch.Draw(FingerSpr, FingerPosition, Color.White);
        }
    }
}
