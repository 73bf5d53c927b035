namespace GooglePlayGames.BasicApi.Nearby
{
    /// <summary>
    /// Listener that will receive messages from remote endpoints.
    /// </summary>
    public interface IMessageListener
    {
        /// <summary>
        /// Raised when a message is received from a connected endpoint.
        /// </summary>
        /// <param name="remoteEndpointId">Remote endpoint identifier.</param> 
        /// <param name="data">Array of data from the remote endpoint.</param>
        /// <param name="isReliableMessage">If set to <c>true</c> is reliable message.</param>
        void OnMessageReceived(string remoteEndpointId, byte[] data,
            bool isReliableMessage);

        /// <summary>
        /// Raised when an endpoint that was connected, has disconnected.
        /// </summary>
        /// <param name="remoteEndpointId">Remote endpoint identifier.</param>
        void OnRemoteEndpointDisconnected(string remoteEndpointId);
    }
}
