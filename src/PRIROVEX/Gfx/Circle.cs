using Microsoft.Xna.Framework;

namespace PRIROVEX.Gfx
{
    /// <summary>
    /// A circle with the square that bounds it.
    /// </summary>
    public class Circle
    {
        public Vector2 Center;
        public float Radius;

        public Circle(int x, int y, int radius)
        {
            Center = new Vector2(x, y);
            Radius = radius;
        }

        public Rectangle Box
        {
            get { return new Rectangle((int)(Center.X - Radius), (int)(Center.Y - Radius), (int)(Radius * 2), (int)(Radius * 2)); }
        }
    }
}
