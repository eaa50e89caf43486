/*
 * Saved-game operations; every method reports through a callback except Delete. A save is opened
 * by filename, and conflicts are settled either automatically by a ConflictResolutionStrategy or
 * by a ConflictCallback that is handed an IConflictResolver. The ISavedGameMetadata that comes
 * back is what ReadBinaryData, CommitUpdate and Delete take. FetchAllSavedGames and
 * ShowSelectSavedGameUI return metadata without a filename.
 */
using System;
using System.Collections.Generic;
using GooglePlayGames.OurUtils;
using UnityEngine.SocialPlatforms;

namespace GooglePlayGames.BasicApi.SavedGame
{
    public interface ISavedGameClient
    {
        void OpenWithAutomaticConflictResolution(string filename, DataSource source,
            ConflictResolutionStrategy resolutionStrategy,
            Action<SavedGameRequestStatus, ISavedGameMetadata> callback);

        void OpenWithManualConflictResolution(string filename, DataSource source,
            bool prefetchDataOnConflict,
            ConflictCallback conflictCallback,
            Action<SavedGameRequestStatus, ISavedGameMetadata>
                completedCallback);

        void ReadBinaryData(ISavedGameMetadata metadata,
            Action<SavedGameRequestStatus, byte[]>
                completedCallback);

        /// <summary>
        /// maxDisplayedSavedGames is a uint, so a negative limit cannot be passed.
        /// </summary>
        void ShowSelectSavedGameUI(string uiTitle, uint maxDisplayedSavedGames,
            bool showCreateSaveUI,
            bool showDeleteSaveUI,
            Action<SelectUIStatus, ISavedGameMetadata> callback);

        void CommitUpdate(ISavedGameMetadata metadata,
            SavedGameMetadataUpdate updateForMetadata,
            byte[] updatedBinaryData,
            Action<SavedGameRequestStatus, ISavedGameMetadata> callback);

        void FetchAllSavedGames(DataSource source,
            Action<SavedGameRequestStatus,
                List<ISavedGameMetadata>> callback);

        void Delete(ISavedGameMetadata metadata);
    }
}
