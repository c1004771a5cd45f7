/*
 * Static holder that gives the whole program access to the running Game, its ContentManager and
 * the design resolution. Initialize sets these, so it must run before they are read. Random and
 * GraphicsDeviceManager have public setters and are assigned from outside.
 */
using System;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Input;
using Microsoft.Xna.Framework.Content;

namespace PRIROVEX
{
    class XnaRunTime
    {
        public static Random Random { get; set; }
        public static Game Game { get; private set; }
        public static ContentManager Content { get; private set; }
        public static int DesignWidth { get; private set; }
        public static int DesignHeight { get; private set; }
        public static GameTime GameTime { get; private set; }
        public static GraphicsDevice GraphicsDevice { get; private set; }
        public static GraphicsDeviceManager GraphicsDeviceManager { get; set; }

        /// <summary>
        /// Defaults to 1.0, meaning time runs unscaled.
        /// </summary>
        public static float TimeScale = 1.0f;

        internal static void Initialize(Game game1, int vIRTUAL_WIDTH, int vIRTUAL_HEIGHT)
        {
            Game = game1;
            Content = game1.Content;
            DesignWidth = vIRTUAL_WIDTH;
            DesignHeight = vIRTUAL_HEIGHT;
        }

    }



}
