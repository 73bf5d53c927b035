namespace GooglePlayGames.BasicApi.Nearby
{
    /// <summary>
    /// Listen for peer discovery events. Called when an endpoint is discovered or
    /// lost.  
    /// </summary>
    public interface IDiscoveryListener
    {
        /// <summary>
        /// Called when another endpoint is discovered.  
        /// </summary>
        /// <param name="discoveredEndpoint">The endpoint discovered.</param>
        void OnEndpointFound(EndpointDetails discoveredEndpoint);

        /// <summary>
        /// Called when another endpoint is lost.
        /// </summary>
        /// <param name="lostEndpointId">Lost endpoint identifier.</param>
        void OnEndpointLost(string lostEndpointId);
    }
}
