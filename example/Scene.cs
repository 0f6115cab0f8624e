/*
 * Builds the game in code. Build empties the player loop and activates a fresh Play Games
 * platform. It then puts one component on its own GameObject for each MonoBehaviour class outside
 * any namespace in the game's assembly, except Ticker, and stores it under its class name. A
 * second pass gives each public field whose type is one of those classes the scene's object of
 * that class. Wire then creates the arrays, UI objects and sub-objects the scripts read, with
 * lengths from Resources, PlanetCount, TableSize or fixed counts.
 */
using System;
using System.Collections.Generic;
using System.Reflection;
using GooglePlayGames;
using UnityEngine;
using UnityEngine.Events;
using UnityEngine.UI;

/// <summary>
/// The scene, built in code: a GameObject for each script and game class, wired as the Inspector
/// would. Building it replaces the scene built before, signed out of Play Games with no saved games.
/// </summary>
public class Scene
{
    /// <summary>
    /// Indexes 0-29 are ores, 30-69 alloys and 70-79 items, as Wire names them.
    /// </summary>
    public const int Resources = 80;
    public const int PlanetCount = 3;
    public const int TableSize = 4;

    public Dictionary<string, MonoBehaviour> components = new Dictionary<string, MonoBehaviour>();

    /// <summary>
    /// Throws KeyNotFoundException for a class that Build did not add.
    /// </summary>
    public T Get<T>() where T : MonoBehaviour
    {
        return (T)components[typeof(T).Name];
    }

    public static Scene Build()
    {
        // Cleared first so behaviours and coroutines from a scene built before stop running.
        PlayerLoop.Clear();
        // A new platform starts signed out with no saved games, so each Build begins like a fresh
        // launch.
        PlayGamesPlatform.Activate();
        Scene scene = new Scene();
        foreach (Type type in typeof(DailyGift).Assembly.GetTypes())
        {
            if (type.IsSubclassOf(typeof(MonoBehaviour)) && type.Namespace == null && type != typeof(Ticker))
            {
                // AddComponent is generic, so it is bound to each found type by reflection.
                MethodInfo add = typeof(GameObject).GetMethod("AddComponent").MakeGenericMethod(type);
                scene.components[type.Name] = (MonoBehaviour)add.Invoke(new GameObject(type.Name), null);
            }
        }
        // Each field that names a game class gets the scene's one object of that class.
        foreach (MonoBehaviour component in scene.components.Values)
        {
            // GetFields() returns public instance and static fields, so the static
            // Converter.Instance is also set here, while private references stay unset.
            foreach (FieldInfo field in component.GetType().GetFields())
            {
                if (scene.components.ContainsKey(field.FieldType.Name))
                {
                    field.SetValue(component, scene.components[field.FieldType.Name]);
                }
            }
        }
        scene.Wire();
        return scene;
    }

    private void Wire()
    {
        Homebase homebase = Get<Homebase>();
        UIManager uiManager = Get<UIManager>();
        homebase.resourceName = new string[Resources];
        uiManager.resourceSpriteArray = new Sprite[Resources];
        Spaceships spaceships = Get<Spaceships>();
        spaceships.sliderBackgroundColor = new Color[Resources];
        for (int i = 0; i < Resources; i++)
        {
            // i = 0 gives Ore 1, i = 30 Alloy 1, i = 79 Item 10.
            homebase.resourceName[i] = i < 30 ? "Ore " + (i + 1) : i < 70 ? "Alloy " + (i - 29) : "Item " + (i - 69);
            uiManager.resourceSpriteArray[i] = new Sprite { name = homebase.resourceName[i] };
            // Red rises and blue falls across resources: i = 0 gives (0, 0.5, 1), i = 79 gives (1,
            // 0.5, 0).
            spaceships.sliderBackgroundColor[i] = new Color(i / (Resources - 1f), 0.5f, 1f - i / (Resources - 1f));
        }
        // Every public double[] on Homebase gets zeros, Resources long, so a new field of that
        // type is sized without changes here.
        foreach (FieldInfo field in typeof(Homebase).GetFields())
        {
            if (field.FieldType == typeof(double[]))
            {
                field.SetValue(homebase, new double[Resources]);
            }
        }
        homebase.resourceAutoSellBool = new bool[Resources];

        uiManager.darkMatterText = Add<Text>("Dark Matter Text");
        uiManager.dailyGiftButtonObject = Hidden("Daily Gift Button");
        uiManager.dailyGiftCover = new GameObject[7];
        for (int i = 0; i < 7; i++)
        {
            uiManager.dailyGiftCover[i] = Hidden("Daily Gift Cover " + (i + 1));
        }
        uiManager.dailyGiftClaimButton = Add<Button>("Daily Gift Claim Button");

        Get<Tasks>().taskComplete = new bool[6];
        Get<Boosts>().freeBoostsRemaining = new int[3];
        Get<Managers>().freeManagers = new int[1];
        Sounds sounds = Get<Sounds>();
        sounds.audioSource = Add<AudioSource>("Audio Source");
        // Sound0 and Sound1 index 0 and 1, so at least two clips are needed.
        sounds.soundClip = new AudioClip[] { new AudioClip { name = "Sound 0" }, new AudioClip { name = "Sound 1" } };

        GPG_CloudSaveSystem cloud = Get<GPG_CloudSaveSystem>();
        cloud.debugText = Add<Text>("Debug Text");
        cloud.debugPanel = Hidden("Debug Panel");
        Get<SaveLoad>().cloudSaveOnStartPanel = Hidden("Cloud Save On Start Panel");

        Get<Glow>().img = Add<Image>("Glow Image");
        Get<TapAndHold>().onLongClick = new UnityEvent();

        ResourceDetail detail = Get<ResourceDetail>();
        detail.resourceDetailPanel = Hidden("Resource Detail Panel");
        detail.statText = new Text[9];
        for (int i = 0; i < 9; i++)
        {
            detail.statText[i] = Add<Text>("Stat Text " + i);
        }
        detail.gatheredTitleText = Add<Text>("Gathered Title Text");
        detail.resourceName = Add<Text>("Resource Name Text");
        detail.resourceImage = Add<Image>("Resource Image");
        detail.productionTile = new GameObject("Production Tile");

        Planets planets = Get<Planets>();
        planets.planetUnlocked = new bool[PlanetCount];
        planets.planetSpeedPastMax = new bool[PlanetCount];
        planets.tripPercentComplete = new float[PlanetCount];
        // 3 rows by 4 columns.
        planets.planetResource = new int[PlanetCount, TableSize];
        planets.planetResourcePriority1 = new int[PlanetCount];
        spaceships.shipSlider = new Slider[PlanetCount];
        spaceships.shipSliderValue = new float[PlanetCount];
        spaceships.shipTransform = new RectTransform[PlanetCount];
        spaceships.shipObject = new GameObject[PlanetCount];
        spaceships.sliderBackgroundObject = new GameObject[PlanetCount];
        for (int i = 0; i < PlanetCount; i++)
        {
            spaceships.shipSlider[i] = Add<Slider>("Ship Slider " + (i + 1));
            spaceships.shipTransform[i] = Add<RectTransform>("Ship " + (i + 1));
            // Ship object and transform share one GameObject, so 'set Spaceships.shipObject[0]
            // false' hides Ship 1.
            spaceships.shipObject[i] = spaceships.shipTransform[i].gameObject;
            spaceships.sliderBackgroundObject[i] = Add<Image>("Beam " + (i + 1)).gameObject;
            spaceships.sliderBackgroundObject[i].SetActive(false);
        }

        Tooltips tooltips = Get<Tooltips>();
        tooltips.toolTip = Hidden("Tooltip");
        tooltips.toolTipText = Add<Text>("Tooltip Text");
        tooltips.tooltipLocation = Add<RectTransform>("Tooltip Location");
        // DeclaredOnly keeps inherited fields out; each int[] field gets 4 zeros and every other
        // field a 4 by 4 int[,].
        foreach (MonoBehaviour table in new MonoBehaviour[] { Get<Smelting>(), Get<Crafting>(), Get<Projects>(), Get<Rovers>(), Get<Colonize>() })
        {
            foreach (FieldInfo field in table.GetType().GetFields(BindingFlags.Public | BindingFlags.Instance | BindingFlags.DeclaredOnly))
            {
                field.SetValue(table, field.FieldType == typeof(int[]) ? new int[TableSize] : (object)new int[TableSize, TableSize]);
            }
        }
        Get<Market>().marketResourceInt = new int[TableSize, 2];
    }

    /// <summary>
    /// Each call makes a new named GameObject, so no two wired parts share one.
    /// </summary>
    private static T Add<T>(string name) where T : Component, new()
    {
        return new GameObject(name).AddComponent<T>();
    }

    private static GameObject Hidden(string name)
    {
        GameObject gameObject = new GameObject(name);
        gameObject.SetActive(false);
        return gameObject;
    }
}
