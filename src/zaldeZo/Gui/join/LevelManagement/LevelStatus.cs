namespace zaldeZo.Gui.join.LevelManagement
{
    /// <summary>
    /// Saved result of a level; a result never goes down.
    /// </summary>
    public enum LevelStatus
    {
        NotDone = 0,
        NotPlayed = 0,
        Unlock = 0,
        WellDone = 1,
        Perfect = 2,
    }

    public enum WorldStatus
    {
        Lock = 0,
        Locked = 0,
        Available = 1,
    }
}
