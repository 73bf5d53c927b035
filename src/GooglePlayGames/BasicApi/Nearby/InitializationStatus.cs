namespace GooglePlayGames.BasicApi.Nearby
{
    /// <summary>
    /// Diagnostic information about the Android Nearby Connections
    /// initialization status.  Only makes sense on Android.
    /// </summary>
    public enum InitializationStatus
    {
        /// <summary>
        /// Success is 0, so a default-initialized status reads as success.
        /// </summary>
        Success = 0,
        VersionUpdateRequired = 1,
        InternalError = 2
    }
}
