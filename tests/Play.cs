using System;
using System.Linq;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

// Starts the example's level for each test and drives it with the example's commands; no engine error may pass.
public abstract class Play : IDisposable
{
    protected static PlayerMoving Player { get { return PlayerMoving.instance; } }
    protected static Uimanager Ui { get { return Uimanager.instance; } }
    protected static ItemManager Items { get { return ItemManager.Instance; } }
    protected static Soundmanager Sound { get { return Soundmanager.instance; } }

    // A new start: lock mode, the first start's default, unless map is false.
    protected static void Start(string level = "Lv1", bool map = false)
    {
        Game.Start(level);
        if (!map) Game.Do("map off");
    }

    protected static void Do(params string[] commands)
    {
        foreach (var c in commands) Game.Do(c);
    }

    // Places the player as the level's editor would, and lets a frame run.
    protected static void Put(float x, float y = 0.5f)
    {
        Player.transform.position = new Vector3(x, y, 0);
        Game.Wait(0.02f);
    }

    // Hits the block above x from below, then runs after what comes out.
    protected static void Catch(float x)
    {
        Put(x);
        Do("jump 0.3", "wait 0.8", "right", "wait 0.8", "stop", "wait 0.5");
    }

    // Two mushrooms, caught as the level gives them: a red player.
    protected static void Red()
    {
        Catch(37);
        Catch(47);
        Assert.True(Items.isbigmushroomfile);
    }

    protected static GameObject Find(string name) { return GameObject.Find(name); }

    // The highest the player gets within the seconds.
    protected static float Peak(float seconds)
    {
        var peak = Player.transform.position.y;
        for (var t = 0f; t < seconds; t += 0.02f)
        {
            Game.Wait(0.02f);
            peak = Math.Max(peak, Player.transform.position.y);
        }
        return peak;
    }

    protected static bool Playing(string music)
    {
        var source = Sound.transform.GetChild(0).FindChild(music).GetComponent<AudioSource>();
        return source.gameObject.activeSelf && source.isPlaying;
    }

    public void Dispose()
    {
        Assert.Empty(EngineHost.errors);
    }
}
