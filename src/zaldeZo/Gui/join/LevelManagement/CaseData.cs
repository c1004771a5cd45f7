/*
 * Flags for one cell: whether it is displayed, plus one flag for each of its four sides.
 */
using zaldeZo.Gui.join.LevelManagement.LevelItems;
using Microsoft.Xna.Framework.Graphics;

namespace zaldeZo.Gui.join.LevelManagement
{
    public class CaseData
    {
        public bool Display;
        public bool Top;
        public bool Left;
        public bool Right;
        public bool Bottom;


        /// <summary>
        /// Arguments go in the order display, top, left, right, bottom, the same order as the
        /// fields.
        /// </summary>
        public CaseData(bool display,bool top, bool left, bool right, bool bottom)
        {
            this.Display = display;
            this.Top = top;
            this.Left = left;
            this.Right = right;
            this.Bottom = bottom;
        }

    }
}
