// Stand-in for the Google Play Games plug-in (not the plug-in itself): sign-in answers at once, and saved games are kept in memory.
using System;
using System.Collections.Generic;
using System.Linq;
using GooglePlayGames.BasicApi;
using GooglePlayGames.BasicApi.SavedGame;
using UnityEngine;
using UnityEngine.SocialPlatforms;

namespace GooglePlayGames
{
    public class PlayGamesPlatform : ISocialPlatform
    {
        public static PlayGamesPlatform Instance = new PlayGamesPlatform();

        private readonly LocalUser user = new LocalUser();

        public ILocalUser localUser
        {
            get { return user; }
        }

        public ISavedGameClient SavedGame;

        private PlayGamesPlatform()
        {
            SavedGame = new SavedGameClient(user);
        }

        // Each activation starts as a new launch of the app: signed out, with no saved games.
        public static PlayGamesPlatform Activate()
        {
            Instance = new PlayGamesPlatform();
            Social.Active = Instance;
            return Instance;
        }

        private class LocalUser : ILocalUser
        {
            public bool authenticated { get; private set; }

            public string userName
            {
                get { return authenticated ? "Player" : ""; }
            }

            // Signs in a stand-in player and answers true.
            public void Authenticate(Action<bool> callback)
            {
                authenticated = true;
                callback(true);
            }
        }

        private class Metadata : ISavedGameMetadata
        {
            public byte[] data = new byte[0];

            public string Description
            {
                get { return ""; }
            }
        }

        // Keeps each file name's bytes; every callback is called at once.
        private class SavedGameClient : ISavedGameClient
        {
            private readonly ILocalUser user;
            private readonly Dictionary<string, Metadata> files = new Dictionary<string, Metadata>();

            public SavedGameClient(ILocalUser user)
            {
                this.user = user;
            }

            public void OpenWithAutomaticConflictResolution(string filename, DataSource source, ConflictResolutionStrategy resolutionStrategy, Action<SavedGameRequestStatus, ISavedGameMetadata> callback)
            {
                if (!user.authenticated)
                {
                    callback(SavedGameRequestStatus.AuthenticationError, null);
                    return;
                }
                callback(SavedGameRequestStatus.Success, Open(filename));
            }

            public void ReadBinaryData(ISavedGameMetadata metadata, Action<SavedGameRequestStatus, byte[]> completedCallback)
            {
                completedCallback(SavedGameRequestStatus.Success, ((Metadata)metadata).data);
            }

            public void CommitUpdate(ISavedGameMetadata metadata, SavedGameMetadataUpdate updateForMetadata, byte[] updatedBinaryData, Action<SavedGameRequestStatus, ISavedGameMetadata> callback)
            {
                ((Metadata)metadata).data = (byte[])updatedBinaryData.Clone();
                callback(SavedGameRequestStatus.Success, metadata);
            }

            public void ShowSelectSavedGameUI(string uiTitle, uint maxDisplayedSavedGames, bool showCreateSaveUI, bool showDeleteSaveUI, Action<SelectUIStatus, ISavedGameMetadata> callback)
            {
                Debug.Log("Saved games: " + uiTitle);
                callback(SelectUIStatus.SavedGameSelected, files.Values.FirstOrDefault() ?? Open("new_save"));
            }

            private Metadata Open(string filename)
            {
                if (!files.ContainsKey(filename))
                {
                    files[filename] = new Metadata();
                }
                return files[filename];
            }
        }
    }
}
