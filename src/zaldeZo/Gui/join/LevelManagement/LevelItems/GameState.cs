namespace zaldeZo.Gui.join.LevelManagement.LevelItems
{
    /// <summary>
    /// State of the level being played. Processing is the win as PlayScene waits for it.
    /// </summary>
    public enum GameState
    {
        None,
        IPlay,
        IWin,
        ILoose,
        Processing = IWin,
    }
}
