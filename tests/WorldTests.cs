/*
 * Checks world behaviour through the shared Play helpers: objects switching on as the player
 * advances, patrol limits, saved sound settings, the map music swap, camera shake, ads, timed
 * screenshots and the water particles. Tests place the player with Put and step time with Do("wait
 * …"). Some sample positions in fixed 0.02-second loops, keeping minima and maxima to find patrol
 * limits. Several tests pass a file or folder to Game.Start, so saved settings or screenshots land
 * in a temporary location that the test then removes.
 */
using System.IO;
using GoogleMobileAds.Api;
using UnityEngine;
using UnityEngine.Advertisements;
using UnityEngine.UI;
using Xunit;

public class WorldTests : Play
{
    [Fact]
    public void J16_ShowObjectWakesWhatTheCameraComesTo()
    {
        // Each Put moves the player further right and is followed by a 0.1-second wait before the
        // check; the bug must be disabled before the first Put and enabled after it.
        Start();
        var bug = Find("bug");
        Assert.False(bug.GetComponent<BugsEnamy>().enabled);
        Put(48);
        Do("wait 0.1");
        Assert.True(bug.GetComponent<BugsEnamy>().enabled);
        Assert.True(bug.GetComponent<Rigidbody2D>().freezeRotation);
        Put(64);
        Do("wait 0.1");
        Assert.True(Find("cannon").GetComponent<Cannon>().enabled);
        Put(78);
        Do("wait 0.1");
        Assert.True(Find("cactusbase").GetComponent<Cactus>().enabled);
        Assert.True(Find("cactus").GetComponent<Animator>().enabled);
        Assert.True(Find("bird").GetComponent<Animator>().enabled);
        Put(100);
        Do("wait 0.1");
        Assert.True(Find("fireball").GetComponent<CastleFireball>().enabled);
        Assert.True(Find("particles").activeSelf);
        Assert.True(Find("platform").GetComponent<ScrollbarObject>().enabled);
        Assert.True(Find("bird").GetComponent<Bird>().enabled);
    }

    [Fact]
    public void SnailTurnsAtWallsAndEdges()
    {
        Start();
        Put(64, 1.5f);
        var walker = Find("snail").transform;
        // Renaming the first snail keeps the second Find("snail") from returning the same object,
        // so one snail is tracked as walker and another as edge.
        walker.gameObject.name = "walker";
        var edge = Find("snail").transform;
        float far = 0, farEdge = 0;
        // 400 steps of 0.02 seconds cover eight seconds. Each snail's furthest x must fall in its
        // range, and its final x must lie more than one unit back from that, which shows that it
        // turned.
        for (var i = 0; i < 400; i++)
        {
            Do("wait 0.02");
            far = System.Math.Max(far, walker.position.x);
            farEdge = System.Math.Max(farEdge, edge.position.x);
        }
        Assert.InRange(far, 63, 63.5f);
        Assert.True(walker.position.x < far - 1);
        Assert.InRange(farEdge, 73.5f, 74);
        Assert.True(edge.position.x < farEdge - 1);
        Assert.Equal(0.25f, edge.position.y, 1);
    }

    [Fact]
    public void SpiderAndBirdMoveBetweenTheirLimits()
    {
        Start();
        Put(84);
        var spider = Find("spider").transform;
        var bird = Find("bird").transform;
        // Low bounds start at 9 and high bounds at 0 so that the first sample replaces them; 800
        // steps cover sixteen seconds.
        float spiderLow = 9, spiderHigh = 0, birdLow = 9, birdHigh = 0;
        for (var i = 0; i < 800; i++)
        {
            Do("wait 0.02");
            spiderLow = System.Math.Min(spiderLow, spider.position.y);
            spiderHigh = System.Math.Max(spiderHigh, spider.position.y);
            birdLow = System.Math.Min(birdLow, bird.position.y);
            birdHigh = System.Math.Max(birdHigh, bird.position.y);
        }
        Assert.Equal(0.8f, spiderLow, 2);
        Assert.Equal(2.6f, spiderHigh, 2);
        Assert.Equal(0.8f, birdLow, 2);
        Assert.Equal(2.3f, birdHigh, 2);
    }

    [Fact]
    public void J17_SoundSettingsAreSavedAndRestored()
    {
        var file = Path.GetTempFileName();
        // Deleting the fresh temp file makes Game.Start begin without saved settings, and it then
        // writes them to that path.
        File.Delete(file);
        Game.Start("Lv1", file);
        Assert.Contains("mapface=1", File.ReadAllText(file));
        Assert.Equal(0.2f, Sound.audibg[0].volume);
        Assert.Equal(1f, Sound.audi[0].volume);
        Do("music 0.5", "effects 0.3", "map off");
        Assert.All(Sound.audibg, s => Assert.Equal(0.5f, s.volume));
        // Starting again from the same file must restore the music and effects volumes set above.
        Game.Start("Lv1", file);
        File.Delete(file);
        Assert.False(ItemManager.isloack);
        Assert.All(Sound.audibg, s => Assert.Equal(0.5f, s.volume));
        Assert.All(Sound.audi, s => Assert.Equal(0.3f, s.volume));
        Do("click");
        Assert.True(Sound.uiclic.isPlaying);
    }

    [Fact]
    public void SetMapSwapsTheWorldMusicForTheClouds()
    {
        Start(map: true);
        Assert.Contains(Sound.clouds_bonus, Sound.audibg);
        Assert.DoesNotContain(Sound.backgroupsoundwold1, Sound.audibg);
        Assert.False(Sound.backgroupsoundwold1.gameObject.activeSelf);
        Do("map off");
        Assert.Contains(Sound.backgroupsoundwold1, Sound.audibg);
        Assert.DoesNotContain(Sound.clouds_bonus, Sound.audibg);
        Assert.Null(Sound.clouds_bonus.transform.parent);
        Assert.Equal(2, PlayerPrefs.GetInt("mapface"));
    }

    [Fact]
    public void J18_CameraShakesThenStandsWhereItWas()
    {
        Start();
        Put(51);
        Do("wait 0.1", "right");
        var camera = Camera.main.transform;
        var at = camera.position;
        // at keeps the camera position from the step before the first vibration, with the wait
        // capped at 50 steps, so the shake and the return can be measured against it.
        for (var i = 0; i < 50 && Handheld.vibrations == 0; i++)
        {
            at = camera.position;
            Do("wait 0.02");
        }
        Do("stop");
        Assert.Equal(1, Handheld.vibrations);
        var shook = false;
        for (var i = 0; i < 5; i++)
        {
            Do("wait 0.02");
            shook |= camera.position.y != at.y;
        }
        Assert.True(shook);
        Do("wait 0.3");
        Assert.Equal(new Vector3(Player.transform.position.x, at.y, at.z), camera.position);
    }

    [Fact]
    public void J19_AdsAndBanner()
    {
        Start();
        Assert.Equal("android-game-id", Advertisement.gameId);
        var shown = Advertisement.shown;
        Do("ad");
        Assert.Equal(shown + 1, Advertisement.shown);
        var banner = BannerView.last;
        Assert.Equal("banner-unit-id", banner.adUnitId);
        Assert.Equal(AdSize.SmartBanner, banner.size);
        Assert.Equal(AdPosition.Bottom, banner.position);
        Assert.True(banner.loaded);
        Do("banner off");
        Assert.False(banner.shown);
        Do("banner on");
        Assert.True(banner.shown);
        Game.Load("Lv1");
        Assert.True(banner.destroyed);
        Assert.False(banner.shown);
        // The finally block puts the platform back to Android even if the iPhone assertion fails.
        Application.platform = RuntimePlatform.IPhonePlayer;
        try
        {
            Start();
            Assert.Equal("iphone-game-id", Advertisement.gameId);
        }
        finally
        {
            Application.platform = RuntimePlatform.Android;
        }
    }

    [Fact]
    public void J20_ScreenshotsEveryTwoSeconds()
    {
        // A GUID in the folder name keeps runs from sharing screenshots.
        var folder = Path.Combine(Path.GetTempPath(), "shots" + System.Guid.NewGuid());
        Game.Start("Lv1", null, folder);
        // Capture starts one second in, and 4.1 seconds later two shots are expected, each named
        // with four digits before " shot.png".
        Do("wait 1", "snap on", "wait 4.1");
        var shots = Directory.GetFiles(folder);
        // The folder is removed before the assertions, so a failed count leaves no files behind.
        Directory.Delete(folder, true);
        Assert.Equal(2, shots.Length);
        Assert.EndsWith(" shot.png", shots[0]);
        Assert.Matches(@"\d{4} shot\.png$", shots[0]);
    }

    [Fact]
    public void J21_ParticleWaterFollowsThePlayer()
    {
        Start();
        Do("right", "wait 0.5");
        var particles = Find("ParticleWater").transform.position;
        Assert.Equal(Player.transform.position.x, particles.x, 3);
        // The water particles must sit at the player's x and 0.2 above the player's y.
        Assert.Equal(Player.transform.position.y + 0.2f, particles.y, 3);
        Assert.True(Find("RayCheckpsition").GetComponent<RayCheckpsition>().enabled);
    }
}
