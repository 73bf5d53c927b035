using System;
using GooglePlayGames.BasicApi;
using GooglePlayGames.Native.Cwrapper;
using GooglePlayGames.Native.PInvoke;

namespace GooglePlayGames
{
    /// <summary>
    /// The parameterless GetEmail blocks and may return null. The callback form also reports a
    /// CommonStatusCodes value, so check it before using the address. Tokens returned here are
    /// credentials, so keep them out of logs and PlayerPrefs.
    /// </summary>
    internal interface TokenClient
    {
        /// <summary>
        /// Synchronous call to get the e-mail address for this client.
        /// </summary>
        /// <returns>The E-mail address if available, null otherwise.</returns>
        string GetEmail();

        /// <summary>
        /// Asynchronous call to get the e-mail address for this client.
        /// </summary>
        /// <param name="callback">Callback to be notified when email address is available</param>
        void GetEmail(Action<CommonStatusCodes, string> callback);

        /// <summary>
        /// Retrieves the OAuth 2.0 access token.  The token retrieved is a
        /// short lived token, and should not be cached.
        /// If this fails due to an expired access token, the SignOut() method
        /// must be called to clear Play Game Services internal cache of the token.
        /// </summary>
        /// <returns>The OAuth 2.0 access token;</returns>
        string GetAccessToken();

        /// <summary>
        /// Retrieves an OpenID Connect ID token that can be used to identify the player to your own server,
        /// or null if an error prevents getting one. The native SDK requires a server (web) client ID
        /// registered at https://console.developers.google.com to be set for this method to work.
        /// If necessary this method may block while fetching an ID token from the server.
        /// </summary>
        /// <returns>The OpenID Connect Token</returns>
        /// <param name="serverClientId">Server client identifier.</param>
        /// <param name="idTokenCallback">callback to call when login complete.</param>
        void GetIdToken(string serverClientId, Action<string> idTokenCallback);

        void SetRationale(string rationale);
    }
}
