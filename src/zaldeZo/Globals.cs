namespace zaldeZo
{
    /// <summary>
    /// Size of the reference screen that every layout is drawn on.
    /// </summary>
    public static class Globals
    {
        public const int SCR_WIDTH = 480;
        public const int SCR_HEIGHT = 800;
    }
}
