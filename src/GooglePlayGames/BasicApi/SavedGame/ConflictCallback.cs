namespace GooglePlayGames.BasicApi.SavedGame
{
    /// <summary>
    /// Signature of callback to use when resolving conflicts during saved
    /// game CRUD operations.
    /// </summary>
    /// <returns>The for conflict.</returns>
    /// <param name="resolver">Resolver. Use to instruct how to reconcile the conflicting data.</param>
    /// <param name="original">Original data.</param>
    /// <param name="originalData">Original serialized byte data.</param>
    /// <param name="unmerged">Unmerged data.</param>
    /// <param name="unmergedData">Unmerged serialized byte data.</param>
    public delegate void ConflictCallback(IConflictResolver resolver,
        ISavedGameMetadata original, byte[] originalData,
        ISavedGameMetadata unmerged, byte[] unmergedData);
}
