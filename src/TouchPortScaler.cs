/*
 * Maps a touch or mouse position from screen space into virtual coordinates. It subtracts an
 * offset built from TouchLimitX and TouchLimitY, then undoes the scaling held in scaleW and
 * scaleH. The scale matrix is rebuilt on every call, so changes to scaleW or scaleH apply at once.
 */
using Microsoft.Xna.Framework;

public static class TouchPortScaler {
    private static int _screenHeight = 1080;
    private static int _screenWidth = 1920;
    private static int _virtualHeight;
    private static int _virtualWidth;
    private static Matrix _scaleMatrix;
    public static float scaleW;
    public static float scaleH;

    public static Rectangle VirtualViewport { get; set; }
    public static int TouchLimitX { get; set; }
    public static int TouchLimitY { get; set; }
    public static Vector2 MouseScreenOffset { get; set; }

    public static Vector2 InputLocationScale(Vector2 p) {
        Vector2 position = new Vector2(p.X, p.Y);

        // Overwritten on each call, so any value assigned to MouseScreenOffset from outside is
        // replaced by the touch limits.
        MouseScreenOffset = new Vector2(TouchLimitX, TouchLimitY);
        // With scaleW=scaleH=2 and offset (10,0), p=(110,50) becomes (100,50) and then (50,25).
        position = Vector2.Transform(position - MouseScreenOffset, Matrix.Invert(RecreateScaleMatrix()));
        return new Vector2(position.X, position.Y);
    }

    private static Matrix RecreateScaleMatrix()
    {
        return _scaleMatrix = Matrix.CreateScale(scaleW, scaleH, 1f);
    }
}
