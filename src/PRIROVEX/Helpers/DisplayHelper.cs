/*
 * Reports the size of the current back buffer through a static GraphicsDevice that Initialize must
 * store before any property is read. ScreenSize and Bounds reread the device's presentation
 * parameters on every access and throw when no device was stored; Center and ScreenViewport are
 * derived from them, so they carry the same requirement.
 */
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;
 

namespace PRIROVEX.Helpers
{
    public class DisplayHelper
    {
        /// <summary>
        /// Shared by every caller because the class holds only static state; a later Initialize
        /// call replaces it.
        /// </summary>
        static GraphicsDevice graphics;

        public static void Initialize(GraphicsDevice graphicsdevice)
        {
            graphics = graphicsdevice;           
        }

        public static Vector2 Center
        {
            get
            {
                // Halves both axes, so a 1280x720 back buffer gives (640, 360).
                return ScreenSize / 2;
            }
        }

        public static Vector2 ScreenSize
        {
            get
            {
                PresentationParameters pp;

                if (graphics == null) throw new System.NullReferenceException("GraphicsDevice is null. Use DisplayHelper.Initialize to provide GraohicsDevice instance");
                pp = graphics.PresentationParameters;
                return new Vector2(pp.BackBufferWidth, pp.BackBufferHeight);
            }
        }

        public static Viewport ScreenViewport
        {
            get
            {
                return new Viewport(Bounds);
            }
        }

        public static Rectangle Bounds
        {
            get
             {
                PresentationParameters pp;
                if (graphics == null) throw new System.NullReferenceException("GraphicsDevice is null. Use DisplayHelper.Initialize to provide GraohicsDevice instance");
                pp = graphics.PresentationParameters;
                return new Rectangle(0, 0, pp.BackBufferWidth, pp.BackBufferHeight);
            }
        }
    }
}
