/*
 * Drives the game's scripts inside a built scene and checks what they leave in UI objects and game
 * fields: daily gifts, cloud saves and the cloud-behind check, the glow pulse, the resource detail
 * panel, ship sliders, long presses, tooltips and number shortening. PlayerLoop.Run advances
 * simulated time, so each check of timed behaviour comes after the run that covers it. Input
 * reaches the scripts through their public handlers or through Input.mousePosition.
 */
using System;
using System.IO;
using UnityEngine;
using UnityEngine.EventSystems;
using Xunit;

// The engine stand-in keeps one scene a process, as Unity does: the tests run one at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

// One test a job, each through the scene that the start builds.
public class JobTests
{
    /// <summary>
    /// xUnit makes a new instance of the test class for every test, so this initializer gives each
    /// test a freshly built scene.
    /// </summary>
    private readonly Scene scene = Scene.Build();

    [Fact]
    public void DailyGiftShowsAfterTaskFiveAndGivesEachDaysReward()
    {
        DailyGift gift = scene.Get<DailyGift>();
        UIManager ui = scene.Get<UIManager>();
        // While taskComplete[5] is still false, six seconds of the loop must not show the gift
        // button.
        PlayerLoop.Run(6f);
        Assert.False(ui.dailyGiftButtonObject.activeSelf);
        scene.Get<Tasks>().taskComplete[5] = true;
        PlayerLoop.Run(5f);
        // Claims a full week: each claim disables the claim button and shows that day's cover, and
        // DailyGiftTimeForward with a further run then brings the button back for the next day.
        for (int day = 1; day <= 7; day++)
        {
            Assert.True(ui.dailyGiftButtonObject.activeSelf);
            Assert.True(ui.dailyGiftClaimButton.interactable);
            gift.DailyGiftClaim();
            Assert.False(ui.dailyGiftClaimButton.interactable);
            Assert.True(ui.dailyGiftCover[day - 1].activeSelf);
            // The day counter advances and wraps after seven: day 3 leaves 4, day 7 leaves 1.
            Assert.Equal(day % 7 + 1, gift.dailyGiftDay);
            PlayerLoop.Run(5f);
            Assert.False(ui.dailyGiftButtonObject.activeSelf);
            gift.DailyGiftTimeForward();
            PlayerLoop.Run(5f);
        }
        // Totals after the week: the dark matter shows unshortened as "110", and no beacon tokens
        // came in while ads were not disabled.
        Assert.Equal(110, scene.Get<Homebase>().darkMatter);
        Assert.Equal("110", ui.darkMatterText.text);
        Assert.Equal(new[] { 1, 0, 1 }, scene.Get<Boosts>().freeBoostsRemaining);
        Assert.Equal(1, scene.Get<Managers>().freeManagers[0]);
        Assert.All(ui.dailyGiftCover, cover => Assert.False(cover.activeSelf));
        Assert.Equal(0, scene.Get<Beacon>().tokens);

        // This claim comes with dailyGiftDay back at 1, and with ads disabled it adds 25 beacon
        // tokens.
        scene.Get<Homebase>().disableAdsUnlockedBool = true;
        gift.DailyGiftClaim();
        Assert.Equal(25, scene.Get<Beacon>().tokens);
    }

    [Fact]
    public void CloudSaveWritesOnlyWhenBehindAndLoadsBack()
    {
        GPG_CloudSaveSystem cloud = scene.Get<GPG_CloudSaveSystem>();
        SaveLoad saveLoad = scene.Get<SaveLoad>();
        Homebase homebase = scene.Get<Homebase>();
        // No user has signed in yet, so the save only reports that in the debug panel.
        cloud.SaveToCloud();
        Assert.True(cloud.debugPanel.activeSelf);
        Assert.Equal("Save, not authenticated", cloud.debugText.text);
        // Console output is swapped for a StringWriter so the line showUI prints can be compared
        // exactly, then restored before the assert.
        TextWriter output = Console.Out;
        StringWriter log = new StringWriter();
        Console.SetOut(log);
        cloud.showUI();
        PlayerLoop.Run(0.1f);
        Console.SetOut(output);
        Assert.Equal("Saved games: 's saves" + Environment.NewLine, log.ToString());

        Social.localUser.Authenticate(signedIn => Assert.True(signedIn));
        homebase.cash = 100;
        homebase.oresSoldValueTotal = 50;
        scene.Get<Prestige>().galaxiesSold = 2;
        PlayerLoop.Run(21f);
        // The load below still gives back cash 100 and sales 50, which shows that this
        // SaveToCloud, made with sales dropped to 0, left the cloud copy as it was.
        homebase.cash = 300;
        homebase.oresSoldValueTotal = 0;
        cloud.SaveToCloud();
        PlayerLoop.Run(0.1f);
        // The start-up cloud panel is opened first so the assert can show that a load closes it.
        saveLoad.cloudSaveOnStartPanelOpenBool = true;
        saveLoad.cloudSaveOnStartPanel.SetActive(true);
        cloud.LoadFromCloud();
        PlayerLoop.Run(0.1f);
        Assert.Equal(100, homebase.cash);
        Assert.Equal(50, homebase.oresSoldValueTotal);
        Assert.False(saveLoad.cloudSaveOnStartPanel.activeSelf);
        Assert.StartsWith("Cloud save successfully loaded", cloud.debugText.text);

        // Unlike the save above, the manual save reaches the cloud: cash 400 comes back after
        // being zeroed.
        homebase.cash = 400;
        cloud.SaveToCloudManual();
        PlayerLoop.Run(0.1f);
        homebase.cash = 0;
        cloud.LoadFromCloud();
        PlayerLoop.Run(0.1f);
        Assert.Equal(400, homebase.cash);
    }

    [Fact]
    public void CloudSaveIsBehindOnFewerGalaxiesCreditsOrSales()
    {
        GPG_CloudSaveSystem cloud = scene.Get<GPG_CloudSaveSystem>();
        Achievements cloudProgress = scene.Get<Achievements>();
        Prestige prestige = scene.Get<Prestige>();
        prestige.galaxiesSold = 3;
        prestige.prestigePointsEarned = 10;
        scene.Get<Homebase>().itemsSoldValueTotal = 5;
        (int galaxies, double credits, double items, bool behind)[] cases =
        {
            (2, 10, 5, true), (3, 9, 5, true), (3, 10, 4, true), (3, 10, 5, false), (4, 11, 0, false), (4, 10, 4, false)
        };
        // Each row is cloud galaxies, credits, item sales and the expected verdict against the
        // local 3, 10 and 5. The rows fit an order that compares galaxies first, then credits,
        // then sales: (3, 10, 4) is behind by sales alone, while (4, 10, 4) is not because it has
        // more galaxies.
        foreach ((int galaxies, double credits, double items, bool behind) in cases)
        {
            cloudProgress.cloudGalaxiesSold = galaxies;
            cloudProgress.cloudCredits = credits;
            cloudProgress.cloudItemsSoldValueTotal = items;
            cloud.CheckIfCloudSaveIsBehind();
            Assert.Equal(behind, cloud.cloudProgressBehindCurrentBool);
        }
    }

    [Fact]
    public void GlowPulsesBetweenItsAlphas()
    {
        Glow glow = scene.Get<Glow>();
        glow.minAlpha = 0.2f;
        glow.maxAlpha = 0.9f;
        glow.fadeSpeed = 1f;
        glow.startDelay = 0.5f;
        glow.maxAlphaDelay = 0.5f;
        glow.minAlphaDelay = 1f;
        float[] expected = { 0.2f, 0.9f, 0.2f, 0.9f };
        float[] times = { 0.25f, 0.5f, 1.5f, 2f };
        // The stub's CrossFadeAlpha sets the alpha at once, so each check sees exactly minAlpha or
        // maxAlpha rather than a value part-way through a fade.
        for (int i = 0; i < times.Length; i++)
        {
            PlayerLoop.Run(times[i]);
            Assert.Equal(expected[i], glow.img.canvasRenderer.GetAlpha());
        }
    }

    [Fact]
    public void ResourceDetailShowsTheSelectedResource()
    {
        ResourceDetail detail = scene.Get<ResourceDetail>();
        IntSelect select = scene.Get<IntSelect>();
        Homebase homebase = scene.Get<Homebase>();
        // Resource 35 gets values that exercise the shortening: 1500 gathered shows as 1.50K,
        // 2,500,000 sold as $2.50M with a dollar sign, and the negative rate -12.5 stays as it is.
        homebase.resourceGatheredThisGalaxy[35] = 1500;
        homebase.resourceSoldValueTotal[35] = 2500000;
        homebase.resourceInMinusOutPerSec[35] = -12.5;
        select.numberSelect = 35;
        select.ResourceSelectIntFunction();
        detail.ResourceDetailButtonTap();
        Assert.True(detail.resourceDetailPanel.activeSelf);
        Assert.Equal("Alloy 6", detail.resourceName.text);
        Assert.Equal("Alloy 6", detail.resourceImage.sprite.name);
        Assert.Equal("Smelted", detail.gatheredTitleText.text);
        Assert.Equal("1.50K", detail.statText[0].text);
        Assert.Equal("$2.50M", detail.statText[5].text);
        Assert.Equal("-12.5", detail.statText[8].text);

        (int resource, string label, bool production)[] bands = { (5, "Collected", true), (75, "Crafted", false) };
        foreach ((int resource, string label, bool production) in bands)
        {
            select.numberSelect = resource;
            select.ResourceSelectIntFunction();
            // No tap follows the new selection here; the panel picks it up during a second of the
            // loop.
            PlayerLoop.Run(1f);
            Assert.Equal(homebase.resourceName[resource], detail.resourceName.text);
            Assert.Equal(label, detail.gatheredTitleText.text);
            Assert.Equal(production, detail.productionTile.activeSelf);
        }

        // The second tap closes the panel, yet the name text still follows the selection while the
        // panel is hidden.
        detail.ResourceDetailButtonTap();
        select.numberSelect = 0;
        select.ResourceSelectIntFunction();
        PlayerLoop.Run(1f);
        Assert.False(detail.resourceDetailPanel.activeSelf);
        Assert.Equal("Item 6", detail.resourceName.text);
    }

    [Fact]
    public void ShipsFollowTheirTripAndFastPlanetsShowABeam()
    {
        Planets planets = scene.Get<Planets>();
        Spaceships ships = scene.Get<Spaceships>();
        planets.planetUnlocked[0] = planets.planetUnlocked[1] = true;
        planets.bestPlanetUnlocked = 1;
        planets.planetSpeedPastMax[1] = true;
        planets.planetResource[1, 2] = 40;
        planets.planetResourcePriority1[1] = 2;
        planets.tripPercentComplete[0] = 0.25f;
        // Outbound, the slider is twice the trip fraction (0.25 gives 0.5); past halfway it is
        // twice what is left (0.875 gives 0.25) and the ship turns 180 degrees about y.
        PlayerLoop.Run(0.1f);
        Assert.Equal(0.5f, ships.shipSlider[0].value);
        Assert.Equal(new Vector3(0f, 0f, -90f), ships.shipTransform[0].localRotation.eulerAngles);
        planets.tripPercentComplete[0] = 0.875f;
        PlayerLoop.Run(0.1f);
        Assert.Equal(0.25f, ships.shipSlider[0].value);
        Assert.Equal(new Vector3(0f, 180f, -90f), ships.shipTransform[0].localRotation.eulerAngles);

        // Planet 1 is past its top speed, so its ship is hidden and its slider background is shown
        // instead, coloured by the resource in slot 2, which priority 1 picks: resource 40.
        Assert.True(ships.shipObject[0].activeSelf);
        Assert.False(ships.shipObject[1].activeSelf);
        Assert.True(ships.sliderBackgroundObject[1].activeSelf);
        Assert.Equal(ships.sliderBackgroundColor[40], ships.sliderBackgroundObject[1].GetComponent<UnityEngine.UI.Image>().color);
    }

    [Fact]
    public void LongPressTogglesAutoSellOnceAHold()
    {
        TapAndHold button = scene.Get<TapAndHold>();
        bool[] autoSell = scene.Get<Homebase>().resourceAutoSellBool;
        button.number = 7;
        button.OnPointerDown(new PointerEventData());
        PlayerLoop.Run(0.5f);
        button.OnPointerUp(new PointerEventData());
        PlayerLoop.Run(1f);
        Assert.False(autoSell[7]);
        // The listener is added only after the short press, so the count covers the second hold
        // alone: a 3 s hold toggles auto-sell once and fires one long click.
        int longClicks = 0;
        button.onLongClick.AddListener(() => longClicks++);
        button.OnPointerDown(new PointerEventData());
        PlayerLoop.Run(3f);
        Assert.True(autoSell[7]);
        Assert.Equal(1, longClicks);
    }

    [Fact]
    public void TooltipsShowTheirTextAtThePointerAndHide()
    {
        Tooltips tooltips = scene.Get<Tooltips>();
        IntSelect select = scene.Get<IntSelect>();
        // Runs a tooltip tap, checks that the tooltip became visible and returns its text.
        Func<Action, string> show = tap =>
        {
            tap();
            Assert.True(tooltips.toolTip.activeSelf);
            return tooltips.toolTipText.text;
        };
        select.numberSelect = 1;
        select.numberSelect2 = 2;
        select.TooltipSelectFunction();
        scene.Get<Market>().marketResourceInt[1, 0] = 12;
        Input.mousePosition = new Vector3(100f, 200f, 0f);
        Assert.Equal("Ore 13", show(tooltips.MarketTooltip));
        // A pointer at (100, 200) puts the tooltip at (40, 200): moved 60 to the left at the same
        // height.
        Assert.Equal(new Vector3(40f, 200f, 0f), tooltips.tooltipLocation.position);
        Assert.Equal("Planet Boost", show(tooltips.DailyGiftTooltip));

        scene.Get<Smelting>().recipeNumber[2] = 3;
        scene.Get<Smelting>().ingredient[3, 1] = 31;
        scene.Get<Crafting>().ingredient[0, 1] = 71;
        // The same tap reads the smelting ingredient while the smelt panel is open and the
        // crafting one otherwise; the values are set so the two give different names.
        scene.Get<UIManager>().smeltSpecificPanelOpenBool = true;
        Assert.Equal("Alloy 2", show(tooltips.SmeltPanelResourceTooltip));
        scene.Get<UIManager>().smeltSpecificPanelOpenBool = false;
        Assert.Equal("Item 2", show(tooltips.SmeltPanelResourceTooltip));

        // Rover bonus codes and the tooltip each one gives; codes 16 and 17 give the same text.
        int[] codes = { 2, 3, 8, 11, 12, 13, 16, 17 };
        string[] texts = { "Dark Matter", "Planet Boost", "Cash Windfall", "Time Warp", "Public School Manager", "Private School Manager", "Production Boost", "Production Boost" };
        for (int i = 0; i < codes.Length; i++)
        {
            scene.Get<Rovers>().roverBonusInt[0, 1] = codes[i];
            Assert.Equal(texts[i], show(tooltips.RoverPanelResourceTooltip));
        }

        // Shown after a 2 s run, the ad tooltip is still up 2 s later and gone after a further 1.1
        // s; CloseToolTip hides one at once.
        PlayerLoop.Run(2f);
        show(tooltips.AdMiningBoostToolTip);
        PlayerLoop.Run(2f);
        Assert.True(tooltips.toolTip.activeSelf);
        PlayerLoop.Run(1.1f);
        Assert.False(tooltips.toolTip.activeSelf);
        show(tooltips.ColonizeToolTip);
        tooltips.CloseToolTip();
        Assert.False(tooltips.toolTip.activeSelf);
    }

    [Fact]
    public void ConverterShortensLargeNumbers()
    {
        // The converter is reached through its static Instance, not through the scene.
        Converter converter = Converter.Instance;
        Assert.Equal("999", converter.GetNumberIntoString(999, false, false));
        Assert.Equal("12.5", converter.GetNumberIntoString(12.5, false, false));
        // Up to 999 a number stays plain; from 1000 it is divided down to two decimals with K, M,
        // B or T, keeping its sign, and beyond trillions it stays in T, so 5e15 gives 5000.00T.
        Assert.Equal("1.50K", converter.GetNumberIntoString(1500, false, false));
        Assert.Equal("-2.35M", converter.GetNumberIntoString(-2350000, false, false));
        Assert.Equal("3.00B", converter.GetNumberIntoString(3e9, false, false));
        Assert.Equal("4.00T", converter.GetNumberIntoString(4e12, false, false));
        Assert.Equal("5000.00T", converter.GetNumberIntoString(5e15, false, false));
    }
}
