using System;
using GooglePlayGames.Native.PInvoke;

namespace GooglePlayGames
{
    /// <summary>
    /// Supplies the platform-specific pieces: the native configuration used at initialization and
    /// one token client per player.
    /// </summary>
    internal interface IClientImpl
	{

        /// <summary>
        /// Creates the native PlatformConfiguration to facilitate initialization
        /// of the native layer.
        /// </summary>
        PlatformConfiguration CreatePlatformConfiguration();

        /// <summary>
        /// Gets a client to get the OAuth token.
        /// </summary>
        /// <returns>The token client.</returns>
        /// <param name="playerId">Player identifier.</param>
        /// <param name="reset">If set to <c>true</c> reset.</param>
		TokenClient CreateTokenClient(string playerId, bool reset);
	}

    /// <summary>
    /// The outcome of the report arrives later as a bool through callback, not as a return value.
    /// </summary>
    internal delegate void ReportProgress(string id, double progress, System.Action<bool> callback);


}
