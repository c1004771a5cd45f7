/*
 * Shows a single full-screen image from the shared atlas. Pressing Back on the controlling gamepad
 * returns to the main Menu; the keyboard is not checked. Draw renders the image and then, while
 * the screen transitions on or off, darkens the back buffer by 1 - TransitionAlpha.
 */
using System;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Input;
using Microsoft.Xna.Framework.Input.Touch;
using Microsoft.Xna.Framework.Content;

using PRIROVEX.Peripherals;
using static PRIROVEX.AtlasManager;

using zaldeZo.Audio;
using zaldeZo.EndAnimation;


namespace zaldeZo.Scenes.Menus
{
	public class OtherAppsScreen : Scene
	{
		ContentManager Content;
    
		Rectangle BackgroundPosition = new Rectangle(0, 0, Globals.SCR_WIDTH, Globals.SCR_HEIGHT);
		/// <summary>
		/// Integer division gives (40, 180, 400, 190). The next two rectangles share x, width and
		/// height and sit at y 360 and 550, forming three equal bands down the screen.
		/// </summary>
		Rectangle StackButton = new Rectangle(240 / 6, 1080 / 6, 2400 / 6, 1140 / 6);
		Rectangle FlipSomeTilesButton = new Rectangle(240 / 6, 2160 / 6, 2400 / 6, 1140 / 6);
		Rectangle LinkButton = new Rectangle(240 / 6, 3300 / 6, 2400 / 6, 1140 / 6);

		PRIROVEX.Sprite2D BgSprite;

    	public OtherAppsScreen() {
		    EnabledGestures = (GestureType.Tap);
		    TransitionOnTime = TimeSpan.FromSeconds(0.3);
		    TransitionOffTime = TimeSpan.FromSeconds(0.3);
    	}
    
    	public override void LoadContent() {
    		if (Content == null)	Content = new ContentManager(ScreenManager.Game.Services, "Content");				    
    		
    		// The sprite comes from the shared atlas rather than Content, so unloading Content
    		// does not release it.
    		BgSprite = SharAtlasManager.GetSprite("OtherAppsScreen");
    	}
    	
    	public override void UnloadContent() {
    		Content.Unload();
    	}

    	public override void HandleInput(InputHelper input) {
		    if (!IsActive) return;
		    PlayerIndex p;
		    
		    if (input.IsNewButtonPress(Buttons.Back, ControllingPlayer, out p)) {
				ScreenSwitch.Load(ScreenManager, false, PlayerIndex.One, new Menu());
				return;
			}	
    	}
    	
    	public override void Update(GameTime gameTime, bool otherScreenHasFocus, bool coveredByOtherScreen) {
				base.Update(gameTime, otherScreenHasFocus, coveredByOtherScreen);
    	}
    	
    	public override void Draw(GameTime gameTime) {
    		var spriteBatch = ScreenManager.SpriteBatch;
		    spriteBatch.Begin(SpriteSortMode.Deferred, null, null, null, null, null);		
 
		    #region Draw Background
		    spriteBatch.Draw(BgSprite, BackgroundPosition, Color.White);		
		    #endregion
 
		    spriteBatch.End();
           
        	if (TransitionPosition > 0) {
        		ScreenManager.FadeBackBufferToBlack(1f - TransitionAlpha);
        	}
		}
		
		public override void Dispose() {
			// Copied to a local before the null check, so the same reference is tested and then
			// disposed.
			var content = Content;
			if (content != null)
			  content.Dispose();
		
			base.Dispose();
    	}
    	
	}
}
