/*
 * Empty virtual hooks for one page of the scroll manager, so subclasses override only what they
 * need. The pane sends the page's screen rectangle to UpdatePosition. The manager sets
 * ScreenManager when the page is added, and calls ScrollMaxLeft or ScrollMaxRight on the centred
 * page at either end.
 */
using GameStateManagement;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Content;
using Microsoft.Xna.Framework.Graphics;
using PRIROVEX.Peripherals;

namespace zaldeZo.Gui.Layout
{
    /// <summary>
    /// Représente une vue dans le ScrollViewManager
    /// </summary>
    public class ScrollView
    {
        public ScreenManager ScreenManager;
        #region Methods
        public virtual void LoadContent(ContentManager content) { }
        public virtual void UpdatePosition(Rectangle position) { }

        public virtual void HandleInput(InputState input) { }

        public virtual void HandleInput(InputHelper input) { }
        public virtual void ScrollMaxLeft() { }
        public virtual void ScrollMaxRight() { }
        public virtual void Update(GameTime gameTime) { }

        public virtual void Draw(SpriteBatch sb) { }
        #endregion
    }
}
