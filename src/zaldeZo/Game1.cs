using GameStateManagement;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;
using PRIROVEX;
using PRIROVEX.Resoultion;
using PRIROVEX.Storage;
using zaldeZo.Audio;
using zaldeZo.Gui.join.LevelManagement;
using zaldeZo.Scenes.Menus;

namespace zaldeZo
{
    /// <summary>
    /// Sets up the device, the sprite atlas and the sounds, and runs the screens through the
    /// ScreenManager, drawn at 480x800 and scaled to the screen.
    /// </summary>
    public class Game1 : Game
    {
        const string AtlasName = "sprites";

        GraphicsDeviceManager graphics;
        ScreenManager screenManager;
        ViewPortScaler viewPortScaler;
        SpriteBatch spriteBatch;

        public Game1(int width, int height)
        {
            graphics = new GraphicsDeviceManager(this);
            graphics.PreferredBackBufferWidth = width;
            graphics.PreferredBackBufferHeight = height;
            graphics.SupportedOrientations = DisplayOrientation.Portrait;
            Content.RootDirectory = "Content";

            screenManager = new ScreenManager(this);
            Components.Add(screenManager);
        }

        /// <summary>
        /// Runs after the screen manager has loaded its own content, so the first screen is
        /// added once the atlas it draws from is ready.
        /// </summary>
        protected override void LoadContent()
        {
            spriteBatch = new SpriteBatch(GraphicsDevice);
            viewPortScaler = new ViewPortScaler(GraphicsDevice, Globals.SCR_WIDTH, Globals.SCR_HEIGHT, DisplayOrientation.Portrait);

            AtlasManager atlasManager = new AtlasManager();
            atlasManager.AddSpriteSheet(AtlasName, sheetType.TexturePacker, Content);
            using (var stream = TitleContainer.OpenStream("Content/packed/" + AtlasName + ".png"))
                atlasManager.sheetlist[0].TextureAtlas = Texture2D.FromStream(GraphicsDevice, stream);

            AudioEffectManager.LoadContent(Services);

            if (DataStore.IsFirstStart())
            {
                DoodleData.SaveWorldStatus(1, WorldStatus.Available);
                DataStore.SetFirstStart(false);
            }

            screenManager.AddScreen(new Menu(), null);
        }

        protected override void Draw(GameTime gameTime)
        {
            GraphicsDevice.SetRenderTarget(viewPortScaler);
            GraphicsDevice.Clear(Color.Black);
            base.Draw(gameTime);

            GraphicsDevice.SetRenderTarget(null);
            GraphicsDevice.Clear(Color.Black);
            viewPortScaler.Draw(spriteBatch);
        }
    }
}
