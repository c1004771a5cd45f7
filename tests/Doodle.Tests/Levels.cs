using System.Linq;
using Microsoft.Xna.Framework;
using zaldeZo.Gui.join.LevelManagement.LevelItems;

namespace Doodle.Tests
{
    /// <summary>
    /// Where the cells of a level lie on the screen, laid out by the game's own grid.
    /// </summary>
    public static class Levels
    {
        public static GridForm Grid(int level)
        {
            LevelData data = LevelStrings.GetLevelData(level);
            return new GridForm(data.Width, data.Height, data.ExtractCaseData());
        }

        public static Vector2[] Points(int level, params (int X, int Y)[] cells)
        {
            GridForm grid = Grid(level);
            return cells.Select(c => grid.CaseLocation(c.X, c.Y).Center.ToVector2()).ToArray();
        }

        public static Vector2[] Solution(int level)
        {
            return Points(level, LevelStrings.GetLevelData(level).Path.Select(p => (p.X, p.Y)).ToArray());
        }
    }
}
