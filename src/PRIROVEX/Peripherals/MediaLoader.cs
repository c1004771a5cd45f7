/*
 * Loads game assets through a ContentManager and GraphicsDevice kept in static fields. The
 * constructor is the only code here that sets those fields, so a MediaLoader must be constructed
 * before any static loader is called. The three Load methods pass straight to ContentManager.Load.
 * LoadTextureStream instead reads a PNG directly from the title container. It redraws the image
 * into a new render target in two passes, so the result carries colour multiplied by alpha
 * alongside the original alpha.
 */
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Audio;
using Microsoft.Xna.Framework.Content;
using Microsoft.Xna.Framework.Graphics;
using System.IO;

namespace PRIROVEX.Peripherals
{
    class MediaLoader
    {
        /// <summary>
        /// Shared by every static loader; null until the constructor runs, so loading earlier
        /// throws a NullReferenceException.
        /// </summary>
        public static ContentManager content;
        public static GraphicsDevice GraphicsDevice;
        public MediaLoader(ContentManager con,GraphicsDevice gd)
        {
            content = con;
            GraphicsDevice = gd;
        }

        public static Texture2D LoadImg(string path)
        {
            return content.Load<Texture2D>(path);
        }

        public static SpriteFont LoadFont(string filepath)
        {
            return content.Load<SpriteFont>(filepath);
        }

        public static SoundEffect LoadSndEfx(string filepath)
        {
            return content.Load<SoundEffect>(filepath);
        }

        public static Texture2D LoadTextureStream(string loc)
        {

            Texture2D chunkTexture = null;
            // The extension is added here, so loc is passed without it; for example, "bg" opens
            // Content\bg.png.
            using (Stream stream = TitleContainer.OpenStream("Content\\" + loc + ".png"))
            {
                chunkTexture = Texture2D.FromStream(GraphicsDevice, stream);
            }

            var texture = new RenderTarget2D(GraphicsDevice, chunkTexture.Width, chunkTexture.Height);

            GraphicsDevice.SetRenderTarget(texture);
            // Starting from black means the RGB pass below overwrites every pixel, rather than
            // blending with leftover contents.
            GraphicsDevice.Clear(Color.Black);

            var blendColor = new BlendState();
            // First pass writes only RGB, scaling source colour by source alpha and discarding the
            // destination; a red pixel (255,0,0) at alpha 0.5 becomes about (128,0,0).
            blendColor.ColorWriteChannels = ColorWriteChannels.Red | ColorWriteChannels.Green | ColorWriteChannels.Blue;
            blendColor.AlphaDestinationBlend = Blend.Zero;
            blendColor.ColorDestinationBlend = Blend.Zero;
            blendColor.AlphaSourceBlend = Blend.SourceAlpha;
            blendColor.ColorSourceBlend = Blend.SourceAlpha;

            var spriteBatch = new SpriteBatch(GraphicsDevice);
            spriteBatch.Begin(SpriteSortMode.Immediate, blendColor);
            spriteBatch.Draw(chunkTexture, chunkTexture.Bounds, Color.White);
            spriteBatch.End();

            // Second pass writes only the alpha channel, copying source alpha unchanged, so the
            // target ends with premultiplied colour plus the original alpha.
            spriteBatch.Begin(SpriteSortMode.Immediate, new BlendState() { ColorWriteChannels = ColorWriteChannels.Alpha, AlphaDestinationBlend = Blend.Zero, ColorDestinationBlend = Blend.Zero, AlphaSourceBlend = Blend.One, ColorSourceBlend = Blend.One });
            spriteBatch.Draw(chunkTexture, chunkTexture.Bounds, Color.White);
            spriteBatch.End();
            GraphicsDevice.SetRenderTarget(null);
            spriteBatch.Dispose();
            // The decoded PNG and the batch were only needed for the copy; the returned render
            // target belongs to the caller.
            chunkTexture.Dispose();

            return texture;
        }
    }
}
