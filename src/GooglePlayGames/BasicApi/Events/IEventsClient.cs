using System.Collections.Generic;

namespace GooglePlayGames.BasicApi.Events
{
    /// <summary>
    /// Failures come back through the callback rather than as exceptions: an empty list from
    /// FetchAllEvents and null from FetchEvent. Check the ResponseStatus before using the result.
    /// IncrementEvent takes a uint, so negative steps cannot be expressed.
    /// </summary>
    public interface IEventsClient
    {
        /// <summary>
        /// Fetch all of the events that have data for the current user and
        /// have visiblity of <see cref="EventVisibility.Revealed" />.  Failures will result in an empty list.
        /// </summary>
        /// <param name="source">Data source to query</param> 
        /// <param name="callback">Callback that will be called with results.</param>
        void FetchAllEvents(DataSource source, System.Action<ResponseStatus, List<IEvent>> callback);

        /// <summary>
        /// Fetch an event by ID.  Failures will result in a null.
        /// </summary>
        /// <param name="source">Data source to query</param>
        /// <param name="eventId">The ID of the event to fetch.</param>
        /// <param name="callback">Callback that will be called with the result.</param>
        void FetchEvent(DataSource source, string eventId, System.Action<ResponseStatus, IEvent> callback);

        /// <summary>
        /// Increment the specified incremental event by the specified amount. It will show up in your client
        /// the next time you fetch events.  The server will synchronize increments.
        /// </summary>
        /// <param name="eventId">The ID of the event to update.</param>
        /// <param name="stepsToIncrement">Number of increments to increase by.</param>
        void IncrementEvent(string eventId, uint stepsToIncrement);
    }
}
