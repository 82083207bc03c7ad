// The example host's scenes: plain objects with the components, names, tags, children and inspector
// values that the scripts look up; blank named sprites, no art. This file has the builders' helpers
// and the scenes around the levels; each kind of level has a file of its own.
using System.Collections.Generic;
using System.Reflection;
using UnityEngine;
using UnityEngine.UI;

public static partial class Scenes
{
    private static readonly Dictionary<string, Sprite> sprites = new Dictionary<string, Sprite>();

    public static void Register()
    {
        Engine.RegisterScene("Intro", Intro);
        Engine.RegisterScene("Splash", () => { });
        Engine.RegisterScene("Home", Home);
        Engine.RegisterScene("Map", Map);
        Engine.RegisterScene("TransitionScene", Transition);
        RegisterCleaningGarden();
        RegisterGardenDecoration();
        RegisterGardeningFlowers();
        RegisterFlowerShop();
        RegisterMemoryGame();
        RegisterFruitSlice();
    }

    /// <summary>
    /// A blank sprite; one name is one asset, so the same name gives the same sprite.
    /// </summary>
    public static Sprite Art(string name)
    {
        if (!sprites.TryGetValue(name, out Sprite sprite))
        {
            sprites[name] = sprite = new Sprite(name);
        }
        return sprite;
    }

    /// <summary>
    /// A UI object (with a RectTransform) under the parent, active unless said.
    /// </summary>
    public static GameObject Obj(string name, GameObject parent = null, bool active = true, string tag = null)
    {
        GameObject go = new GameObject(name, typeof(RectTransform));
        if (parent != null)
        {
            go.transform.SetParent(parent.transform);
        }
        if (tag != null)
        {
            go.tag = tag;
        }
        go.SetActive(active);
        return go;
    }

    /// <summary>
    /// The object at a path a/b/c below the parent, making each part that is missing.
    /// </summary>
    public static GameObject At(GameObject parent, string path)
    {
        foreach (string part in path.Split('/'))
        {
            Transform t = parent.transform.Find(part);
            parent = t != null ? t.gameObject : Obj(part, parent);
        }
        return parent;
    }

    public static T Add<T>(GameObject go) where T : Component
    {
        return go.AddComponent<T>();
    }

    public static Image Img(GameObject go, string sprite)
    {
        Image image = go.AddComponent<Image>();
        image.sprite = sprite == null ? null : Art(sprite);
        return image;
    }

    public static Text Txt(GameObject go, string text = "")
    {
        Text t = go.AddComponent<Text>();
        t.text = text;
        return t;
    }

    /// <summary>
    /// A level scene's restart button: RestartButtonOnClick with the Animator it triggers.
    /// </summary>
    private static void RestartButton(GameObject parent)
    {
        GameObject restart = Obj("RestartButton", parent);
        Add<Animator>(restart);
        Add<RestartButtonOnClick>(restart);
    }

    /// <summary>
    /// A level scene's Canvas: Canvas, MenuManager and the pop-ups, each a Menu with its Animator.
    /// </summary>
    public static GameObject Canvas()
    {
        GameObject canvas = Obj("Canvas");
        Add<Canvas>(canvas);
        Add<MenuManager>(canvas);
        GameObject popUps = Obj("PopUps", canvas);
        foreach (string name in new[] { "PopUpLevelCompleteGardenDecoration", "PopUpTimeUp", "PopUpDialog", "PopUpDialogBackToMap", "PopUpMessage" })
        {
            GameObject popUp = Obj(name, popUps, false);
            Add<Animator>(popUp);
            Add<Menu>(popUp);
        }
        Txt(At(popUps, "PopUpMessage/Title"));
        Txt(At(popUps, "PopUpMessage/Message"));
        return canvas;
    }

    /// <summary>
    /// The objects that live for the whole run, with every level's data on GameManager.
    /// </summary>
    private static void Intro()
    {
        Add<GlobalVariables>(Obj("GlobalVariables"));
        GameManager gameManager = Add<GameManager>(Obj("GameManager"));
        gameManager.cleaningGardenLevels = CleaningGardenLevels();
        gameManager.gardenDecorationLevels = GardenDecorationLevels();
        gameManager.gardeningFlowersLevels = GardeningFlowersLevels();
        gameManager.gardeningFlowersTimes = GardeningFlowersTimes();
        gameManager.flowerShopLevels = FlowerShopLevels();
        gameManager.miniGamesLevelUnlock = MiniGamesLevelUnlock();

        GameObject soundObject = Obj("SoundManager");
        SoundManager soundManager = Add<SoundManager>(soundObject);
        foreach (FieldInfo field in typeof(SoundManager).GetFields())
        {
            if (field.FieldType == typeof(AudioSource))
            {
                AudioSource source = Add<AudioSource>(Obj(field.Name, soundObject));
                source.clip = new AudioClip(field.Name);
                field.SetValue(soundManager, source);
            }
        }
        Add<SDKManager>(Obj("SDKManager"));
        Add<IntroLoading>(Obj("Intro"));
    }

    private static void Home()
    {
        GameObject canvas = Canvas();
        GameObject body = At(canvas, "Home/AnimationHolder/Body");
        Add<Animator>(Obj("SettingsPanel", body));
        Add<SettingsButtonOnClick>(Obj("SettingsButton", body));
        foreach (string button in new[] { "PlayButton", "SoundButton", "MusicButton" })
        {
            Add<PlayButtonSound>(Obj(button, body));
        }
    }

    /// <summary>
    /// The map's levels in the order of the map: each kind's level 1 (its tutorial), then each
    /// kind's level 2; the mini-games unlock from the fifth on.
    /// </summary>
    private static readonly LevelType[] mapLevels =
    {
        LevelType.CleaningGarden, LevelType.GardenDecoration, LevelType.GardeningFlowers, LevelType.FlowerShop,
        LevelType.CleaningGarden, LevelType.GardenDecoration, LevelType.GardeningFlowers, LevelType.FlowerShop
    };

    private static MiniGameUnlockData[] MiniGamesLevelUnlock()
    {
        return new[]
        {
            new MiniGameUnlockData { pointsToScore = 5 },
            new MiniGameUnlockData { pointsToScore = 6 },
            new MiniGameUnlockData { pointsToScore = 7 },
            new MiniGameUnlockData { pointsToScore = 8 }
        };
    }

    private static void Map()
    {
        GameObject canvas = Canvas();
        GameObject mapObject = At(canvas, "MapMenu/AnimationHolder/Body/Scroll View/Viewport/Map");
        Map map = Add<Map>(mapObject);
        map.lockedSprite = Art("LevelLocked");
        map.nextToPlaySprite = Art("LevelNextToPlay");
        map.playedSprite = Art("LevelPlayed");
        GameObject levels = Obj("Levels", mapObject);
        GameObject miniPopUps = Obj("MiniPopUps", mapObject);
        for (int i = 0; i < mapLevels.Length; i++)
        {
            GameObject level = Obj("Level" + (i + 1), levels);
            LevelOnMapScript script = Add<LevelOnMapScript>(level);
            script.levelType = mapLevels[i];
            script.levelToLoad = i / 4 + 1;
            script.mapLevelNumber = i + 1;
            Txt(Obj("Number", level), (i + 1).ToString());
            Img(Obj("Status", level), null);
            Img(Obj("Finished", level, false), "LevelFinished");
            GameObject popUp = Obj("MiniPopUp" + (i + 1), miniPopUps, false);
            // StartMiniGame reads miniGamesLevelUnlock[index - 4]: mini-games unlock from level 5 on.
            if (i >= 4)
            {
                Add<StartMiniGame>(At(popUp, "Body/StartMiniGame"));
            }
        }
    }

    private static void Transition()
    {
        Add<TransitionScene>(Obj("TransitionScene"));
        Canvas();
    }
}
