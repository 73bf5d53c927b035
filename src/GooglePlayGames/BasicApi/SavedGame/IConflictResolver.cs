namespace GooglePlayGames.BasicApi.SavedGame
{
    /// <summary>
    /// Interface to be implemented by delegates to facilitate custom
    /// resolution of save operations that have a conflict.
    /// </summary>
    public interface IConflictResolver
    {
        /// <summary>
        /// Instructs the underlying plugin which version to use when resolving
        /// saved game conflicts.
        /// </summary>
        /// <param name="chosenMetadata">Chosen metadata.</param>
        void ChooseMetadata(ISavedGameMetadata chosenMetadata);
    }
}
