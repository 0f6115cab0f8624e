// Stand-in for the Google Play Games plug-in (not the plug-in itself): sign-in answers at once, saved games are kept in memory,
// and the saved-game service answers on the next frame, as the plug-in calls back on the game's thread once the service replies.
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
        public static PlayGamesPlatform Instance;

        private readonly LocalUser user = new LocalUser();

        public ILocalUser localUser
        {
            get { return user; }
        }

        public ISavedGameClient SavedGame;

        private PlayGamesPlatform()
        {
            SavedGame = new SavedGameClient(user, new GameObject("PlayGamesCallbacks").AddComponent<CallbackRunner>());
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

        // Calls the callbacks that were asked for up to the last frame.
        private class CallbackRunner : MonoBehaviour
        {
            public List<Action> pending = new List<Action>();

            private void Update()
            {
                Action[] due = pending.ToArray();
                pending.Clear();
                foreach (Action callback in due)
                {
                    callback();
                }
            }
        }

        // Keeps each file name's bytes; each request is done at once and answered on the next frame.
        private class SavedGameClient : ISavedGameClient
        {
            private readonly ILocalUser user;
            private readonly CallbackRunner runner;
            private readonly Dictionary<string, Metadata> files = new Dictionary<string, Metadata>();

            public SavedGameClient(ILocalUser user, CallbackRunner runner)
            {
                this.user = user;
                this.runner = runner;
            }

            public void OpenWithAutomaticConflictResolution(string filename, DataSource source, ConflictResolutionStrategy resolutionStrategy, Action<SavedGameRequestStatus, ISavedGameMetadata> callback)
            {
                if (!user.authenticated)
                {
                    runner.pending.Add(() => callback(SavedGameRequestStatus.AuthenticationError, null));
                    return;
                }
                Metadata file = Open(filename);
                runner.pending.Add(() => callback(SavedGameRequestStatus.Success, file));
            }

            public void ReadBinaryData(ISavedGameMetadata metadata, Action<SavedGameRequestStatus, byte[]> completedCallback)
            {
                byte[] data = ((Metadata)metadata).data;
                runner.pending.Add(() => completedCallback(SavedGameRequestStatus.Success, data));
            }

            public void CommitUpdate(ISavedGameMetadata metadata, SavedGameMetadataUpdate updateForMetadata, byte[] updatedBinaryData, Action<SavedGameRequestStatus, ISavedGameMetadata> callback)
            {
                ((Metadata)metadata).data = (byte[])updatedBinaryData.Clone();
                runner.pending.Add(() => callback(SavedGameRequestStatus.Success, metadata));
            }

            // Shows the picker as a log line; signed out, it answers an error, and signed in, the player picks the first save.
            public void ShowSelectSavedGameUI(string uiTitle, uint maxDisplayedSavedGames, bool showCreateSaveUI, bool showDeleteSaveUI, Action<SelectUIStatus, ISavedGameMetadata> callback)
            {
                Debug.Log("Saved games: " + uiTitle);
                if (!user.authenticated)
                {
                    runner.pending.Add(() => callback(SelectUIStatus.AuthenticationError, null));
                    return;
                }
                Metadata file = files.Values.FirstOrDefault() ?? Open("new_save");
                runner.pending.Add(() => callback(SelectUIStatus.SavedGameSelected, file));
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
