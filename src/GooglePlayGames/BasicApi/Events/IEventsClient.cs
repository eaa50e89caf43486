/*
 * Defines event visibility values and a client that fetches all events or one event by ID, and
 * increments an event by a count of steps.
 */
using System;
using System.Collections.Generic;
using GooglePlayGames.OurUtils;

namespace GooglePlayGames.BasicApi.Events
{
    public enum EventVisibility
    {
        Hidden = 1,

        Revealed = 2
    }

    public interface IEventsClient
    {
        void FetchAllEvents(DataSource source, Action<ResponseStatus, List<IEvent>> callback);

        void FetchEvent(DataSource source, string eventId, Action<ResponseStatus, IEvent> callback);

        /// <summary>
        /// stepsToIncrement is a uint, so a negative increment cannot be expressed.
        /// </summary>
        void IncrementEvent(string eventId, uint stepsToIncrement);
    }
}
