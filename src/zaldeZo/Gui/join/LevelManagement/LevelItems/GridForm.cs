/*
 * Lays out a grid of square cells centred inside a fixed screen area, records the walls between
 * cells as edges keyed by text, and draws cells, walls, collectible items and a pulsing token with
 * a caller-given pixel offset. The GridForm constructor computes the geometry and builds the wall
 * set from the cell data. Initialise must run before any Draw, because it fetches the sprites and
 * textures that drawing uses. Callers move between cells with CaseLocationAt, NearCase and
 * ExistWall, and ExistWall depends on Edge keys always being built with the smaller coordinate
 * first.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Content;
using PRIROVEX;

namespace zaldeZo.Gui.join.LevelManagement.LevelItems
{
    public class GridForm
    {
        private const int MaxCaseSize = 128;
        private const int WallThickForMaxCaseSize = 14;

        private Texture2D VerticalWallTexture;
        private Texture2D HorizontalWallTexture;

        private Dictionary<string, Edge> Walls;
        Rectangle AvailableLocation = new Rectangle(10, 160, 460, 620);
        private Rectangle Location;
        private int NbCaseWidth;
        private int NbCaseHeight;
        public int CaseDimension;
        private int WallThick;
        private GridBox[] _gridBoxs;
        public int NbCaseValide;

        private Color CaseColor;

        private Sprite2D PointSpr;
        private Sprite2D VerticalSpr;
        private Sprite2D HorizontalSpr;

        public GridForm(int nbCaseWidth, int nbCaseHeight, CaseData[] lesCases)
        {
            NbCaseWidth = nbCaseWidth;
            NbCaseHeight = nbCaseHeight;

            // Takes the smaller of the width and height that fit per cell, caps it at MaxCaseSize,
            // then rounds down to an even number. For a 7 by 7 grid, 460/7=65 and 620/7=88, so 65
            // becomes 64. A width or height of zero throws here.
            int dim = Math.Min(MaxCaseSize, Math.Min(AvailableLocation.Width / NbCaseWidth, AvailableLocation.Height / NbCaseHeight)) / 2 * 2;
            CaseDimension = dim;

            // Scales the wall thickness with the cell size: a 64 cell gives 64*14/128=7, and an 88
            // cell gives 9, because integer division truncates 9.625.
            WallThick = CaseDimension * WallThickForMaxCaseSize / MaxCaseSize;

            Vector2 dimensions = new Vector2(dim * NbCaseWidth, dim * NbCaseHeight);
            // Centres the grid in AvailableLocation. A 5 by 7 grid of 88 cells is 440x616, so it
            // starts at (10+10, 160+2) = (20, 162).
            Vector2 position = new Vector2(AvailableLocation.X + (AvailableLocation.Width - dimensions.X) / 2, AvailableLocation.Y + (AvailableLocation.Height - dimensions.Y) / 2);
            Location = new Rectangle((int)position.X, (int)position.Y, (int)dimensions.X, (int)dimensions.Y);

            // création des cases
            _gridBoxs = new GridBox[NbCaseWidth * NbCaseHeight];
            // lesCases is read in row-major order, and the wall loop below reads index
            // j*NbCaseWidth+i for every cell. So it must supply exactly NbCaseWidth*NbCaseHeight
            // entries.
            for (int i = 0; i < lesCases.Length; i++)
            {
                _gridBoxs[i] = new GridBox(lesCases[i]);
                if (_gridBoxs[i].Display)
                    NbCaseValide++;
            }

            // cration des bordures des cases
            Walls = new Dictionary<string, Edge>();
            for (int i = 0; i < NbCaseWidth; i++)
            {
                for (int j = 0; j < NbCaseHeight; j++)
                {
                    GridBox currentcase = _gridBoxs[j * NbCaseWidth + i];
                    if (currentcase.Display)
                    {
                        // Each edge is stored with the lower cell first, so a wall shared by two
                        // neighbours gets the same key from both sides and is added once. For
                        // example, the Bottom of (2,3) and the Top of (2,4) both give "(2,3) ->
                        // (2,4)". Outer walls use -1 or out-of-range neighbour coordinates.
                        if (currentcase.Top)
                        {
                            Edge edge = new Edge(i, j - 1, i, j);
                            if (!Walls.Keys.Contains(edge.GetKey()))
                                Walls.Add(edge.GetKey(), edge);
                        }
                        if (currentcase.Left)
                        {
                            Edge edge = new Edge(i - 1, j, i, j);
                            if (!Walls.Keys.Contains(edge.GetKey()))
                                Walls.Add(edge.GetKey(), edge);
                        }
                        if (currentcase.Bottom)
                        {
                            Edge edge = new Edge(i, j, i, j + 1);
                            if (!Walls.Keys.Contains(edge.GetKey()))
                                Walls.Add(edge.GetKey(), edge);
                        }
                        if (currentcase.Right)
                        {
                            Edge edge = new Edge(i, j, i + 1, j);
                            if (!Walls.Keys.Contains(edge.GetKey()))
                                Walls.Add(edge.GetKey(), edge);
                        }
                    }
                }
            }
        }
        /// <summary>
        /// Must be called before Draw. Both wall textures are the same plain texture, which is
        /// later tinted black when drawn.
        /// </summary>
        public void Initialise(ContentManager Content, int level)
        {
            PointSpr = AtlasManager.SharAtlasManager.GetSprite("point");
            VerticalWallTexture = HorizontalWallTexture = Content.Load<Texture2D>("White");
            VerticalSpr = AtlasManager.SharAtlasManager.GetSprite("White");
            HorizontalSpr = AtlasManager.SharAtlasManager.GetSprite("White");
            CaseColor = Constant.GetCellBackgroundColor(level);
        }

        // retourne la rectangle de la position de la case dans la grille
        public Rectangle CaseLocation(int i, int j)
        {
            Rectangle r = new Rectangle()
            {
                X = Location.X + (CaseDimension) * i,
                Y = Location.Y + (CaseDimension) * j,
                Width = CaseDimension,
                Height = CaseDimension
            };
            return r;
        }
        /// <summary>
        /// Scans every cell rectangle and returns the first one containing the point, or null when
        /// the point is outside the grid. The point is in untranslated grid coordinates, without
        /// the draw offset.
        /// </summary>
        public Point? CaseLocationAt(float realX, float realY)
        {
            for (int i = 0; i < NbCaseWidth; i++)
            {
                for (int j = 0; j < NbCaseHeight; j++)
                {
                    if (CaseLocation(i, j).Contains(realX, realY))
                        return new Point(i, j);
                }
            }
            return null;
        }

        public void DrawCase(SpriteBatch spriteBatch, int dx, int dy)
        {
            for (int i = 0; i < NbCaseWidth; i++)
            {
                for (int j = 0; j < NbCaseHeight; j++)
                {
                    // Hidden cells draw nothing, but they still take up their slot in the layout.
                    if (_gridBoxs[j * NbCaseWidth + i].Display)
                    {
                        Rectangle position = CaseLocation(i, j);
                        position.X += dx;
                        position.Y += dy;
                        spriteBatch.Draw(PointSpr, position, Color.White);
                    }
                }
            }
        }

        public void DrawWalls(SpriteBatch spriteBatch, int dx, int dy)
        {
            Rectangle location = new Rectangle();
            // Each wall is drawn on the far side of its start cell and is lengthened by WallThick
            // so that neighbouring walls overlap at the corners.
            foreach (Edge edge in Walls.Values)
            {
                int x = Location.X + edge.StartX * CaseDimension;
                int y = Location.Y + edge.StartY * CaseDimension;
                // Same row means the neighbours are side by side, so the wall is a vertical bar.
                // With X=20, dim 88 and thick 9, edge (0,0)->(1,0) draws at x=104, y=158, size
                // 9x97. Edge (-1,0)->(0,0) lands on the grid's left border.
                if (edge.StartY == edge.EndY)
                {
                    location.X = x + CaseDimension - WallThick / 2;
                    location.Y = y - WallThick / 2;
                    location.Width = WallThick;
                    location.Height = CaseDimension + WallThick;
                    location.X += dx;
                    location.Y += dy;
                    spriteBatch.Draw(VerticalWallTexture, location, Color.Black);
                }
                else
                {
                    location.X = x - WallThick / 2;
                    location.Y = y + CaseDimension - WallThick / 2;
                    location.Width = CaseDimension + WallThick;
                    location.Height = WallThick;
                    location.X += dx;
                    location.Y += dy;
                    spriteBatch.Draw(HorizontalWallTexture, location, Color.Black);
                }
            }
        }

        public void Draw(SpriteBatch spriteBatch, int dx, int dy )
        {
            // Cells are drawn first so that the walls overlay them.
            DrawCase(spriteBatch, dx, dy);
            DrawWalls(spriteBatch, dx, dy);
        }

        /// <summary>
        /// Orders the two points the same way the constructor did, so the key matches whichever
        /// direction the move goes. Moving from (2,3) to (1,3) looks up "(1,3) -&gt; (2,3)".
        /// </summary>
        public bool ExistWall(Point CurrentCase, Point newCase)
        {
            return Walls.ContainsKey(Edge.OrderAndBuildKey(CurrentCase.X, CurrentCase.Y, newCase.X, newCase.Y));
        }

        /// <summary>
        /// Euclidean distance at most 1 is true for the same cell and its four orthogonal
        /// neighbours, and false for diagonals, which are about 1.41 apart.
        /// </summary>
        public static bool NearCase(Point P1, Point P2)
        {
            return Math.Sqrt(Math.Pow(P2.Y - P1.Y, 2) + Math.Pow(P2.X - P1.X, 2)) <= 1;
        }
    }

    public class PickUp
    {
        public Rectangle Location;
        private Sprite2D PickUpSpr;

        public PickUp(Rectangle position)
        {
            Location = position;
        }
        public void Initialise(ContentManager Content, int level)
        {
            PickUpSpr = AtlasManager.SharAtlasManager.GetSprite("collect2");
        }

        public void Draw(SpriteBatch spriteBatch, int dx, int dy)
        {
            Rectangle position = Location;
            position.X += dx;
            position.Y += dy;
            // Shrinks the sprite by 4 pixels on each side, so an 88 cell shows an 80x80 item.
            position.Inflate(-4, -4);
            spriteBatch.Draw(PickUpSpr, position, Color.White);
        }
    }

    public class PulseSprite
    {
        public Rectangle Location;
        double ElapsedTime;
        public Rectangle DrawingRectangle;
        
        // sprite from atlasse
        private Sprite2D StartPointSprite;

        public PulseSprite(Rectangle position)
        {
            Location = position;
        }

        public void Initialise(ContentManager Content)
        {
            StartPointSprite = AtlasManager.SharAtlasManager.GetSprite("Token");
        }

        /// <summary>
        /// Rebuilds DrawingRectangle from Location on every call, so Update must run before each
        /// Draw. Draw adds the offset into DrawingRectangle itself.
        /// </summary>
        public void Update(GameTime gameTime)
        {
            ElapsedTime += gameTime.ElapsedGameTime.TotalMilliseconds;
            // anime le sprit de démarrage
            float incrementpulse = (float)(14 * Math.Sin(PRIROVEX.Helpers.MathF.DegreeToRadian(ElapsedTime % 720) / 2) - 7);
            DrawingRectangle = Location;
            DrawingRectangle.Inflate(incrementpulse, incrementpulse);
        }
        public void Draw(SpriteBatch spriteBatch, int dx, int dy)
        {
            DrawingRectangle.X += dx;
            DrawingRectangle.Y += dy;
            spriteBatch.Draw(StartPointSprite, DrawingRectangle, Color.Black);
        }
    }

    /// <summary>
    /// Holds the two cells on either side of a wall. In the walls GridForm builds, the start is the
    /// cell with the lower coordinate.
    /// </summary>
    public class Edge
    {
        public int StartX;
        public int StartY;
        public int EndX;
        public int EndY;
        public Edge(int x1, int y1, int x2, int y2)
        {
            this.StartX = x1;
            this.StartY = y1;
            this.EndX = x2;
            this.EndY = y2;
        }

        public string GetKey()
        {
            return Edge.BuildKey(StartX, StartY, EndX, EndY);
        }

        /// <summary>
        /// The text format is the dictionary key, so GetKey, BuildKey and OrderAndBuildKey must all
        /// produce identical strings for the same ordered pair.
        /// </summary>
        public static string BuildKey(int x1, int y1, int x2, int y2)
        {
            return "(" + x1 + "," + y1 + ") -> (" + x2 + "," + y2 + ")";
        }
        public static string OrderAndBuildKey(int x1, int y1, int x2, int y2)
        {
            // Swaps the points when the first one is further right or further down, which puts
            // adjacent cells into the constructor's storage order.
            if ((x1 > x2) || (y1 > y2))
                return Edge.BuildKey(x2, y2, x1, y1);
            else
                return Edge.BuildKey(x1, y1, x2, y2);
        }
    }
}
