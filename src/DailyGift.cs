/*
 * Runs a seven-day daily reward cycle. A coroutine polls every 5 seconds and shows the claim
 * button once the next available time has passed and task 5 is complete. Claiming pays the current
 * day's reward, covers that day's slot and schedules the next gift 24 hours later. After day 7 the
 * day resets to 1 and the covers are lifted one by one.
 */
using System.Collections;
using System;
using UnityEngine;
using UnityEngine.UI;

public class DailyGift : MonoBehaviour
{

    public SaveLoad saveLoad;
    public Boosts boosts;
    public Planets planets;
    public Homebase homebase;
    public UIManager uiManager;
    public Sounds sounds;
    public Managers managers;
    public Prestige prestige;
    public Tasks tasks;
    public Beacon beacon;

    public int dailyGiftsCollected;
    public int dailyGiftDay;
    public bool dailyGiftReadyBool;
    public DateTime dailyGiftLastCollectedTime;
    public TimeSpan dailyGiftNextGiftTimespan;
    public DateTime dailyGiftNextGiftAvailableTime;
    public GameObject tokenRewardTextObject;

    /// <summary>
    /// A single WaitForSeconds instance is reused by every pass of the check loop.
    /// </summary>
    public WaitForSeconds timer = new WaitForSeconds(5f);

    private void Start()
    {
        // A day of 0 is treated as unset, so the cycle starts at day 1; the rewards and cover
        // indices expect days 1 to 7.
        if (dailyGiftDay == 0)
        {
            dailyGiftDay = 1;
        }
        dailyGiftNextGiftAvailableTime = dailyGiftLastCollectedTime.AddHours(24);
        StartCoroutine("DailyRewardCheckRoutine");
    }

    //Timer Routine
    public IEnumerator DailyRewardCheckRoutine()
    {
        while (true)
        {
            DailyRewardReadyCheck();
            yield return timer;
        }
    }

    //Check if the daily gift button should be activated
    public void DailyRewardReadyCheck()
    {
        if (dailyGiftsCollected == 0)
        {
            // Before the first claim, the next available time is kept 3 seconds in the past, so
            // the first gift is ready once task 5 is done.
            dailyGiftNextGiftAvailableTime = DateTime.Now.AddSeconds(-3);
        }

        // The ready flag stops the button from being activated again every 5 seconds; only
        // DailyGiftClaim clears it.
        if (DateTime.Now > dailyGiftNextGiftAvailableTime && dailyGiftReadyBool == false && tasks.taskComplete[5] == true)
        {
            dailyGiftReadyBool = true;
            uiManager.dailyGiftButtonObject.SetActive(true);
            uiManager.dailyGiftClaimButton.interactable = true;

        }
    }

    public void DailyGiftClaim()
    {
        // The reward uses the day before it advances, so claiming on day 3 pays day 3's reward.
        DailyGiftReward();

        if (dailyGiftDay < 7)
        {
            // Covers the slot of the day just claimed; for example, day 3 covers index 2 and the
            // day becomes 4.
            uiManager.dailyGiftCover[dailyGiftDay-1].SetActive(true);
            dailyGiftDay+=1;

        }
        else
        {
            dailyGiftDay = 1;

            StartCoroutine("StartNewWeek");
            
        }



        dailyGiftsCollected+=1;
        sounds.Sound0();
        dailyGiftLastCollectedTime = DateTime.Now;
        dailyGiftNextGiftAvailableTime = dailyGiftLastCollectedTime.AddHours(24);


        uiManager.dailyGiftButtonObject.SetActive(false);
        dailyGiftReadyBool = false;
        uiManager.dailyGiftClaimButton.interactable = false;

    }

    public void DailyGiftReward()
    {
        if (dailyGiftDay == 1)
        {
            homebase.darkMatter += 10;
            uiManager.DarkMatterUpdate();

        }
        else if (dailyGiftDay == 2)
        {
            boosts.freeBoostsRemaining[2] += 1;
        }

        else if (dailyGiftDay == 3)
        {
            homebase.darkMatter += 20;
            uiManager.DarkMatterUpdate();
        }
        else if (dailyGiftDay == 4)
        {
            managers.freeManagers[0] += 1;
            managers.managersHiredTotal +=1;
        }
        else if (dailyGiftDay == 5)
        {
            homebase.darkMatter += 30;
            uiManager.DarkMatterUpdate();
            
        }
        else if (dailyGiftDay == 6)
        {
            boosts.freeBoostsRemaining[0] += 1;
        }
        else
        {
            homebase.darkMatter += 50;
            uiManager.DarkMatterUpdate();
        }

        if (homebase.disableAdsUnlockedBool == true)
        {
            beacon.tokens += 25;
        }
    }

    public void DailyGiftFirstTime()
    {
        dailyGiftNextGiftAvailableTime = DateTime.Now;
    }

    //FOR TESTING TIME AHEAD 24 HOURS
    public void DailyGiftTimeForward()
    {
        // Moving the last claim back 24 hours makes the next available time equal the old claim
        // time, which has already passed, so the next check marks the gift ready.
        dailyGiftLastCollectedTime = dailyGiftLastCollectedTime.AddHours(-24);
        dailyGiftNextGiftAvailableTime = dailyGiftLastCollectedTime.AddHours(24);
    }

    public IEnumerator StartNewWeek()
    {
        // DailyGiftClaim never covers the day 7 slot, so it is covered here before indices 6 down
        // to 0 are cleared, 0.2 seconds apart.
        uiManager.dailyGiftCover[6].SetActive(true);
        yield return new WaitForSeconds(1f);

        for (int i = 6; i >= 0; i--)
        {
            uiManager.dailyGiftCover[i].SetActive(false);
            sounds.Sound1();
            yield return new WaitForSeconds(0.2f);
        }

    }
}
