/*
 * Read-only description of one save, exposing getters only: whether it is open, its naming and
 * display text, and its play-time and modification times.
 */
using System;
using GooglePlayGames.Native;
using UnityEngine.SocialPlatforms;

namespace GooglePlayGames.BasicApi.SavedGame
{
    public interface ISavedGameMetadata
    {
        bool IsOpen { get; }

        string Filename { get; }

        string Description { get; }

        string CoverImageURL { get; }

        TimeSpan TotalTimePlayed { get; }

        DateTime LastModifiedTimestamp { get; }
    }
}
