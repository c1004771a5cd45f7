/*
 * Keeps the player's trail through the grid as an ordered list of cell points and draws it.
 * CurrentCase is the last point, or null when the list is empty or null. Initialise must run
 * before any drawing, since it loads the texture and atlas sprites the draw methods use. Drawing
 * first tints each visited cell, then lays one rotated sprite per point. Each point's frame and
 * angle depend only on whether it has a previous and a next neighbour in the list and where those
 * neighbours lie.
 */
using System.Collections.Generic;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Content;
using Microsoft.Xna.Framework.Graphics;
using PRIROVEX;
using static PRIROVEX.AtlasManager;
using PRIROVEX.Helpers;

namespace zaldeZo.Gui.join.LevelManagement.LevelItems
{
    public class Path
    {
        public List<Point> Points;
        private GridForm _gridForm;
        /// <summary>
        /// Null when Points is null or empty; the input handlers in LevelManager read .Value only
        /// once the trail already has a point.
        /// </summary>
        public Point? CurrentCase
        {
            get
            {
                if (Points != null)
                {
                    var count = Points.Count;
                    if (count > 0)
                        return Points[count - 1];
                }
                return null;
            }
        }

        private Rectangle PathPointCrop = new Rectangle(0, 0, 300, 300);
        private Rectangle PathPointMoveCrop = new Rectangle(300, 0, 300, 300);
        private Rectangle PathDroitCrop = new Rectangle(0, 300, 300, 300);
        private Rectangle PathLastCrop = new Rectangle(300, 300, 300, 300);
        private Rectangle PathAngleCrop = new Rectangle(600, 0, 300, 300);
        Texture2D WhiteTexture;
        
        private Sprite2D WhiteTex;
        private Sprite2D pathPointSpr;
        private Sprite2D PathPointMoveSpr;
        private Sprite2D PathDroitSpr;
        private Sprite2D PathLastSpr;
        private Sprite2D PathAngleSpr;

        /// <summary>
        /// Starts with an empty trail; the grid form is kept to turn points into screen rectangles.
        /// </summary>
        public Path(GridForm gridForm)
        {
            Points = new List<Point>();
            _gridForm = gridForm;
        }

        /// <summary>
        /// WhiteTexture is loaded through the content pipeline for the cell highlight, while the
        /// path pieces come from the shared atlas.
        /// </summary>
        public void Initialise(ContentManager Content)
        {
            WhiteTexture = Content.Load<Texture2D>("White");
            WhiteTex = SharAtlasManager.GetSprite("White");
            pathPointSpr = SharAtlasManager.GetSprite("line1");
            PathPointMoveSpr = SharAtlasManager.GetSprite("line2");
            PathDroitSpr = SharAtlasManager.GetSprite("line4");
            PathLastSpr = SharAtlasManager.GetSprite("line5");
            PathAngleSpr = SharAtlasManager.GetSprite("line3");
        }

        /// <summary>
        /// Fills each visited cell's rectangle, shifted by dx and dy, with the plain white texture
        /// tinted by color.
        /// </summary>
        public void DrawHightLight(SpriteBatch spriteBatch, Color color, int dx, int dy)
        {
            foreach (var caseToHighLight in Points)
            {
                var CaseRectangle = _gridForm.CaseLocation(caseToHighLight.X, caseToHighLight.Y);
                CaseRectangle.X = CaseRectangle.X + dx;
                CaseRectangle.Y = CaseRectangle.Y + dy;
                spriteBatch.Draw(WhiteTexture, CaseRectangle, color);
            }
        }

        /// <summary>
        /// For each point, the previous and next neighbours (null at the ends of the list) choose
        /// both the sprite frame and the rotation.
        /// </summary>
        public void DrawPath(SpriteBatch spriteBatch, Color color, int dx, int dy)
        {
            for (int p = 0; p < Points.Count; p++)
            {
                var current = Points[p];
                Point? previous = null;
                if (p > 0)
                {
                    previous = Points[p - 1];
                }
                Point? next = null;
                if (p + 1 < Points.Count)
                {
                    next = Points[p + 1];
                }
                var rotationAngle = CalculatePathAngle(current, next, previous);
                var spriteFrame = ChooseSpriteFrame(current, next, previous);
                var CaseRectangle = _gridForm.CaseLocation(current.X, current.Y);
                // The origin passed to Draw is (150,150), the middle of a 300 by 300 frame.
                // Shifting the rectangle by half a cell puts that middle on the cell centre, so
                // the piece turns in place.
                CaseRectangle.Offset(_gridForm.CaseDimension / 2f, _gridForm.CaseDimension / 2f);
                CaseRectangle.X = CaseRectangle.X + dx;
                CaseRectangle.Y = CaseRectangle.Y + dy;
                
                spriteBatch.Draw(spriteFrame , CaseRectangle, color,(float) rotationAngle,new Vector2(150,150), SpriteEffects.None,0f);
            }
        }

        /// <summary>
        /// Highlight is drawn first so the path pieces sit over the tinted cells.
        /// </summary>
        public void Draw(SpriteBatch spriteBatch, Color color, int dx , int dy)
        {
            DrawHightLight(spriteBatch, color, dx , dy);
            DrawPath(spriteBatch, color , dx , dy);
        }

        private Rectangle CalculePathCrop(Point Current, Point? Next, Point? Previous)
        {
            Rectangle cropFrame = new Rectangle();
            if (!Previous.HasValue && !Next.HasValue)
            {
                cropFrame = pathPointSpr.SourceRect;
            }
            else if (!Previous.HasValue)
            {
                cropFrame = PathPointMoveSpr.SourceRect;
            }
            else if (Next.HasValue)
            {
                if ((Previous.Value.X == Next.Value.X) ||
                    (Previous.Value.Y == Next.Value.Y))
                {
                    cropFrame = PathDroitSpr.SourceRect;
                }
                else
                {
                    cropFrame = PathAngleSpr.SourceRect;
                }
            }
            else
            {
                cropFrame = PathLastSpr.SourceRect;
            }
            return cropFrame;
        }
        
        /// <summary>
        /// A lone point gets the point frame, the first of several points the start frame, and the
        /// last the end frame. A middle point whose neighbours share X or Y is straight, else a
        /// turn. Previous (2,1), current (2,2), next (2,3) is straight; previous (1,2), current
        /// (2,2), next (2,3) is a turn.
        /// </summary>
        private Sprite2D ChooseSpriteFrame(Point Current, Point? Next, Point? Previous)
        {
            Sprite2D spriteFrame = null;
            if (!Previous.HasValue && !Next.HasValue)
            {
                spriteFrame = pathPointSpr;
            }
            else if (!Previous.HasValue)
            {
                spriteFrame = PathPointMoveSpr;
            }
            else if (Next.HasValue)
            {
                if ((Previous.Value.X == Next.Value.X) ||
                    (Previous.Value.Y == Next.Value.Y))
                {
                    spriteFrame = PathDroitSpr;
                }
                else
                {
                    spriteFrame = PathAngleSpr;
                }
            }
            else
            {
                spriteFrame = PathLastSpr;
            }
            return spriteFrame;
        }

        /// <summary>
        /// Angles follow the direction of travel: 0 toward +X, 90 toward +Y, 180 toward −X and 270
        /// toward −Y. End pieces face from the current point toward next, or from previous toward
        /// current. Straight pieces only tell vertical (90) from horizontal (0). When no test
        /// matches, for instance for non-adjacent points, the angle stays 0.
        /// </summary>
        private double CalculatePathAngle(Point Current, Point? Next, Point? Previous)
        {
            float degreeAngle = 0;
            if (!Previous.HasValue && !Next.HasValue)
            {
                degreeAngle = 0;
            }
            //Première case
            else if (!Previous.HasValue)
            {
                // For current (2,2) and next (2,3), next is one further in Y, giving 90.
                if ((Current.X == Next.Value.X) &&
                    (Current.Y == Next.Value.Y -1))
                {
                    degreeAngle = 90;
                }
                else if ((Current.X == Next.Value.X) &&
                         (Current.Y == Next.Value.Y +1))
                {
                    degreeAngle = 270;
                }
                else if ((Current.Y == Next.Value.Y) &&
                         (Current.X == Next.Value.X-1))
                {
                    degreeAngle = 0;
                }
                else if ((Current.Y == Next.Value.Y) &&
                         (Current.X == Next.Value.X + 1))
                {
                    degreeAngle = 180;
                }
            }
            //Derniere case
            else if (!Next.HasValue)
            {
                if ((Current.X == Previous.Value.X) &&
                    (Current.Y == Previous.Value.Y - 1))
                {
                    degreeAngle = 270;
                }
                else if ((Current.X == Previous.Value.X) &&
                         (Current.Y == Previous.Value.Y + 1))
                {
                    degreeAngle = 90;
                }
                else if ((Current.Y == Previous.Value.Y) &&
                         (Current.X == Previous.Value.X - 1))
                {
                    degreeAngle = 180;
                }
                else if ((Current.Y == Previous.Value.Y) &&
                         (Current.X == Previous.Value.X + 1))
                {
                    degreeAngle = 0;
                }
            }
            //Case droite
            else if ((Previous.Value.X == Next.Value.X) ||
                     (Previous.Value.Y == Next.Value.Y))
            {
                if (Current.X == Next.Value.X)
                {
                    degreeAngle = 90;
                }
                else if (Current.Y == Next.Value.Y)
                {
                    degreeAngle = 0;
                }
            }
            //Case en angle
            else 
            {
                // This is a turn where the path enters along Y. With previous (2,3), current (2,2)
                // and next (1,2), current is one less than previous in Y and next lies at X−1,
                // giving 0.
                if (Current.X == Previous.Value.X)
                {
                    if (Current.Y == (Previous.Value.Y - 1))
                    {
                        if (Current.X - 1 == Next.Value.X)
                        {
                            degreeAngle = 0;
                        }
                        else
                        {
                            degreeAngle = 270;
                        }

                    }
                    else
                    {
                        if (Current.X - 1 == Next.Value.X)
                        {
                            degreeAngle = 90;
                        }
                        else
                        {
                            degreeAngle = 180;
                        }
                    }
                }
                else if ((Current.Y == Previous.Value.Y))
                {
                    if (Current.X == Previous.Value.X - 1)
                    {
                        if (Current.Y - 1 == Next.Value.Y)
                        {
                            degreeAngle = 180;
                        }
                        else
                        {
                            degreeAngle = 270;
                        }

                    }
                    else
                    {
                        if (Current.Y - 1 == Next.Value.Y)
                        {
                            degreeAngle = 90;
                        }
                        else
                        {
                            degreeAngle = 0;
                        }
                    }
                }
            }
            
            // The degree value goes through MathF.DegreeToRadian before being handed to the draw
            // call as a rotation.
            return MathF.DegreeToRadian(degreeAngle);
        }
    }
}
