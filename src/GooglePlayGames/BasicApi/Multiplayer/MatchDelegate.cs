namespace GooglePlayGames.BasicApi.Multiplayer
{
    /// <summary>
    /// A callback used when a participant intiates a new match.
    /// </summary>
    /// <param name="match">The new match delegate.</param>
    /// <param name="shouldAutoLaunch">If set to <c>true</c> and 
    /// shouldAutoLaunch was specified in <see cref="GooglePlayGames.PlayGamesPlatform.TurnBasedMultiplayer.ShowSelectOpponentsUI"/>, the 
    /// new match must be displayed using <see cref="GooglePlayGames.BasicApi.Multiplayer.ITurnBasedMultiplayerClient.AcceptFromInbox"/> or
    /// <see cref="GooglePlayGames.BasicApi.Multiplayer.ITurnBasedMultiplayerClient.AcceptInvitation"/>.
    /// </param>
    public delegate void MatchDelegate(TurnBasedMatch match, bool shouldAutoLaunch);
}
