/*
 * Plain level records: LevelOrder holds the ordered list of level names, and GridBox holds one
 * grid cell's flags, meaning whether it is shown and which of its four sides carry a wall.
 */
using System.Collections.Generic;

namespace zaldeZo.Gui.join.LevelManagement.LevelItems
{
    public class LevelOrder
    {
        public List<string> Levels;
    }

    public class GridBox
    {
        public bool Display;
        public bool Top;
        public bool Left;
        public bool Right;
        public bool Bottom;

        public GridBox(bool display, bool top, bool left, bool right, bool bottom)
        {
            this.Display = display;
            this.Top = top;
            this.Left = left;
            this.Right = right;
            this.Bottom = bottom;
        }

        /// <summary>
        /// Copies the five flags one to one from a CaseData.
        /// </summary>
        public GridBox(CaseData caseData)
        {
            this.Display = caseData.Display;
            this.Top = caseData.Top;
            this.Left = caseData.Left;
            this.Right = caseData.Right;
            this.Bottom = caseData.Bottom;
        }
    }
}
