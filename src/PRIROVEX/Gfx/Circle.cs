using Microsoft.Xna.Framework;

namespace PRIROVEX.Gfx
{
    /// <summary>
    /// A circle, known by the square that bounds it.
    /// </summary>
    public class Circle
    {
        public Circle(int x, int y, int radius)
        {
            Box = new Rectangle(x - radius, y - radius, radius * 2, radius * 2);
        }

        public Rectangle Box { get; }
    }
}
