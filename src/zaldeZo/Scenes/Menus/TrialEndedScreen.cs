/*
 * Shows the border sprite full screen; Back on the controlling gamepad returns to the main Menu.
 * Each input pass turns a new left mouse click or a touch tap into a point. It plays the button
 * sound when that point falls inside BuyGameLink.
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
	public class TrialEndedScreen : Scene
	{
		ContentManager Content;
    
		Rectangle BackgroundPosition = new Rectangle(0, 0, Globals.SCR_WIDTH, Globals.SCR_HEIGHT);	
		/// <summary>
		/// A 400 by 400 square covering x 46 to 446 and y 299 to 699.
		/// </summary>
		Rectangle BuyGameLink = new Rectangle(46, 299, 400, 400);

		PRIROVEX.Sprite2D BgSprite;

    	public TrialEndedScreen() {
		    EnabledGestures = (GestureType.Tap);
		    TransitionOnTime = TimeSpan.FromSeconds(0.3);
		    TransitionOffTime = TimeSpan.FromSeconds(0.3);
    	}
    
    	public override void LoadContent() {
    		if (Content == null)	Content = new ContentManager(ScreenManager.Game.Services, "Content");				    
			this.BackgroundPosition = new Rectangle(0, 0, Globals.SCR_WIDTH, Globals.SCR_HEIGHT);
			BgSprite = SharAtlasManager.GetSprite("border");
		}

    	public override void HandleInput(InputHelper input) {
		    if (!IsActive) return;
		    PlayerIndex p;
		    
		    if (input.IsNewButtonPress(Buttons.Back, ControllingPlayer, out p)) {
				ScreenSwitch.Load(ScreenManager, false, PlayerIndex.One, new Menu());
				return;
			}	
		
			// Left at (0, 0) when nothing was pressed. That point lies outside BuyGameLink, so a
			// frame without a click or tap plays no sound.
			Point mpos = Point.Zero;
			if (input.mouseState.IsNewMouseButtonPress(MouseButtons.LeftButton)) {				
				var pos = input.mouseState.CurrentMousePosition;
				mpos = new Point((int)pos.X, (int)pos.Y);
			}

			// Taps are read after the mouse, so a tap overrides a click in the same frame, and the
			// last tap in the list wins.
			foreach (var gesture in input.Gestures) {
				if (gesture.GestureType == GestureType.Tap) {
					mpos = new Point((int)gesture.Position.X, (int)gesture.Position.Y);
				}
			}
		
	
			if(BuyGameLink.Contains(mpos)){
				AudioEffectManager.PlayButton();
			}
				
    	}
    	
    	public override void Draw(GameTime gameTime) {
    		var spriteBatch = ScreenManager.SpriteBatch;
		    spriteBatch.Begin(SpriteSortMode.Deferred, null, null, null, null, null);		
 
		    #region Draw Background
		    spriteBatch.Draw(BgSprite, BackgroundPosition, Color.White);		
		    #endregion
 
		    spriteBatch.End();
           
        	// The fade runs only while TransitionPosition is above zero, so the fully shown screen
        	// is not darkened.
        	if (TransitionPosition > 0) {
        		ScreenManager.FadeBackBufferToBlack(1f - TransitionAlpha);
        	}
		}
	
		public override void Dispose() {
			var content = Content;
			if (content != null)
			  content.Dispose();
		
			base.Dispose();
    	}
    	
	}
}
