using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Content;
using Microsoft.Xna.Framework.Graphics;
using PRIROVEX.Peripherals;

namespace zaldeZo.Gui.Layout
{
    /// <summary>
    /// Représente une page dans le ScrollViewManager
    /// </summary>
    public class ScrollPane
    {
        public Rectangle Position;
        protected Point Origine;
        public SwipePaneState State;
		public ScrollView View;

        /// <summary>
        /// Constructeur
        /// </summary>
        /// <param name="view">représente la portion de l'écran</param>
        /// <param name="origineX">position initial x dans le SwipeView</param>
        /// <param name="origineY">position initial y dans le SwipeView</param>
        /// <param name="width">largeur de la vue</param>
        /// <param name="height">hauteur de la vue</param>
        public ScrollPane(ScrollView view, int origineX, int origineY, int width, int height)
        {
            View = view;
            // Origine is the page's fixed place on the grid, in pixels (grid index times page
            // size). Position is Origine plus the current scroll offset, so both start equal.
            Origine = new Point(origineX, origineY);
            Position = new Rectangle(origineX, origineY, width, height);
            View.UpdatePosition(Position);
        }

        /// <summary>
        /// Appel LoadContent de la vue
        /// </summary>
        /// <param name="content">contenu a charger</param>
        public virtual void LoadContent(ContentManager content)
        {
            View.LoadContent(content);
        }

        /// <summary>
        /// Change l'origine dans le SwipeView sans changer la position de la vue dans l'écran
        /// </summary>
        /// <param name="x">position x</param>
        /// <param name="y">position y</param>
        public virtual void ChangeOrigine(int x, int y)
        {
            // Keeps the scroll offset already applied and only moves the base. Example: Origine.X
            // 480 and Position.X 400 (offset -80) become Position.X 880 after ChangeOrigine(960,
            // y).
            Position.X = (Position.X - Origine.X) + x;
            Position.Y = (Position.Y - Origine.Y) + y;
            Origine = new Point(x, y);
            View.UpdatePosition(Position);
        }

        /// <summary>
        /// Met à jour la position en fonction du début de la vue
        /// </summary>
        /// <param name="xFromStart">bound x</param>
        /// <param name="yFromStart">bound y</param>
        public virtual void UpdatePosition(double xFromStart, double yFromStart)
        {
            // The cast truncates toward zero, so an offset of -0.7 moves the page by 0 pixels, not
            // -1. The view is told the new rectangle on every call.
            Position.X = (int)(Origine.X + xFromStart);
            Position.Y = (int)(Origine.Y + yFromStart);
            View.UpdatePosition(Position);
        }

        public virtual void HandleInput(InputHelper input)
        {
            View.HandleInput(input);
        }

        public virtual void Update(GameTime gameTime)
        {
            View.Update(gameTime);
        }

        public virtual void Draw(SpriteBatch spriteBatch)
        {
            View.Draw(spriteBatch);
        }
    }

    /// <summary>
    /// Loaded: the page in place; Visible: partly on screen; Useable: next to it; Destroyed: further.
    /// </summary>
    public enum SwipePaneState
    {
        Useable,
        Loaded,
        Visible,
        Destroyed,
    }
}
