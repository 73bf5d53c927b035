namespace GooglePlayGames.BasicApi.SavedGame
{
    /// <summary>
    /// Preset resolution strategies for saved game conflicts.
    /// </summary>
    public enum ConflictResolutionStrategy
    {
        /// <summary>
        /// UseLongestPlaytime is 0, so it is the default when no strategy is set.
        /// </summary>
        UseLongestPlaytime = 0,
        UseOriginal = 1,
        UseUnmerged = 2
    }
}
