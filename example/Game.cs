// Runs a level as Unity's player would and passes on the keys and the UI's buttons, one command a line.
using System;
using System.Globalization;
using UnityEngine;
using UnityEngine.UI;

public static class Game
{
    /// <summary>
    /// Screenshot folder handed to Level.Build on every Load; only Start sets it, so a Load before
    /// any Start passes null.
    /// </summary>
    static string shots;

    // A new start of the player: nothing kept from before but the settings saved in prefsFile.
    public static void Start(string level, string prefsFile = null, string shotsFolder = "Screenshots")
    {
        EngineHost.Reset();
        // Prefs are loaded before Load so the saved settings are in place when the level is built.
        PlayerPrefs.Load(prefsFile);
        // continued is static, so without this it would carry over from an earlier run in the same
        // process.
        PlayerMoving.continued = false;
        shots = shotsFolder;
        Load(level);
    }

    public static void Load(string level)
    {
        // The builder gets the level name and the current shots folder; the single frame after it
        // lets the new scene take a step before the next command.
        EngineHost.LoadLevel(level, () => Level.Build(level, shots));
        Frame();
    }

    public static void Wait(float seconds)
    {
        // Frames are seconds divided by the frame length, rounded half to even: a ratio of 2.5
        // gives 2 frames, and 0 or negative seconds give none.
        for (var i = 0; i < Math.Round(seconds / EngineHost.FrameSeconds); i++) Frame();
    }

    // BossLevel70's attack animation fires its Shoot event every 3 s while the boss lives (more than 1 hp).
    static void Frame()
    {
        EngineHost.Frame();
        // Level.Build clears boss70 on each load and sets it only for level 70, so other levels
        // never shoot here.
        if (Level.boss70 != null && Level.boss70.sliderHp.value > 1 && Time.frameCount % 150 == 0) Level.boss70.Shoot();
    }

    public static void Do(string line)
    {
        // Empty entries are dropped so repeated spaces don't make words; a blank line does
        // nothing.
        var words = line.Trim().Split(' ', StringSplitOptions.RemoveEmptyEntries);
        if (words.Length == 0) return;
        var arg = words.Length > 1 ? words[1] : null;
        float number;
        // The parse result is ignored: a missing or bad number leaves 0, so "jump" alone presses
        // and releases within no frames.
        float.TryParse(arg, NumberStyles.Float, CultureInfo.InvariantCulture, out number);
        var player = PlayerMoving.instance;
        switch (words[0])
        {
            case "left":
                // The opposite arrow is released first so at most one direction is held.
                EngineHost.Release(KeyCode.RightArrow);
                EngineHost.Press(KeyCode.LeftArrow);
                break;
            case "right":
                EngineHost.Release(KeyCode.LeftArrow);
                EngineHost.Press(KeyCode.RightArrow);
                break;
            case "stop":
                EngineHost.Release(KeyCode.LeftArrow);
                EngineHost.Release(KeyCode.RightArrow);
                break;
            case "jump":
                player.Jump(true);
                Wait(number);
                player.Jump(false);
                break;
            case "fire":
                player.X2SpeedMuving(true);
                Wait(number);
                player.X2SpeedMuving(false);
                break;
            case "down":
                player.Down(true);
                Wait(number);
                player.Down(false);
                break;
            case "open":
                player.OpenBost();
                break;
            case "continue":
                // Only valid while the die panel shows; the ArgumentException is printed by
                // Program's loop.
                if (State() != "dead") throw new ArgumentException("the die panel is closed: " + line);
                UnityAds.instance.clicadd();
                break;
            case "click":
                Soundmanager.instance.UiClic();
                break;
            case "ad":
                UnityAds.instance.ShowAds();
                break;
            case "banner":
                if (arg == "on") GGAdsBanner.instance.ShowBanner();
                else GGAdsBanner.instance.HideBanner();
                break;
            case "map":
                Soundmanager.instance.SetMap(arg == "on");
                // The current level is rebuilt so the map setting applies to a fresh scene.
                Load(Application.loadedLevelName);
                break;
            case "music":
                // A new Slider carries the number, as the UI's slider would, into the sound
                // manager's setter.
                Soundmanager.instance.SetdataSoundsfx(new Slider { value = number });
                break;
            case "effects":
                Soundmanager.instance.SetdataSoundmfx(new Slider { value = number });
                break;
            case "snap":
                Level.cmh.snap = arg == "on";
                break;
            case "wait":
                Wait(number);
                break;
            default:
                throw new ArgumentException("unknown command: " + line);
        }
    }

    public static string State()
    {
        var ui = Uimanager.instance;
        // The win panel is checked first, so "won" beats "dead"; "dead" means the UI animator's
        // integer diead is 1.
        if (ui.panelwin.activeSelf) return "won";
        if (ui.GetComponent<Animator>().GetInteger("diead") == 1) return "dead";
        return PlayerMoving.isplay ? "playing" : "waiting";
    }

    public static string Status()
    {
        var p = PlayerMoving.instance.transform.position;
        var items = ItemManager.Instance;
        var ui = Uimanager.instance;
        // Invariant culture keeps a dot as decimal point whatever the machine's locale; time and
        // position show two decimals.
        return string.Format(CultureInfo.InvariantCulture,
            "t={0:0.00} x={1:0.00} y={2:0.00} score={3} coins={4} killed={5} big={6} red={7} neverdie={8} {9}",
            Time.time, p.x, p.y, ui.score, ui.coins, ui.nowenmylength, items.isbigmushroom, items.isbigmushroomfile, items.neverdie, State());
    }
}
