/*
 * Lays out a grid of pages and scrolls them together by one shared pixel offset (DX, DY). Each
 * page is a ScrollView wrapped in a ScrollPane placed at a multiple of the page size. While the
 * pointer is down, HandleInput turns touch or mouse drags into per-frame velocities and adds them
 * to the offset, and a quick release becomes a full-page flick. Once nothing is touching, Update
 * eases the offset toward the nearest page, bounces it off the ends, picks the current page index,
 * restamps every pane's state and position, and updates the centred page. Draw renders the centred
 * and partly visible panes, each in its own translated SpriteBatch pass.
 */
using System;
using System.Collections.Generic;
using PRIROVEX.Helpers;
using MathF = PRIROVEX.Helpers.MathF;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Content;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Input.Touch;
using PRIROVEX;
using GameStateManagement;
using PRIROVEX.Peripherals;

namespace zaldeZo.Gui.Layout
{
    /// <summary>
    /// Permet d'afficher des pages en Swipe
    /// </summary>
    public class ScrollViewManager
    {
        #region Fields

        /// <summary>
        /// Rectangle de l'écran
        /// </summary>
        private Rectangle Screen;
        /// <summary>
        /// sensibilité du swipe vertical
        /// </summary>
        private const int VerticalDragSensibility = 8;
        /// <summary>
        /// sensibilité du swipe horizontal
        /// </summary>
        private const int HorizontalDragSensibility = 8;
        /// <summary>
        /// sensibilité du swipe vertical pour les inputs
        /// </summary>
        private const int VerticalDragSensibilityForInput = 20;
        /// <summary>
        /// sensibilité du swipe horizontal pour les inputs
        /// </summary>
        private const int HorizontalDragSensibilityForInput = 20;

        /// <summary>
        /// Pages indexées par leur position dans le SwipeView
        /// </summary>
        private Dictionary<Point, ScrollPane> Pages;

        /// <summary>
        /// Définit quels sont les mouvements autorisés
        /// </summary>
        public ScrollDirection Scrolling;

        /// <summary>
        /// Défint si l'écran est en train d'être touché
        /// </summary>
        private bool IsTouching;

        /// <summary>
        /// Différence en X
        /// </summary>
        private double DX;
        /// <summary>
        /// Différence en Y
        /// </summary>
        private double DY;
        /// <summary>
        /// Vélocité en X
        /// </summary>
        private double VelocityX;
        /// <summary>
        /// Vélocité en Y
        /// </summary>
        private double VelocityY;
        /// <summary>
        /// Position courante dans le SwipeView
        /// </summary>
        private Point Position;
        #endregion

        #region Initialization

        /// <summary>
        /// Handed to every view in AddPage so the views share the manager's ScreenManager.
        /// </summary>
        ScreenManager ScreenManager;

        /// <summary>
        /// Constructeur
        /// </summary>
        /// <param name="page_width">largeur d'une portion d'écran</param>
        /// <param name="page_height">hauteur d'une portion d'écran</param>
        /// <param name="scrolling">autorisation de scroll</param>
        public ScrollViewManager(ScreenManager screenManager, int page_width, int page_height, ScrollDirection scrolling)
        {
            ScreenManager = screenManager;
            IsTouching = false;
            DX = 0;
            DY = 0;
            VelocityX = 0;
            VelocityY = 0;
            Position = new Point(0, 0);
            // Screen is a page-sized rectangle at the origin, and it does two jobs: it sets the
            // pixel spacing of pages and serves as the viewport that UpdatePageStatut tests for
            // visibility.
            Screen = new Rectangle(0, 0, page_width, page_height);
            Pages = new Dictionary<Point, ScrollPane>();
            Scrolling = scrolling;
        }

        /// <summary>
        /// Charge les portions d'écran
        /// </summary>
        /// <param name="Content">contenu à charger</param>
        public void LoadContent(ContentManager Content)
        {
            // Every pane is loaded whatever its state; pages added after this call are not loaded
            // by it.
            foreach (ScrollPane page in Pages.Values)
            {
                page.LoadContent(Content);
            }
        }
        #endregion

        #region Manage of Page

        /// <summary>
        /// Ajoute une page
        /// </summary>
        /// <param name="view">view de la page</param>
        /// <param name="x">position en X dans le SwipeView</param>
        /// <param name="y">position en Y dans le SwipeView</param>
        public void AddPage(ScrollView view, int x, int y)
        {
            // Set before the pane is built, because the ScrollPane constructor already calls the
            // view's UpdatePosition, so the view has its ScreenManager from that first call on.
            view.ScreenManager = ScreenManager;

            // Grid coordinates become pixel origins: with a 480x800 page, grid point (2,0) starts
            // at x 960, y 0.
            ScrollPane pane = new ScrollPane(view, x * Screen.Width, y * Screen.Height, Screen.Width, Screen.Height);
            // Dictionary.Add throws ArgumentException if a page already sits at (x, y).
            Pages.Add(new Point(x, y), pane);

            // States and positions are refreshed right away so the new page is placed by the
            // current offset before the next Update.
            UpdatePageStatut();
            UpdatePagePosition();
        }

        /// <summary>
        /// Largest X key, starting from 0, so an empty dictionary or only negative keys give 0. It
        /// sets both the right scroll bound and the highest page index.
        /// </summary>
        private int MaxXPosition()
        {
            int max_x = 0;
            foreach (Point p in Pages.Keys)
                if (p.X > max_x)
                    max_x = p.X;
            return max_x;
        }
        /// <summary>
        /// Same as MaxXPosition for the Y keys; it bounds vertical scrolling and the Y page index.
        /// </summary>
        private int MaxYPosition()
        {
            int max_y = 0;
            foreach (Point p in Pages.Keys)
                if (p.Y > max_y)
                    max_y = p.Y;
            return max_y;
        }
        #endregion//

        #region Management of Events
        /// <summary>
        /// Gère les inputs
        /// </summary>
        /// <param name="input">inputs</param>
        public virtual void HandleInput(InputHelper input)
        {
            // Views only get input while the drag speed is under 20 px per frame on both axes, so
            // a fast swipe is not also read as a tap. After a flick the velocity is a full page,
            // so input stays blocked until Update has slowed it. Only the Loaded, centred page
            // receives input.
            if (Math.Abs(VelocityX) < HorizontalDragSensibilityForInput && Math.Abs(VelocityY) < VerticalDragSensibilityForInput)
                foreach (ScrollPane page in Pages.Values)
                    if (page.State == SwipePaneState.Loaded)
                        page.HandleInput(input);

            // On a touch device the mouse branch is never reached; the return at the end of this
            // block ends the method.
            if (input.mTouch.supportsTouch)
            {
                TouchCollection tl = input.mTouch._currentTouchState;
                if (tl.Count <= 0)
                    return;

                // Only the first touch point drives scrolling; further fingers are ignored.
                TouchLocation touch = tl[0];

                Vector2 current = TouchPortScaler.InputLocationScale(touch.Position);

                // Moved frames add only along the axis that Scrolling allows, with no bound check
                // here. The bounds are applied in Update once the finger is lifted.
                if (touch.State == TouchLocationState.Moved)
                {
                    TouchLocation t;
                    touch.TryGetPreviousLocation(out t);
                    Vector2 prev = TouchPortScaler.InputLocationScale(t.Position);

                    // With no previous sample the velocity is zeroed instead of being computed
                    // from a default location.
                    if (t.Id == -1)
                    {
                        VelocityX = 0;
                        VelocityY = 0;
                    }
                    else
                    {
                        VelocityX = current.X - prev.X;
                        VelocityY = current.Y - prev.Y;
                        // Only one axis moves per mode: Horizontal changes DX, and
                        // HorizontalAndVertical changes only DY.
                        if (Scrolling == ScrollDirection.Horizontal)
                            DX += VelocityX;
                        if (Scrolling == ScrollDirection.HorizontalAndVertical)
                            DY += VelocityY;
                    }

                    IsTouching = true;
                }
                else if (touch.State == TouchLocationState.Pressed)
                {
                    TouchLocation t;
                    touch.TryGetPreviousLocation(out t);
                    // A fresh press has no earlier sample (Id -1), so it starts with no velocity.
                    Vector2 prev = t.Id == -1 ? current : TouchPortScaler.InputLocationScale(t.Position);

                    IsTouching = true;

                    // Press frames add the delta and clamp the offset between one page past the
                    // left end (DX = Screen.Width) and one page past the last page. With a 480
                    // wide page and pages 0..2, that range is 480 down to -1440.
                    if (Scrolling == ScrollDirection.Horizontal)
                    {
                        VelocityX = current.X - prev.X;
                        DX += VelocityX;

                        if (DX >= Screen.Width)
                            DX = Screen.Width;
                        else if (DX <= -(MaxXPosition() + 1) * Screen.Width)
                            DX = -(MaxXPosition() + 1) * Screen.Width;
                    }
                    if (Scrolling == ScrollDirection.HorizontalAndVertical)
                    {
                        VelocityY = current.Y - prev.Y;
                        DY += VelocityY;
                        if (DY >= Screen.Height)
                            DY = Screen.Height;
                        else if (DY <= -(MaxYPosition() + 1) * Screen.Height)
                            DY = -(MaxYPosition() + 1) * Screen.Height;
                    }
                }
                else if (touch.State == TouchLocationState.Released)
                {
                    //Permet d'éviter de mettre la vue à -100 ou +100
                    if (Scrolling == ScrollDirection.Horizontal
                        && Math.Abs(VelocityX) > HorizontalDragSensibility)
                    {
                        // A release faster than 8 px per frame becomes a flick of one full page
                        // width in the drag direction, so Update skips the snap and lets it decay.
                        // The offset and the velocity change by the same amount each frame, so the
                        // offset travels about half a page further before the snap takes over.
                        // Slower releases keep their small velocity and snap to the nearest page.
                        VelocityX = ((VelocityX > 0) ? 1 : -1) * Screen.Width;
                    }
                    //Permet d'éviter de mettre la vue à -100 ou +100
                    if (Scrolling == ScrollDirection.HorizontalAndVertical
                        && Math.Abs(VelocityY) > VerticalDragSensibility)
                    {
                        VelocityY = ((VelocityY > 0) ? 1 : -1) * Screen.Height;
                    }

                    // Clearing IsTouching hands the offset over to Update's easing and bounds.
                    IsTouching = false;
                }
                return;
            }
            else
            {
                Vector2 current = input.mouseState.CurrentMousePosition;

                // A new left press only records the delta and marks touching; clamping happens on
                // the drag frames that follow.
                if (input.mouseState.IsNewMouseButtonPress(MouseButtons.LeftButton))
                {
                    //Récupère les positions de touche
                    Vector2 currentPosition = input.mouseState.CurrentMousePosition;
                    Vector2 prevPosition = input.mouseState.PrevMousePosition;

                    //Calcule de la vélocité de drag
                    VelocityX = currentPosition.X - prevPosition.X;
                    VelocityY = currentPosition.Y - prevPosition.Y;

                    //Différence au début d'affichage de la page
                    if (Scrolling == ScrollDirection.Horizontal)
                        DX += VelocityX;
                    if (Scrolling == ScrollDirection.HorizontalAndVertical)
                        DY += VelocityY;

                    IsTouching = true;
                }
                else if (input.mouseState.dragging)
                {
                    Vector2 prev = input.mouseState.PrevMousePosition;
                    IsTouching = true;

                    // Same clamping as the touch press branch, with the delta taken from the
                    // previous mouse position.
                    if (Scrolling == ScrollDirection.Horizontal)
                    {
                        VelocityX = current.X - prev.X;
                        DX += VelocityX;

                        if (DX >= Screen.Width)
                            DX = Screen.Width;
                        else if (DX <= -(MaxXPosition() + 1) * Screen.Width)
                            DX = -(MaxXPosition() + 1) * Screen.Width;
                    }
                    if (Scrolling == ScrollDirection.HorizontalAndVertical)
                    {
                        VelocityY = current.Y - prev.Y;
                        DY += VelocityY;

                        if (DY >= Screen.Height)
                            DY = Screen.Height;
                        else if (DY <= -(MaxYPosition() + 1) * Screen.Height)
                            DY = -(MaxYPosition() + 1) * Screen.Height;
                    }
                }
                else if (input.mouseState.IsNewMouseButtonRelease(MouseButtons.LeftButton))
                {
                    //Permet d'éviter de mettre la vue à -100 ou +100
                    if (Scrolling == ScrollDirection.Horizontal
                        && Math.Abs(VelocityX) > HorizontalDragSensibility)
                    {
                        // Same flick rule as the touch release: over 8 px per frame becomes a full
                        // page in that direction.
                        VelocityX = ((VelocityX > 0) ? 1 : -1) * Screen.Width;
                    }
                    //Permet d'éviter de mettre la vue à -100 ou +100
                    if (Scrolling == ScrollDirection.HorizontalAndVertical
                        && Math.Abs(VelocityY) > VerticalDragSensibility)
                    {
                        VelocityY = ((VelocityY > 0) ? 1 : -1) * Screen.Height;
                    }

                    IsTouching = false;
                }
            }
        }
        /// <summary>
        /// Met à jour les pages et leur position
        /// </summary>
        /// <param name="gameTime">gameTime</param>
        public virtual void Update(GameTime gameTime)
        {
            // While the pointer is down the offset only follows input; easing, bounds and end
            // notifications run after release.
            if (!IsTouching)
            {
                if (Scrolling == ScrollDirection.Horizontal)
                {
                    // Below half a page of velocity the view steers toward the nearest page.
                    // Target index = (int)((|DX| + W/2) / W), clamped to 0..MaxX, and the velocity
                    // becomes the remaining distance. With W 480 and DX -300: (300 + 240) / 480 =
                    // 1, the target is -480, so the velocity is -180, within the ±240 clamp.
                    if (Math.Abs(VelocityX) < Screen.Width / 2f)
                    {
                        double new_x = (-Math.Max(0, Math.Min(MaxXPosition(), (int)((Math.Abs(DX) + (Screen.Width / 2.0)) / Screen.Width)))) * Screen.Width - DX;
                        VelocityX = (int)Math.Ceiling(new_x);

                        VelocityX = Math.Max(-(Screen.Width / 2f), Math.Min(Screen.Width / 2f, VelocityX));
                    }

                    // Offset and velocity both move by velocity × elapsed ms × 0.005, which is 8%
                    // of the velocity at 16 ms. DX -300 with velocity -180 becomes -314.4, and
                    // since the snap recomputes the velocity each frame, the gap closes about 8%
                    // per frame.
                    DX += VelocityX * gameTime.ElapsedGameTime.TotalMilliseconds * 0.005;
                    VelocityX -= VelocityX * gameTime.ElapsedGameTime.TotalMilliseconds * 0.005;

                    // Reaching either end clamps the offset, sets a full-page velocity back inward
                    // (which skips the snap on the next frame) and notifies the Loaded view. This
                    // fires on every frame the bound is reached.
                    if (DX >= Screen.Width)
                    {
                        DX = Screen.Width;
                        VelocityX = -Screen.Width;

                        FireScrollMaxLeft();
                    }
                    else if (DX <= -(MaxXPosition() + 1) * Screen.Width)
                    {
                        DX = -(MaxXPosition() + 1) * Screen.Width;
                        VelocityX = Screen.Width;

                        FireScrollMaxRight();
                    }
                }
                // Vertical mode repeats the same easing and bounds on DY and Screen.Height, but
                // fires no end notifications.
                if (Scrolling == ScrollDirection.HorizontalAndVertical)
                {
                    if (Math.Abs(VelocityY) < Screen.Height / 2f)
                    {
                        double new_y = (-Math.Max(0, Math.Min(MaxYPosition(), (int)((Math.Abs(DY) + (Screen.Height / 2.0)) / Screen.Height)))) * Screen.Height - DY;
                        VelocityY = (int)Math.Ceiling(new_y);

                        VelocityY = Math.Max(-(Screen.Height / 2), Math.Min(Screen.Height / 2f, VelocityY));
                    }

                    DY += VelocityY * gameTime.ElapsedGameTime.TotalMilliseconds * 0.005f;
                    VelocityY -= VelocityY * gameTime.ElapsedGameTime.TotalMilliseconds * 0.005f;

                    if (DY >= Screen.Height)
                    {
                        DY = Screen.Height;
                        VelocityY = -Screen.Height;
                    }
                    else if (DY <= -(MaxYPosition() + 1) * Screen.Height)
                    {
                        DY = -(MaxYPosition() + 1) * Screen.Height;
                        VelocityY = Screen.Height;
                    }
                }
            }

            //Calculate page to keep displayed
            Position = new Point((Scrolling == ScrollDirection.Horizontal) ? ((int)(-DX + (Screen.Width / 2f)) / Screen.Width) : 0,
                                  (Scrolling == ScrollDirection.HorizontalAndVertical) ? ((int)((-DY + (Screen.Height / 2f)) / Screen.Height)) : 0);

            // The current page index rounds the offset to the nearest page: with DX -300 and W
            // 480, (300 + 240) / 480 = 1. It is then clamped to 0..MaxX and 0..MaxY, and the axis
            // not scrolled stays 0.
            if (Position.X <= 0)
            {
                Position.X = 0;
            }
            else if (Position.X >= MaxXPosition())
                Position.X = MaxXPosition();
            if (Position.Y <= 0)
            {
                Position.Y = 0;
            }
            else if (Position.Y >= MaxYPosition())
                Position.Y = MaxYPosition();


            //Met à jour les pages
            UpdatePageStatut();
            // UpdatePageStatut runs before this, so states are judged against the pane rectangles
            // from the previous positioning and trail the offset by one call.
            UpdatePagePosition();


            foreach(ScrollPane page in Pages.Values)
            {
                // Only the centred page is updated; Visible panes are drawn but not updated.
                if (page.State == SwipePaneState.Loaded)
                {
                    page.Update(gameTime);
                }
            }
        }


        /// <summary>
        /// Appel la pages la plus à gauche
        /// </summary>
        private void FireScrollMaxLeft()
        {
            // Keys are unique and Loaded means the key equals Position, so at most one view is
            // notified.
            foreach (ScrollPane pane in Pages.Values)
            {
                if (pane.State == SwipePaneState.Loaded)
                    pane.View.ScrollMaxLeft();
            }
        }
        /// <summary>
        /// Appel la pages la plus à droite
        /// </summary>
        private void FireScrollMaxRight()
        {
            foreach (ScrollPane pane in Pages.Values)
            {
                if (pane.State == SwipePaneState.Loaded)
                    pane.View.ScrollMaxRight();
            }
        }
        #endregion//

        #region Handling Page
        /// <summary>
        /// Met à jour les statuts des pages
        /// </summary>
        private void UpdatePageStatut()
        {
            foreach (KeyValuePair<Point, ScrollPane> planeKeyValue in Pages)
            {
                // States are chosen in priority order. Loaded goes to the pane whose key equals
                // Position. Visible applies if its rectangle overlaps Screen; Rectangle.Intersects
                // needs a real overlap, so a page exactly one width away is not Visible. Destroyed
                // applies if MathF.Distance from Position exceeds 1, and every other pane is
                // Useable.
                planeKeyValue.Value.State = (Position.Equals(planeKeyValue.Key)) ?
                    (SwipePaneState.Loaded) :
                    ((Screen.Intersects(planeKeyValue.Value.Position)) ? (SwipePaneState.Visible) : ((MathF.Distance(Position.X, Position.Y, planeKeyValue.Key.X, planeKeyValue.Key.Y) > 1) ? (SwipePaneState.Destroyed) : (SwipePaneState.Useable)));
            }
        }
        /// <summary>
        /// Met à jour la position des pages
        /// </summary>
        private void UpdatePagePosition()
        {
            foreach (ScrollPane pane in Pages.Values)
            {
                // Each pane sits at its origin plus the shared offset, so DX -480 moves page (1,0)
                // from x 480 to x 0, filling the screen.
                pane.UpdatePosition(DX, DY);
            }
        }
        #endregion//

        #region Manage page
        /// <summary>
        /// Déplace jusqu'à la page voulue
        /// </summary>
        /// <param name="page">page voulue</param>
        public void MoveToPage(int page)
        {
            // Sets only the horizontal offset, with no clamp; DY and the velocities are untouched.
            // A page past either end is pulled back by Update's bounds check, which also fires the
            // matching end notification.
            DX = -Screen.Width * page;
        }
        #endregion//

        #region Render
        public virtual void Draw(SpriteBatch spriteBatch)
        {
            foreach (ScrollPane page in Pages.Values)
            {
                // Loaded and Visible panes are drawn; Useable and Destroyed panes are skipped.
                if (page.State == SwipePaneState.Loaded || page.State == SwipePaneState.Visible)
                {
                    Matrix mat = Matrix.Identity;
                    // Each pane gets its own Begin/End with a translation to its rectangle, so
                    // views draw in page-local coordinates. The SpriteBatch must not already be
                    // inside Begin when this method is called.
                    mat.Translation = new Vector3(page.Position.X, page.Position.Y, 0);

                    spriteBatch.Begin(SpriteSortMode.Deferred, BlendState.AlphaBlend, SamplerState.LinearClamp, DepthStencilState.None, RasterizerState.CullCounterClockwise, null, mat);

                    page.Draw(spriteBatch);

                    spriteBatch.End();
                }
            }
        }


        #endregion//
    }

    /// <summary>
    /// In this manager Horizontal scrolls only along X. HorizontalAndVertical scrolls only along Y,
    /// with the X page index held at 0.
    /// </summary>
    public enum ScrollDirection
    {
        Horizontal,
        HorizontalAndVertical,
    }
}
