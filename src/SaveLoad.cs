/*
 * Save writes a fixed sequence of ten fields with a BinaryWriter. Load reads the same sequence
 * back from byteDataToLoad and refreshes the dark matter text, while CloudLoadInfo reads only its
 * first five values into Achievements' cloud fields. Both readers depend on Save's order and
 * types, so a change to one must be made in all three.
 */
using System;
using System.IO;
using UnityEngine;

/// <summary>
/// Turns the progress that the cloud save keeps into bytes and back. GPG_CloudSaveSystem commits
/// byteData after Save, and stages what it reads from the cloud in byteDataToLoad.
/// </summary>
public class SaveLoad : MonoBehaviour
{
    public Homebase homebase;
    public Prestige prestige;
    public Achievements achievements;
    public DailyGift dailyGift;
    public UIManager uiManager;
    public GameObject cloudSaveOnStartPanel;

    public byte[] byteData;
    public byte[] byteDataToLoad;

    public bool cloudSaveInProgressBool;
    public bool cloudLoadInProgressBool;
    public bool cloudSaveOnStartPanelOpenBool;

    public void Save()
    {
        // Each Write overload follows the field's type: galaxiesSold takes the first 4 bytes as an
        // int and prestigePointsEarned the next 8 as a double.
        MemoryStream stream = new MemoryStream();
        BinaryWriter writer = new BinaryWriter(stream);
        writer.Write(prestige.galaxiesSold);
        writer.Write(prestige.prestigePointsEarned);
        writer.Write(homebase.oresSoldValueTotal);
        writer.Write(homebase.alloysSoldValueTotal);
        writer.Write(homebase.itemsSoldValueTotal);
        writer.Write(homebase.cash);
        writer.Write(homebase.darkMatter);
        writer.Write(dailyGift.dailyGiftDay);
        writer.Write(dailyGift.dailyGiftsCollected);
        // ToBinary packs the ticks and the DateTimeKind into one long, which DateTime.FromBinary
        // in Load turns back.
        writer.Write(dailyGift.dailyGiftLastCollectedTime.ToBinary());
        writer.Flush();
        byteData = stream.ToArray();
    }

    // A file that was never saved has no bytes, and leaves the game as it is.
    public void Load()
    {
        if (byteDataToLoad == null || byteDataToLoad.Length == 0)
        {
            return;
        }
        // Input shorter than the layout throws EndOfStreamException partway, after the fields read
        // so far have already been changed.
        BinaryReader reader = new BinaryReader(new MemoryStream(byteDataToLoad));
        prestige.galaxiesSold = reader.ReadInt32();
        prestige.prestigePointsEarned = reader.ReadDouble();
        homebase.oresSoldValueTotal = reader.ReadDouble();
        homebase.alloysSoldValueTotal = reader.ReadDouble();
        homebase.itemsSoldValueTotal = reader.ReadDouble();
        homebase.cash = reader.ReadDouble();
        homebase.darkMatter = reader.ReadDouble();
        dailyGift.dailyGiftDay = reader.ReadInt32();
        dailyGift.dailyGiftsCollected = reader.ReadInt32();
        dailyGift.dailyGiftLastCollectedTime = DateTime.FromBinary(reader.ReadInt64());
        uiManager.DarkMatterUpdate();
    }

    // Reads the cloud's progress for GPG_CloudSaveSystem.CheckIfCloudSaveIsBehind to compare.
    public void CloudLoadInfo()
    {
        if (byteDataToLoad == null || byteDataToLoad.Length == 0)
        {
            return;
        }
        BinaryReader reader = new BinaryReader(new MemoryStream(byteDataToLoad));
        // By position, the second value, prestige.prestigePointsEarned, fills cloudCredits, and
        // the three sold totals follow; later values are not read.
        achievements.cloudGalaxiesSold = reader.ReadInt32();
        achievements.cloudCredits = reader.ReadDouble();
        achievements.cloudOresSoldValueTotal = reader.ReadDouble();
        achievements.cloudAlloysSoldValueTotal = reader.ReadDouble();
        achievements.cloudItemsSoldValueTotal = reader.ReadDouble();
    }

    public void CloudSaveOnStartPanelClose()
    {
        cloudSaveOnStartPanel.SetActive(false);
        cloudSaveOnStartPanelOpenBool = false;
    }
}
