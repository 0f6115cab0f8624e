using System.Collections;
using UnityEngine.UI;
using GooglePlayGames;
using GooglePlayGames.BasicApi;
using GooglePlayGames.BasicApi.SavedGame;
using UnityEngine.SocialPlatforms;
using UnityEngine;
using UnityEngine.SocialPlatforms.GameCenter;
using UnityEngine.Networking;
using System;

/// <summary>
/// Backs up and restores progress through the Play Games saved-game slot named by m_saveName.
/// </summary>
public class GPG_CloudSaveSystem : MonoBehaviour
{
    public SaveLoad saveLoad;
    public Homebase homebase;
    public Prestige prestige;
    public Achievements achievements;


    public Text debugText;
    public GameObject debugPanel;

    // Local variable storing the save filename.
    static string m_saveName = "game_save_name";

    private bool m_saving;
    public bool m_loading;
    // Set while a save waits for ReadFromCloud to bring the cloud's progress in.
    private bool m_readingBeforeSave;

    public bool saveOverrideBool;
    public bool justCheckingLoadFileBool;
    public bool cloudProgressBehindCurrentBool;

    private void Start()
    {
        StartCoroutine("CloudAutoSaveFunction");
    }

    //Timer Functions
    public IEnumerator CloudAutoSaveFunction()
    {
        while (true)
        {
            // Waits first, so no cloud save happens in the first 20 seconds after start.
            yield return new WaitForSeconds(20f);
            CloudAutoSave();
            
        }

    }

    public void CloudAutoSave()
    {
        // Skips saving while cash is zero so an empty new game does not push a save.
        if (PlayGamesPlatform.Instance.localUser.authenticated == true && homebase.cash >0)
        {
            SaveToCloud();
        }
    }


    //This loads the meta data from the cloud to look at the load file
    public void ReadFromCloud()
    {
        // Clearing m_saving stops a save from starting when this read path opens the file.
        m_saving = false;

        ((PlayGamesPlatform)Social.Active).SavedGame.OpenWithAutomaticConflictResolution(m_saveName,
        DataSource.ReadCacheOrNetwork, ConflictResolutionStrategy.UseLongestPlaytime,
        ReadFromCloud2);
    }

    // callback handling data from OpenWithAutomaticConflictResolution and attempting to open actual saved game data file on cloud
    private void ReadFromCloud2(SavedGameRequestStatus status, ISavedGameMetadata game)
    {
        if (status == SavedGameRequestStatus.Success)

        {

            // handle reading or writing of saved game.

            ((PlayGamesPlatform)Social.Active).SavedGame.ReadBinaryData(game, ReadFromCloud3);


        }

        else

        {

            m_readingBeforeSave = false;
            Debug.LogWarning("Error opening game: " + status);

        }
    }
    // callback handling data from ReadBinaryData and giving it to the ProcessCloudData method, then reading the cloud load info
    private void ReadFromCloud3(SavedGameRequestStatus status, byte[] data)
    {
        if (status == SavedGameRequestStatus.Success)
        {
            Debug.Log("SaveGameLoaded, success=" + status);
            ProcessCloudData(data);
            // The downloaded bytes are only staged in byteDataToLoad here; this path does not
            // apply them to the game.
            saveLoad.CloudLoadInfo();

            // A save that waited for this read goes on with the cloud's progress now in.
            if (m_readingBeforeSave)
            {
                SaveToCloud();
            }

        }

        else

        {

            m_readingBeforeSave = false;
            Debug.LogWarning("Error reading game: " + status);

        }
    }


    //Takes the data from the cloud and puts it on device
    private void ProcessCloudData(byte[] cloudData)
    {
        if (cloudData == null)

        {

            Debug.Log("No data saved to the cloud yet...");

            return;

        }

        // Null data leaves the previously staged bytes untouched.
        saveLoad.byteDataToLoad = cloudData;
    }

    //Loads the data from the cloud onto the local device.
    public void LoadFromCloud()
    {
        Debug.Log("Loading game progress from the cloud.");

        // Pull a fresh version of the saved game from the cloud.
        m_saving = false;
        // SavedGameOpened picks the read branch only when m_saving is false and m_loading is true.
        m_loading = true;

        ((PlayGamesPlatform)Social.Active).SavedGame.OpenWithAutomaticConflictResolution(m_saveName, DataSource.ReadCacheOrNetwork, ConflictResolutionStrategy.UseLongestPlaytime, SavedGameOpened);

    }

    public void SaveToCloudManual()
    {
        saveOverrideBool = true;
        SaveToCloud();
    }

    //This is called from Saveload.cs and saves to the cloud
    public void SaveToCloud()
    {

        if (PlayGamesPlatform.Instance.localUser.authenticated == true)
        {
            try
            {
                //Reads the cloud file first; ReadFromCloud3 calls this again once the read completes.
                if (!m_readingBeforeSave)
                {
                    m_readingBeforeSave = true;
                    ReadFromCloud();
                    return;
                }
                m_readingBeforeSave = false;
                //checks if cloud save is behind, sets cloudProgressBehindCurrentBool = true if behind
                CheckIfCloudSaveIsBehind();


                //This checks if the current file saved to the cloud is behind the current game progress. If false, it doesnt overwrite the saved file as it doesnt have to. Event Override bool can change this. Mostly used for newly implented changes that need to save
                if (cloudProgressBehindCurrentBool == true || saveOverrideBool == true)
                {

                    // The override flag is single use; it is reset before the write starts.
                    saveOverrideBool = false;
                    Debug.Log("Saving progress to the cloud... filename: " + m_saveName);
                    // Pull a fresh version of the saved game from the cloud.
                    m_saving = true;

                    ((PlayGamesPlatform)Social.Active).SavedGame.OpenWithAutomaticConflictResolution(m_saveName, DataSource.ReadCacheOrNetwork, ConflictResolutionStrategy.UseLongestPlaytime, SavedGameOpened);
                }
            }

            catch
            {
                Debug.Log("Problem Saving");
            }
        }

        else

        {

            Debug.Log("Not authenticated!");
            debugPanel.SetActive(true);
            debugText.text = "Save, not authenticated";

        }
    }


    //This function checks if the cloud file is behind the current play data
    public void CheckIfCloudSaveIsBehind()
    {
        // The cloud is behind if it has fewer galaxies sold or fewer credits than current play.
        if (achievements.cloudGalaxiesSold < prestige.galaxiesSold || achievements.cloudCredits < prestige.prestigePointsEarned)
        {
            cloudProgressBehindCurrentBool = true;
        }
        else if (achievements.cloudGalaxiesSold == prestige.galaxiesSold && achievements.cloudCredits == prestige.prestigePointsEarned)
        {
            if (achievements.cloudOresSoldValueTotal < homebase.oresSoldValueTotal || achievements.cloudAlloysSoldValueTotal < homebase.alloysSoldValueTotal || achievements.cloudItemsSoldValueTotal < homebase.itemsSoldValueTotal)
            {
                cloudProgressBehindCurrentBool = true;
            }
            else
            {
                cloudProgressBehindCurrentBool = false;
            }

        }
        else
        {
            cloudProgressBehindCurrentBool = false;
        }
    }




    // This callback is called when we have opened the saved game, so we can start writing to or reading from it.
    // If status is not success, nothing bad happens (an error handler might be needed).
    // We just bail out and go back.

    private void SavedGameOpened(SavedGameRequestStatus status, ISavedGameMetadata game)
    {

        if (status == SavedGameRequestStatus.Success)
        {
            // handle reading or writing of saved game.
            if (m_saving)
            {
                
                // We know we're saving in this case, so let's write some data to the file.
                saveLoad.cloudSaveInProgressBool = true;
                // The in-progress flag is set only around Save so SaveLoad can tell a
                // cloud-triggered save; Save fills byteData, which is committed next.
                saveLoad.Save();
                saveLoad.cloudSaveInProgressBool = false;

                // The metadata update is built empty, so description and playtime are not changed.
                SavedGameMetadataUpdate.Builder builder = new SavedGameMetadataUpdate.Builder();
                
                SavedGameMetadataUpdate updatedMetadata = builder.Build();

                ((PlayGamesPlatform)Social.Active).SavedGame.CommitUpdate(game, updatedMetadata, saveLoad.byteData, SavedGameWritten);
            }
            else if (m_loading)
            {
                ((PlayGamesPlatform)Social.Active).SavedGame.ReadBinaryData(game, SavedGameLoaded);
            }

        }

        else

        {

            // handle error
            Debug.LogWarning("Error opening game: " + status);

        }

    }

    //This is the event that reads the data back from the cloud.
    private void SavedGameLoaded(SavedGameRequestStatus status, byte[] data)
    {
        if (status == SavedGameRequestStatus.Success)
        {
            Debug.Log("SaveGameLoaded, success=" + status);
            // Load the data into the game itself here.
            ProcessCloudData(data);
            // Load reads the staged byteDataToLoad set just above; the flag marks it as a cloud
            // load.
            saveLoad.cloudLoadInProgressBool = true;
            saveLoad.Load();
            saveLoad.cloudLoadInProgressBool = false;
            // Clearing m_loading keeps a later open from reading again unless loading is
            // requested.
            m_loading = false;


            if (saveLoad.cloudSaveOnStartPanelOpenBool ==true)
            {
                saveLoad.CloudSaveOnStartPanelClose();
            }

            debugPanel.SetActive(true);
            debugText.text = "Cloud save successfully loaded. I recommend hard closing and reopening the game before continuing";

        }
        else

        {

            Debug.LogWarning("Error reading game: " + status);

        }

    }

    // this callback is called when the game is successfully saved and we can let the user continue.
    // If success = false, the game was not saved - handle as an error.
    private void SavedGameWritten(SavedGameRequestStatus status, ISavedGameMetadata game)
    {
        if (status == SavedGameRequestStatus.Success)
        {
            Debug.Log("Game " + game.Description + " written");
        }

        else

        {

            // handle error
            Debug.LogWarning("Error saving game: " + status);

        }

    }



    // This shows the Save Game UI implemented for the GPG library given the current user
    public void showUI()
    {

        ShowSaveSystemUI(Social.localUser, (SelectUIStatus status, ISavedGameMetadata game) => { });
        debugPanel.SetActive(true);
        debugText.text = "initial2";

    }

    private void ShowSaveSystemUI(ILocalUser user, System.Action<SelectUIStatus, ISavedGameMetadata> callback)

    {

        uint maxNumToDisplay = 3;

        bool allowCreateNew = true;

        bool allowDelete = true;



        ISavedGameClient savedGameClient = PlayGamesPlatform.Instance.SavedGame;

        if (savedGameClient != null)
        {

            savedGameClient.ShowSelectSavedGameUI(user.userName + "'s saves", maxNumToDisplay, allowCreateNew, allowDelete, (SelectUIStatus status, ISavedGameMetadata saveGame) =>
            {
                // Any result but a selected save (the player closed the picker, or an error) leaves
                // it closed, and the callback runs only on a selection.
                if (status != SelectUIStatus.SavedGameSelected)
                {

                    return;

                }

                // A null callback is allowed; the selection is then ignored.
                if (callback != null)

                    callback(status, saveGame);

            }
                );

        }

        else

        {

            Debug.LogError("Save Game client is null...");

        }


    }







}
