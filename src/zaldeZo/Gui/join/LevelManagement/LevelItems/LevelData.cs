/*
 * Decodes a level's maze grid into cell, star and token records. Maze is a flat row-major array of
 * (2·Height+1) rows by (2·Width+1) columns. Cells sit at odd row and column indices, and the
 * entries between them hold wall values. Each extractor walks every cell with the same odd-index
 * mapping and reads the centre value, or also its four neighbours.
 */
using System;
using System.Collections.Generic;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;

namespace zaldeZo.Gui.join.LevelManagement.LevelItems
{
    public class LevelData
    {
        public int Width;
        public int Height;

        public int[] Maze;

        public const int NoWallValue = 0;
        public const int WallValue = 1;
        public const int EmptyCase = 9;

        /// <summary>
        /// With Width 3 the stride is 7, so cell i=1, j=2 reads its centre at row 3, column 5,
        /// index 26. Its top wall is at index 19, and the cell lands at output slot 1·3+2 = 5, so
        /// the result is row-major by i.
        /// </summary>
        public CaseData[] ExtractCaseData()
        {
            int SIZE_W=this.Width * 2 + 1;
            CaseData[] CaseData = new CaseData[this.Width * this.Height];
            for (int j = 0; j < this.Width; j++)
            {
                for (int i = 0; i < this.Height; i++)
                {
                    int x = i * 2 + 1;
                    int y = j * 2 + 1;

                    int m = Maze[x * SIZE_W + y];
                    int u = Maze[(x - 1) * SIZE_W + y];
                    int l = Maze[x * SIZE_W + (y - 1)];
                    int r = Maze[x * SIZE_W + (y + 1)];
                    int d = Maze[(x + 1) * SIZE_W + y];
                    
                    bool display = (m != EmptyCase);
                    bool top = (u == WallValue);
                    bool left = (l == WallValue);
                    bool right = (r == WallValue);
                    bool bottom = (d == WallValue);

                    CaseData[i * this.Width + j] = new CaseData(display, top, left, right, bottom);
                }
            }


            return CaseData;

        }

        /// <summary>
        /// A centre value of 2 marks a star, with X taken from the column j and Y from the row i;
        /// throws when the maze has none.
        /// </summary>
        public List<StarData> ExtractStarData()
        {
            List<StarData> stars = new List<StarData>();

            int SIZE_W = Width * 2 + 1;
            for (int j = 0; j < Width; j++)
            {
                for (int i = 0; i < Height; i++)
                {
                    int x = i * 2 + 1;
                    int y = j * 2 + 1;

                    int m = Maze[x * SIZE_W + y];
                    if(m == 2)
                        stars.Add(new StarData(){X = j, Y = i});
                }
            }

            if (stars.Count == 0)
            {
                throw new Exception("Aucune Etoile dans le fichier de Niveau");
            }
            
            return stars;

        }

        /// <summary>
        /// Returns the first cell with centre value 3, scanning column by column, and throws when
        /// none exists.
        /// </summary>
        public TokenData ExtractToken()
        {

            int SIZE_W = Width * 2 + 1;
            for (int j = 0; j < Width; j++)
            {
                for (int i = 0; i < Height; i++)
                {
                    int x = i * 2 + 1;
                    int y = j * 2 + 1;

                    int m = Maze[x * SIZE_W + y];
                    if (m == 3)
                        return new TokenData(j, i);
                }
            }

            throw new Exception("Aucun Token dans le fichier de Niveau");
        }

        public List<PathData> Path = new List<PathData>();

    }
}
