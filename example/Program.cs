// The example host: it does the Unity engine's part on the plain stand-in in stubs/UnityEngine. It
// builds the MainMenu and GAME scenes from the game's own classes, runs frames from typed lines
// and prints what a player would see (README.md lists the lines it takes).
using System;
using System.Globalization;
using System.Linq;
using System.Reflection;
using UnityEngine;
using UnityEngine.Audio;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using AudioSettings = Assets.Scripts.AudioSettings;
using Object = UnityEngine.Object;

public static class Program
{
    /// <summary>
    /// Static, so mixer values outlive each rebuild of MainMenu; MainMenuScene hands them to
    /// AudioSettings and Print reads them back.
    /// </summary>
    public static readonly AudioMixer MusicMixer = new AudioMixer(), SFXMixer = new AudioMixer();
    /// <summary>
    /// Built on the first Load, before any scene exists, so the swimmer is in no scene's object
    /// list: Frame never runs it and Print never lists it.
    /// </summary>
    static GameObject swimmerPrefab;

    public static void Main()
    {
        // Gives Print's number formats and float.Parse a dot for decimals whatever the machine's
        // locale.
        CultureInfo.CurrentCulture = CultureInfo.InvariantCulture;
        Load();
        Print();
        for (string line; !Application.quitRequested && (line = Console.ReadLine()) != null;)
        {
            Do(line);
            Print();
        }
    }

    // Registers the scenes once, then loads MainMenu as the game's start does.
    public static void Load()
    {
        // The check keeps a repeated Load from registering the scenes again, so MainMenu keeps
        // index 0 and GAME index 1.
        if (swimmerPrefab == null)
        {
            swimmerPrefab = Swimmer();
            Engine.AddScene("MainMenu", MainMenuScene);
            Engine.AddScene("GAME", GameScene);
        }
        // LoadScene only marks the scene pending; this Frame builds it and runs Awake and Start
        // before anything is printed.
        SceneManager.LoadScene("MainMenu");
        Engine.Frame();
    }

    public static void Do(string line)
    {
        // Extra spaces are harmless. A slider line looks its object up among all objects, hidden
        // ones included, and sets the value, which clamps and fires listeners only on change; no
        // frame runs.
        string[] words = line.Split(' ', StringSplitOptions.RemoveEmptyEntries);
        // The click sound plays first, if a MenuAudio is live; the method is then looked for on
        // the first live behaviour declaring it, and DeclaredOnly keeps inherited ones such as
        // ToString out.
        if (words.Length == 2 && words[0] == "click")
        {
            Object.FindObjectOfType<MenuAudio>()?.PlayClickSFX();
            MonoBehaviour button = Engine.Live<MonoBehaviour>().FirstOrDefault(
                b => b.GetType().GetMethod(words[1], BindingFlags.Public | BindingFlags.Instance | BindingFlags.DeclaredOnly) != null);
            if (button == null) Console.WriteLine($"no button {words[1]} here");
            else button.GetType().GetMethod(words[1]).Invoke(button, null);
            Engine.Frame();
        }
        else if (words.Length == 3 && words[0] == "slider")
            Engine.objects.First(g => g.name == words[1]).GetComponent<Slider>().value = float.Parse(words[2], CultureInfo.InvariantCulture);
        else if (words.Length > 0 && int.TryParse(words[0], out int frames))
        {
            // After the count, a word with one = holds an axis and any other word presses a
            // button; Mouse_X=1 sets the axis "Mouse X" to 1.
            foreach (string word in words.Skip(1))
            {
                string[] axis = word.Split('=');
                if (axis.Length == 2) Input.axes[axis[0].Replace('_', ' ')] = float.Parse(axis[1], CultureInfo.InvariantCulture);
                else Input.pressed.Add(word);
            }
            // Axes stay held for all N frames, but each Frame clears the pressed set, so "60
            // Horizontal=1 Jump" gives one Jump press; with N of 0 or less the press waits for the
            // next line's frame.
            for (int i = 0; i < frames; i++) Engine.Frame();
            Input.axes.Clear();
        }
        else Console.WriteLine("type: click NAME | slider Music|SFX VALUE | N [AXIS=VALUE]... [BUTTON]...");
    }

    public static void Print()
    {
        Console.WriteLine($"{SceneManager.GetActiveScene().name}: timeScale {Time.timeScale}, cursor {UnityEngine.Cursor.lockState}, listener paused {AudioListener.pause}");
        // Clips pile up from all sources; clearing after printing limits each report to those
        // since the last.
        if (AudioSource.played.Count > 0) Console.WriteLine("  played " + string.Join(", ", AudioSource.played));
        AudioSource.played.Clear();
        // Only objects active in their hierarchy are listed, so hidden panels drop out.
        foreach (GameObject g in Engine.Live())
        {
            string shown = "  " + g.name;
            if (g.name is "Helicopter" or "Spotlight" or "Swimmer") shown += $" at {g.transform.position} angles {g.transform.localEulerAngles}";
            if (g.GetComponent<Text>() is Text text) shown += $" \"{text.text}\"";
            if (g.GetComponent<Slider>() is Slider slider) shown += $" {slider.value:0.####}";
            if (g.GetComponent<LineRenderer>() is LineRenderer rope) shown += rope.enabled ? ", rope down" : ", rope up";
            // Flags stay null until the first SetBool, which the { } pattern skips; only true
            // flags are listed.
            if (g.GetComponent<Animator>()?.flags is { } flags) shown += string.Concat(flags.Where(f => f.Value).Select(f => " " + f.Key));
            if (g.GetComponent<AudioSource>() is AudioSource source && source.ignoreListenerPause) shown += " ignores listener pause";
            if (g.GetComponent<AudioSettings>() != null) shown += $" mixers: MusicVol {Decibels(MusicMixer, "MusicVol")}, SFXVol {Decibels(SFXMixer, "SFXVol")}";
            Console.WriteLine(shown);
        }
    }

    static string Decibels(AudioMixer mixer, string name) => mixer.GetFloat(name, out float value) ? $"{value:0.##} dB" : "unset";

    // Sets serialized fields, as the editor's scene does.
    static void Set(object target, params (string field, object value)[] fields)
    {
        foreach ((string field, object value) in fields)
            target.GetType().GetField(field, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic).SetValue(target, value);
    }

    /// <summary>
    /// activeSelf is written directly, not through SetActive, so behaviours on an object made
    /// inactive get no Awake until it is activated.
    /// </summary>
    static GameObject Make(string name, GameObject parent = null, bool active = true) =>
        new GameObject(name, parent) { activeSelf = active };

    static Text Label(string name, GameObject parent) => Make(name, parent).AddComponent<Text>();

    /// <summary>
    /// Limits are set before value so the clamp uses them; the bar starts full, and no listener is
    /// attached yet to hear it.
    /// </summary>
    static Slider Bar(string name, GameObject parent, float min, float max)
    {
        Slider slider = Make(name, parent).AddComponent<Slider>();
        slider.minValue = min;
        slider.maxValue = max;
        slider.value = max;
        return slider;
    }

    static GameObject Swimmer()
    {
        // Instantiate points a copy's ihmisosa at the copy's own body, while the clip and the
        // materials array stay shared among copies.
        GameObject swimmer = Make("Swimmer"), body = Make("Swimmer body", swimmer);
        body.AddComponent<Animator>();
        body.AddComponent<SkinnedMeshRenderer>();
        ClimbRope climb = swimmer.AddComponent<ClimbRope>();
        climb.wuhuu = new AudioClip { name = "cheer" };
        climb.materials = new[] { new Material(), new Material() };
        climb.ihmisosa = body;
        swimmer.AddComponent<AudioSource>();
        swimmer.AddComponent<CapsuleCollider>();
        return swimmer;
    }

    static void MainMenuScene()
    {
        GameObject title = Make("Title"), settings = Make("Settings", active: false), howToPlay = Make("HowToPlay", active: false);
        GameObject menu = Make("Menu");
        Set(menu.AddComponent<MainMenu>(), ("titleScreen", title), ("Settings", settings), ("HowToPlay", howToPlay));
        menu.AddComponent<ButtonManager>();
        MenuAudio audio = menu.AddComponent<MenuAudio>();
        audio.audioSource = menu.AddComponent<AudioSource>();
        audio.audioClip = new AudioClip { name = "click" };
        AudioSettings volume = Make("Volume").AddComponent<AudioSettings>();
        Slider music = Bar("Music", settings, 0.0001f, 1), sfx = Bar("SFX", settings, 0.0001f, 1);
        // Added after Bar filled each bar, so building the scene calls neither handler.
        music.onValueChanged += volume.MusicVolume;
        sfx.onValueChanged += volume.SFXVolume;
        Set(volume, ("MusicMixer", MusicMixer), ("SFXMixer", SFXMixer), ("MusicVolTxt", Label("Music %", settings)),
            ("SFXVolTxt", Label("SFX %", settings)), ("MusicVolSlider", music), ("SFXVolSlider", sfx));
    }

    static void GameScene()
    {
        GameObject helicopter = Make("Helicopter");
        helicopter.tag = "Player";
        helicopter.transform.position = new Vector3(0, 10, 0);
        helicopter.AddComponent<HelicopterMovement>().rb = helicopter.AddComponent<Rigidbody>();
        helicopter.AddComponent<LineRenderer>();
        helicopter.AddComponent<ThrowRope>();

        GameObject spotlight = Make("Spotlight");
        SpotlightMovement aim = spotlight.AddComponent<SpotlightMovement>();
        aim.minRotation_x = 0;
        aim.maxRotation_x = 60;
        Set(aim, ("Spotlight", spotlight), ("Kopteri", helicopter));

        SpawnPassangers spawner = Make("Spawner").AddComponent<SpawnPassangers>();
        spawner.passangerPrefab = swimmerPrefab;

        GameObject hud = Make("HUD"), pause = Make("PauseMenu", active: false), win = Make("WinPanel", active: false),
            gameOver = Make("GameOver", active: false);
        PassangersPickedUp counter = hud.AddComponent<PassangersPickedUp>();
        counter.passangersPickedUpText = Label("Rescued", hud);
        counter.sp = spawner;
        coordinates position = hud.AddComponent<coordinates>();
        position.Xpos = Label("X", hud);
        position.Ypos = Label("Y", hud);
        Set(hud.AddComponent<Fuel>(), ("Fuel_Indicator", Bar("Fuel", hud, 0, 60)), ("Game_Over", gameOver));
        hud.AddComponent<WinCondition>().winPanel = win;
        Set(hud.AddComponent<GameManager>(), ("PauseMenu", pause));
        hud.AddComponent<ButtonManager>();
        hud.AddComponent<Cursor>();

        GameObject music = Make("Music");
        Set(music.AddComponent<IgnoreAudioPause>(), ("Source", music.AddComponent<AudioSource>()));
    }
}
