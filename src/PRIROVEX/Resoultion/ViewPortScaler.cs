/*
 * A render target of fixed design size that works out how to stretch itself onto the real screen,
 * filling one axis and centring the other. Each constructor computes these metrics from the
 * device's current viewport bounds. It stores the on-screen rectangle locally and also writes the
 * scale, rectangle and touch limits into static members of TouchPortScaler, so the most recently
 * built instance decides them. The static Viewport gives the part of the design area that ends up
 * visible, and Draw stretches the target onto the computed rectangle.
 */
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;

namespace PRIROVEX.Resoultion
{


    class ViewPortScaler : RenderTarget2D
    {
        public static Rectangle Viewport { get; private set; }

        Rectangle onscreenDestinationArea;

        public Vector2 ViewportTopLeft
        {
            get
            {
                return new Vector2(Viewport.X, Viewport.Y);
            }
        }


        public ViewPortScaler(GraphicsDevice graphicsDevice, int targetWidth, int targetHeight)
            : base(graphicsDevice, targetWidth, targetHeight)
        {
            CalculateRenderingMetrics(graphicsDevice.Viewport.Bounds);
        }
        public ViewPortScaler(GraphicsDevice graphicsDevice, int targetWidth, int targetHeight, DisplayOrientation GameOrentation)
            : base(graphicsDevice, targetWidth, targetHeight)
        {
            CalculateRenderingMetrics(graphicsDevice.Viewport.Bounds, GameOrentation);
        }

        void CalculateRenderingMetrics(Rectangle targetResolution)
        {
            // Scales by height only, so the design height always fills the screen height and width
            // follows at the same ratio.
            float rendererToScreenRatio = (float)targetResolution.Height / Height;
            TouchPortScaler.scaleH = TouchPortScaler.scaleW = rendererToScreenRatio;
            float realWidth = Width * rendererToScreenRatio;
            // Half of the horizontal excess: positive when the scaled width is wider than the
            // screen, which crops both sides, and negative when it is narrower, which leaves side
            // margins. Design 800x480 on a 960x720 screen gives ratio 1.5, realWidth 1200 and 120
            // here; destination becomes (-120,0,1200,720) and Viewport (80,0,640,480).
            float overscaledWidth = (realWidth - targetResolution.Width) / 2.0f;
            float overcsaledActualWidth = Width - (overscaledWidth / rendererToScreenRatio) * 2;
            onscreenDestinationArea = new Rectangle(-(int)overscaledWidth, 0, (int)realWidth, targetResolution.Height);

            TouchPortScaler.VirtualViewport = onscreenDestinationArea;

            TouchPortScaler.TouchLimitX = onscreenDestinationArea.X;
            TouchPortScaler.TouchLimitY = onscreenDestinationArea.Y;
            // Converts the screen-space overflow back into design units, giving the visible slice
            // of the design area.
            Viewport = new Rectangle((int)(overscaledWidth / rendererToScreenRatio), 0, (int)overcsaledActualWidth, Height);
        }
        void CalculateRenderingMetrics(Rectangle targetResolution, DisplayOrientation pOrientation)
        {
            // Portrait mirrors the landscape maths on the other axis: the screen width fixes the
            // ratio and the overflow is split above and below. Orientation values outside these
            // four set nothing, leaving onscreenDestinationArea empty and the static values as
            // they were.
            if (pOrientation == DisplayOrientation.Portrait || pOrientation == DisplayOrientation.PortraitDown)
            {
                float rendererToScreenRatio = (float)targetResolution.Width / Width;
                float realWidth = Height * rendererToScreenRatio;
                float overscaledWidth = (realWidth - targetResolution.Height) / 2.0f;
                float overcsaledActualWidth = Height - (overscaledWidth / rendererToScreenRatio) * 2;
                onscreenDestinationArea = new Rectangle(0, -(int)overscaledWidth, targetResolution.Width, (int)realWidth);
                TouchPortScaler.VirtualViewport = onscreenDestinationArea;
                TouchPortScaler.scaleH = TouchPortScaler.scaleW = rendererToScreenRatio;
                TouchPortScaler.TouchLimitX = onscreenDestinationArea.X;
                TouchPortScaler.TouchLimitY = onscreenDestinationArea.Y;
                Viewport = new Rectangle(0, (int)(overscaledWidth / rendererToScreenRatio), Width, (int)overcsaledActualWidth);

            }
            else if (pOrientation == DisplayOrientation.LandscapeLeft || pOrientation == DisplayOrientation.LandscapeRight)
            {
                float rendererToScreenRatio = (float)targetResolution.Height / Height;
                float realWidth = Width * rendererToScreenRatio;
                float overscaledWidth = (realWidth - targetResolution.Width) / 2.0f;
                float overcsaledActualWidth = Width - (overscaledWidth / rendererToScreenRatio) * 2;
                onscreenDestinationArea = new Rectangle(-(int)overscaledWidth, 0, (int)realWidth, targetResolution.Height);
                TouchPortScaler.VirtualViewport = onscreenDestinationArea;
                TouchPortScaler.scaleH = TouchPortScaler.scaleW = rendererToScreenRatio;
                TouchPortScaler.TouchLimitX = onscreenDestinationArea.X;
                TouchPortScaler.TouchLimitY = onscreenDestinationArea.Y;
                Viewport = new Rectangle((int)(overscaledWidth / rendererToScreenRatio), 0, (int)overcsaledActualWidth, Height);
            }
        }
        /// <summary>
        /// Draws this target as a texture with default states, so it should no longer be the
        /// device's active render target when this runs.
        /// </summary>
        public void Draw(SpriteBatch spriteBatch)
        {
            spriteBatch.Begin(SpriteSortMode.Deferred, null, null, null, null, null);
            spriteBatch.Draw(this, onscreenDestinationArea, Color.White);
            spriteBatch.End();
        }
    }
}
