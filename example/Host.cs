// Plays the Unity engine's part for the game's scripts: builds the objects that a scene would hold
// (the scenes themselves are not in this project), runs the frames and delivers clicks, keys and
// the axis, then tells what the screen shows.
using System;
using System.Collections.Generic;
using System.Globalization;
using UnityEngine;
using UnityEngine.UI;
using Object = UnityEngine.Object;

/// <summary>
/// Runs the game's scripts without the engine. The constructor boots the engine stub and creates
/// the Preferences and Music objects. run turns one text command into a click, a toggle change, a
/// key press or axis frames, then returns show's lines. open builds a named tree of objects under a
/// new root, held in screen, and adds that screen's script last. A script that loads a scene only
/// records the build index through Engine.onLoadScene, and run builds that scene after the command
/// ends. loadedScene keeps the last index until something resets it, so show reports it on every
/// call.
/// </summary>
public class Host
{
    public GameObject screen;
    public GameObject music;
    public int? loadedScene;
    private int? sceneToBuild;

    /// <summary>Starts with what the first scene keeps across loads; PlayerPrefs live in prefsPath.</summary>
    public Host(string prefsPath)
    {
        Engine.Boot(prefsPath);
        // Both fields take the index: run consumes sceneToBuild once, while loadedScene stays set
        // for show and for tests to read.
        Engine.onLoadScene = index => this.loadedScene = this.sceneToBuild = index;
        // A fixed frame time, so each RunFrame advances playing audio and any per-frame movement
        // by the same 0.02 seconds.
        Time.deltaTime = 0.02f;
        GameObject preferences = new GameObject("Preferences");
        // This mark makes Single-mode LoadScene skip the object when it destroys the scene's
        // objects.
        Object.DontDestroyOnLoad(preferences);
        preferences.AddComponent<preferencesManager>();
        this.music = new GameObject("Music");
        // The tag and the AudioSource are set before MusicClass is added, because AddComponent
        // runs Awake at once, so both already exist when that Awake runs.
        this.music.tag = "music";
        this.music.AddComponent<AudioSource>();
        this.music.AddComponent<MusicClass>();
    }

    /// <summary>Runs one command and returns what the screen shows after it.</summary>
    public List<string> run(string line)
    {
        // Empty entries are dropped, so repeated spaces are harmless. A blank line gives no words,
        // matches the empty case and ends in the unknown-command error.
        string[] words = line.Trim().Split(' ', StringSplitOptions.RemoveEmptyEntries);
        // Every command except move reads only this second word and ignores any words after it.
        string argument = words.Length > 1 ? words[1] : "";
        string error = null;
        switch (words.Length > 0 ? words[0] : "")
        {
            case "open":
                error = open(argument) ? null : "unknown screen: " + argument;
                break;
            case "click":
                // find returns null for a missing path, and ?. carries that null through
                // GetComponent, so a missing object and one without a Button give the same error.
                Button button = find(argument)?.GetComponent<Button>();
                if (button == null) error = "no button at " + argument;
                else button.onClick.Invoke();
                break;
            case "toggle":
                Toggle toggle = find(argument)?.GetComponent<Toggle>();
                // The new value always differs from the current one, so each toggle command fires
                // onValueChanged once with it.
                if (toggle == null) error = "no toggle at " + argument;
                else toggle.isOn = !toggle.isOn;
                break;
            case "key":
                if (!Enum.TryParse(argument, out KeyCode key)) error = "unknown key: " + argument;
                else
                {
                    // The key is down for exactly one frame and is then cleared, so GetKeyDown
                    // reports it once for each key command.
                    Input.keysDown.Add(key);
                    Engine.RunFrame();
                    Input.keysDown.Clear();
                }
                break;
            case "move":
                // move needs exactly two numbers. VALUE is parsed with the invariant culture, so
                // the decimal point is '.' on any locale. A zero or negative FRAMES value runs no
                // frames.
                if (words.Length != 3 || !float.TryParse(words[1], CultureInfo.InvariantCulture, out float value) || !int.TryParse(words[2], out int count)) error = "usage: move VALUE FRAMES";
                else
                {
                    // The axis holds for every frame of this command and is cleared afterwards, so
                    // GetAxis gives 0 between commands.
                    Input.axes["Horizontal"] = value;
                    for (int i = 0; i < count; i++) Engine.RunFrame();
                    Input.axes.Clear();
                }
                break;
            default:
                error = "unknown command: " + line;
                break;
        }
        // A load asked for during the command is built only now, after the script's handler has
        // returned. LoadScene has already destroyed the old screen, and buildScene either replaces
        // it or clears it.
        if (this.sceneToBuild is int index)
        {
            this.sceneToBuild = null;
            buildScene(index);
        }
        // An error replaces the screen listing entirely.
        return error != null ? new List<string> { error } : show();
    }

    /// <summary>Builds a screen's objects with the names and components its script looks up, adds the script and runs a frame.</summary>
    public bool open(string name)
    {
        // The current screen is kept so that an unknown name can restore it and a known one
        // destroys it only after the new tree is complete.
        GameObject shown = this.screen;
        this.screen = new GameObject(name);
        switch (name)
        {
            case "options":
                foreach (string toggle in new[] { "MusicToggle", "SoundsToggle", "NotificationToggle" }) child(this.screen, toggle).AddComponent<Toggle>();
                addTexts(this.screen, "TitleOptionsText", "MusicText", "SoundsText", "NotificationText");
                child(this.screen, "TutorialButton").AddComponent<Button>();
                child(this.screen, "BackButton").AddComponent<Button>();
                this.screen.AddComponent<Options>();
                break;
            case "tutorial":
                addTexts(this.screen, "TitleTutorialText");
                GameObject panel = child(child(child(this.screen, "Panel"), "Image"), "GameObject");
                addTexts(panel, "titleInstructionTutorial", "titleRecycleTutorialText");
                addTexts(child(panel, "GameObject"), "moveTutorialText");
                addTexts(child(panel, "GameObject (1)"), "fallTutorialText");
                addTexts(child(panel, "GameObject (2)"), "timeTutorialText");
                addTexts(child(panel, "GameObject (3)"), "catchTutorialText");
                child(this.screen, "BackButton").AddComponent<Button>();
                this.screen.AddComponent<Tutorial>();
                break;
            case "nightcity":
                addLevels(7).AddComponent<selectLevelNightCity>();
                break;
            case "themepark":
                addLevels(5).AddComponent<selectLevelThemePark>();
                break;
            case "kitchen":
                addLevels(5).AddComponent<selectLevelKitchen>();
                break;
            case "level":
                this.screen.AddComponent<PcPlayerController>();
                break;
            default:
                // Only the empty root was made, so removing it and restoring the old screen leaves
                // things as they were, and no frame runs.
                Object.Destroy(this.screen);
                this.screen = shown;
                return false;
        }
        // After a scene load the old screen is already destroyed, and the overloaded == treats it
        // as null, so it is not destroyed a second time.
        if (shown != null) Object.Destroy(shown);
        // The frame calls Start on the screen script just added, and on any other script not yet
        // started, then Update on every live component.
        Engine.RunFrame();
        return true;
    }

    // Builds the scene with this build index, as the engine does when a script loads it.
    private void buildScene(int index)
    {
        // Indexes 5 to 21 are the 17 level scenes. The level-list tests put level 1 of nightcity,
        // themepark and kitchen at 5, 12 and 17, which covers 7+5+5 levels. Any other index, such
        // as 0 or 1, leaves screen null, so show gives only the scene and music lines.
        if (index == 22) open("options");
        else if (index == 23) open("tutorial");
        else if (index >= 5 && index <= 21) open("level");
        else this.screen = null;
    }

    private GameObject addLevels(int count)
    {
        // The buttons sit under ListPanel/Image, so click commands must name them as
        // ListPanel/Image/LevelButtonN.
        GameObject list = child(child(this.screen, "ListPanel"), "Image");
        list.transform.parent.gameObject.AddComponent<ScrollRect>();
        list.AddComponent<Image>();
        for (int level = 1; level <= count; level++)
        {
            GameObject button = child(list, "LevelButton" + level);
            button.AddComponent<Button>();
            // Level 1 is always open, so its padlock is hidden in the scene.
            child(child(child(button, "Image"), "Image"), "GameObjectPadlock").SetActive(level > 1);
        }
        child(this.screen, "BackButton").AddComponent<Button>();
        addTexts(this.screen, "Text");
        // The root is returned so the caller adds the world's script after all children exist,
        // because its Awake runs inside AddComponent.
        return this.screen;
    }

    private static GameObject child(GameObject parent, string name)
    {
        // The new object joins the live list at once, so it takes part in the next RunFrame and is
        // destroyed by a scene load.
        GameObject gameObject = new GameObject(name);
        gameObject.transform.SetParent(parent.transform);
        return gameObject;
    }

    private static void addTexts(GameObject parent, params string[] names)
    {
        foreach (string name in names) child(parent, name).AddComponent<Text>();
    }

    /// <summary>The object at a path of names below the screen, or null.</summary>
    public Transform find(string path)
    {
        // Each name matches only a direct child, so a path must name every level, as in
        // ListPanel/Image/LevelButton3. The first missing step makes every later step null.
        Transform found = this.screen?.transform;
        foreach (string name in path.Split('/'))
        {
            found = found?.Find(name);
        }
        return found;
    }

    /// <summary>What the screen shows: its texts, toggles, padlocks shown, the player, the scene loaded last and the music.</summary>
    public List<string> show()
    {
        List<string> lines = new List<string>();
        // After a load of an index that builds no screen, screen is null and the listing holds no
        // object lines.
        if (this.screen != null) describe(this.screen.transform, lines);
        if (this.loadedScene is int index)
        {
            // Only 5 to 23 are built by buildScene; others, such as 0 from the options back button
            // or 1 from a level list, get the suffix.
            lines.Add("scene loaded last: " + index + (index >= 5 && index <= 23 ? "" : " (not in this project)"));
        }
        lines.Add("music: " + (this.music.GetComponent<AudioSource>().isPlaying ? "playing" : "stopped"));
        return lines;
    }

    private static void describe(Transform transform, List<string> lines)
    {
        // Visits depth-first in creation order, each object before its children, so lines follow
        // the order in which open built the tree.
        string name = transform.gameObject.name;
        if (transform.GetComponent<Text>() is Text text) lines.Add(name + ": " + text.text);
        if (transform.GetComponent<Toggle>() is Toggle toggle) lines.Add(name + ": " + (toggle.isOn ? "on" : "off"));
        if (transform.GetComponent<PcPlayerController>() != null)
        {
            // At most two decimals, with a '.' point on any locale: 1 prints as "1" and 1.5 as
            // "1.5".
            lines.Add("player x: " + transform.position.x.ToString("0.##", CultureInfo.InvariantCulture));
        }
        if (name == "GameObjectPadlock" && transform.gameObject.activeSelf)
        {
            // The padlock sits at LevelButtonN/Image/Image/GameObjectPadlock, so three parents up
            // is the button whose name is reported. Only the padlock's own activeSelf is checked.
            lines.Add(transform.parent.parent.parent.gameObject.name + ": locked");
        }
        for (int i = 0; i < transform.childCount; i++) describe(transform.GetChild(i), lines);
    }
}
