// Does Unity's part for the game in src/: builds the scene the editor would hold, sends Awake and
// Start, then reads standard input to its end, a line at a time, as the player's button presses:
//   <Component> <Method> [argument]   calls that public method, as a button's click would
//                                     (e.g. BestMain LoadLevel 2, BestAudioScript PlaySound laser)
//   slider <value>                    sets the slider, as a drag would
//   frames <n>                        runs n frames
// After each line it runs one frame (n for frames), sending Update to every active object, and
// prints what the screen shows.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Reflection;
using UnityEngine;

public static class Program
{
    public static List<GameObject> scene = new List<GameObject>();
    public static Dictionary<string, Component> components = new Dictionary<string, Component>();

    public static void Main()
    {
        Build();
        Console.WriteLine(Show());
        string line;
        while ((line = Console.ReadLine()) != null)
        {
            Console.WriteLine(Step(line));
        }
    }

    public static void Build()
    {
        scene.Clear();
        components.Clear();
        Add<AdMob>("AdMob");
        Add<BestGameSettings>("BestGameSettings");
        Add<ShopController>("ShopController");

        BestAudioScript audio = Add<BestAudioScript>("BestAudioScript");
        audio.oneShotSoundsSource = audio.gameObject.AddComponent<AudioSource>();
        audio.loopSoundSource = audio.gameObject.AddComponent<AudioSource>();
        audio.sources = new[] { audio.oneShotSoundsSource, audio.loopSoundSource };

        BestSelectLevel select = Add<BestSelectLevel>("BestSelectLevel");
        select.levelSelectContainer = new GameObject("LevelSelect");
        select.levels = Hidden("Preview");

        // BestMain sits on the game container, so it stops with the game while the level select shows.
        BestMain main = Add<BestMain>("Game");
        select.gameContainer = main.gameObject;
        main.levels = Hidden("Level");
        main.filter1 = new GameObject("Filter1").AddComponent<UI2DSprite>();
        main.filter2 = new GameObject("Filter2").AddComponent<UI2DSprite>();
        main.slider = new GameObject("Slider").AddComponent<UISlider>();

        Weapon weapon = Add<Weapon>("Weapon");
        weapon.laserSprite = new GameObject("Laser").AddComponent<UI2DSprite>();
        weapon.blueSprite = new Sprite { name = "blue" };
        weapon.greenSprite = new Sprite { name = "green" };
        weapon.redSprite = new Sprite { name = "red" };
        weapon.laserSprite.sprite2D = weapon.blueSprite;

        foreach (GameObject gameObject in scene)
        {
            gameObject.SendMessage("Awake");
        }
        foreach (GameObject gameObject in scene)
        {
            gameObject.SendMessage("Start");
        }
    }

    static T Add<T>(string name) where T : Component, new()
    {
        GameObject gameObject = new GameObject(name);
        scene.Add(gameObject);
        T component = gameObject.AddComponent<T>();
        components[typeof(T).Name] = component;
        return component;
    }

    // Six, since LoadLevel1 to LoadLevel6 use indices 0 to 5.
    static GameObject[] Hidden(string name)
    {
        GameObject[] gameObjects = new GameObject[6];
        for (int i = 0; i < gameObjects.Length; i++)
        {
            gameObjects[i] = new GameObject(name + (i + 1));
            gameObjects[i].SetActive(false);
        }
        return gameObjects;
    }

    public static void Frame()
    {
        foreach (GameObject gameObject in scene)
        {
            if (gameObject && gameObject.activeSelf)
            {
                gameObject.SendMessage("Update");
            }
        }
    }

    // Runs one typed line and its frames, and returns what the screen shows, or that the line
    // cannot be read.
    public static string Step(string line)
    {
        string[] words = line.Split(' ', StringSplitOptions.RemoveEmptyEntries);
        int frames = 1;
        float value;
        Component component;
        MethodInfo method;
        if (words.Length == 2 && words[0] == "slider" && float.TryParse(words[1], NumberStyles.Float, CultureInfo.InvariantCulture, out value))
        {
            BestMain.Instance.slider.value = value;
        }
        else if (words.Length == 2 && words[0] == "frames" && int.TryParse(words[1], out frames))
        {
        }
        else if (words.Length >= 2 && components.TryGetValue(words[0], out component)
            && (method = component.GetType().GetMethods().FirstOrDefault(m => m.Name == words[1] && m.GetParameters().Length == words.Length - 2)) != null)
        {
            try
            {
                object[] arguments = method.GetParameters().Select(p => p.ParameterType == typeof(AudioClip)
                    ? new AudioClip { name = words[2] }
                    : Convert.ChangeType(words[2], p.ParameterType, CultureInfo.InvariantCulture)).ToArray();
                method.Invoke(component, BindingFlags.DoNotWrapExceptions, null, arguments, null);
            }
            catch (Exception e)
            {
                Console.WriteLine(e.GetType().Name + ": " + e.Message);
            }
        }
        else
        {
            return "cannot read: " + line;
        }
        for (int i = 0; i < frames; i++)
        {
            Frame();
        }
        return Show();
    }

    public static string Show()
    {
        BestSelectLevel select = BestSelectLevel.Instance;
        BestMain main = BestMain.Instance;
        UI2DSprite laser = ((Weapon)components["Weapon"]).laserSprite;
        return string.Format(CultureInfo.InvariantCulture,
            "{0} | preview {1} | level {2} | slider {3:0.00} target {4:0.00} | filter1 rgb {5:0.##},{6:0.##},{7:0.##} alpha {8:0.00} | filter2 alpha {9:0.00} | currency {10} | best {11} | laser {12} {13}",
            select.levelSelectContainer.activeSelf ? "level select" : "game", select.levelIndex,
            main.activeLevel && main.activeLevel.activeSelf ? main.activeLevel.name : "none",
            main.slider.value, main.normalValue, main.filter1.color.r, main.filter1.color.g, main.filter1.color.b,
            main.filter1.alpha, main.filter2.alpha, ShopController.Instance.currency, BestGameSettings.bestScore,
            laser.sprite2D ? laser.sprite2D.name : "none", laser.gameObject.activeSelf ? "shown" : "hidden");
    }
}
