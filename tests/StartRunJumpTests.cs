/*
 * Drives levels through the shared Play helpers and checks level start, running, jumping and
 * pickups. Each test calls Start first, then passes commands to Do as strings such as "right",
 * "stop", "jump" or "wait 1". Afterwards it reads static state from PlayerMoving, Uimanager, Ui,
 * Sound and Camerafolow.
 */
using UnityEngine;
using Xunit;

public class StartRunJumpTests : Play
{
    [Fact]
    public void J1_StartALevel()
    {
        Start();
        Assert.True(PlayerMoving.isplay);
        Assert.True(Uimanager.isplay);
        Assert.True(Playing("backgrod"));
        Assert.False(Playing("castle_music"));
        Assert.Equal("loading_img", Camerafolow.instance.Backgroud.GetComponent<MeshRenderer>().material.name);
        Assert.Equal(Camerafolow.instance.point.position.x, Camera.main.transform.position.x);
        Assert.Equal(0, Ui.enmylength);
        // No enemies are counted before Put; two are expected after Put(64, 1.5f) and a 2.5-second
        // wait.
        Put(64, 1.5f);
        Do("wait 2.5");
        Assert.Equal(2, Ui.enmylength);
    }

    [Theory]
    [InlineData("Lv15", "backgrod", "loading_img")]
    [InlineData("Lv20", "castle_music", "loading_img")]
    [InlineData("Lv30", "castle_music", "loading_img 1")]
    [InlineData("Lv60", null, "loading_img 2")]
    public void LevelNumberChoosesMusicAndBackground(string level, string music, string material)
    {
        Start(level);
        // Each row names at most one playing track, and the loop asserts that a track plays
        // exactly when it matches the row, so the Lv60 row with null expects neither track to
        // play.
        foreach (var name in new[] { "backgrod", "castle_music" })
            Assert.Equal(name == music, Playing(name));
        Assert.Equal(material, Camerafolow.instance.Backgroud.GetComponent<MeshRenderer>().material.name);
    }

    [Fact]
    public void J2_Run()
    {
        Start();
        Do("right", "wait 1");
        Assert.InRange(Player.transform.position.x, 24.5f, 25.5f);
        Assert.Equal(1f, Player.transform.GetChild(0).localScale.x);
        Assert.Equal(Player.transform.position.x, Camera.main.transform.position.x, 3);
        Assert.True(Camerafolow.instance.Backgroud.GetComponent<MeshRenderer>().material.mainTextureOffset.x > 0);
        Do("stop", "wait 0.1");
        var stopped = Player.transform.position.x;
        Do("wait 0.5");
        Assert.Equal(stopped, Player.transform.position.x, 3);
        var camera = Camera.main.transform.position.x;
        // Moving with 3 sends the player back left, flips the sprite child to -1 and leaves the
        // camera still; after two more seconds the player rests 6.5 units left of that held camera
        // x.
        Player.MuvingPlayer(3);
        Do("wait 0.5");
        Assert.True(Player.transform.position.x < stopped - 2);
        Assert.Equal(-1f, Player.transform.GetChild(0).localScale.x);
        Assert.Equal(camera, Camera.main.transform.position.x);
        Do("wait 2");
        Assert.Equal(camera - 6.5f, Player.transform.position.x, 2);
    }

    [Fact]
    public void J3_JumpAndLand()
    {
        Start();
        Do("jump");
        Assert.True(Sound.jump.isPlaying);
        // This tapped jump is the baseline for the jump held for 0.3 seconds below, which must
        // rise more than one unit higher.
        var tapped = Peak(1);
        Assert.Equal(0.5f, Player.transform.position.y, 2);
        Assert.True(Player._alowjump);
        var smoke = Find("smoke(Clone)");
        Assert.NotNull(smoke);
        Do("wait 1.1");
        Assert.Null(Find("smoke(Clone)"));
        Do("jump 0.3");
        var held = Peak(1.5f);
        Assert.True(held > tapped + 1, held + " " + tapped);
    }

    [Fact]
    public void J4_CoinsAndDiamond()
    {
        Start();
        Do("right", "wait 2", "stop", "wait 0.5");
        Assert.Equal(4, Ui.nowcoinlenth);
        // Three coins at 50 each plus a further 50 gives 200, and the expected coin total is 3 +
        // 100, or 103.
        Assert.Equal(3 * 50 + 50, Ui.score);
        Assert.Equal(3 + 100, Ui.coins);
        Assert.True(Sound.coin.isPlaying);
        foreach (Transform t in Find("Map1").transform)
            Assert.False(t.gameObject.name == "coin" && t.gameObject.activeSelf);
        Assert.Null(Find("diamond"));
    }
}
