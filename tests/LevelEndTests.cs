using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class LevelEndTests : Play
{
    [Fact]
    public void J12_FinishAtTheFlag()
    {
        Start();
        Put(188.5f);
        Do("right", "jump 0.3", "stop", "wait 0.1");
        Assert.True(Sound.flag_down.isPlaying);
        Assert.False(PlayerMoving.isplay);
        var flag = Find("flag").GetComponent<Win>();
        Assert.True(flag.distin > 1);
        Do("wait 1");
        Assert.Equal(0.5f, Player.transform.position.y, 2);
        Do("wait 2");
        Assert.True(Player.transform.position.x > 191);
        Do("wait 3");
        Assert.True(Ui.panelwin.activeSelf);
        Assert.True(Sound.levelclear.isPlaying);
        Assert.Equal("won", Game.State());
    }

    [Fact]
    public void J13_BonusAreaByPipe()
    {
        Start();
        Put(150, 2);
        Do("wait 0.5");
        Assert.True(Ui.GetComponent<Animator>().GetBool("dow"));
        Do("open", "wait 0.1");
        Assert.True(Sound.pipe_enter.isPlaying);
        Assert.True(Find("Panel_openbost").activeSelf);
        Do("wait 3");
        Assert.True(Playing("underground_bonus"));
        Assert.False(Water.instance.GetComponent<MeshRenderer>().enabled);
        Assert.Null(Find("Maps"));
        Assert.NotNull(Find("Bost"));
        Assert.Equal(-0.28f, Camera.main.transform.position.x, 2);
        Assert.Equal(0.5f, Player.transform.position.y, 2);
        Assert.Null(Find("Panel_openbost"));
        Put(5, 2);
        Do("wait 0.5", "open", "wait 4");
        Assert.True(Playing("backgrod"));
        Assert.NotNull(Find("Maps"));
        Assert.Null(Find("Bost"));
        Assert.True(Water.instance.GetComponent<MeshRenderer>().enabled);
        Assert.Equal(155, Player.transform.position.x, 2);
        Assert.Equal("loading_img", Camerafolow.instance.Backgroud.GetComponent<MeshRenderer>().material.name);
    }

    [Fact]
    public void WaterLevelsHaveTheWaterBonusMusic()
    {
        Start("Lv8");
        Put(150, 2);
        Do("wait 0.5", "open", "wait 3");
        Assert.True(Playing("water_bonus"));
    }

    [Fact]
    public void J14_WaterAndTheBigBossBackground()
    {
        Start();
        Put(111);
        Do("right", "wait 0.5");
        Assert.True(Player.Onwater);
        Assert.True(Player._speed <= 3);
        Assert.Equal("watertbg", Camerafolow.instance.Backgroud.GetComponent<MeshRenderer>().material.name);
        Do("jump");
        Assert.Equal(5, Player.rb2d.velocity.y, 2);
        Do("wait 0.1", "jump");
        Assert.True(Player.rb2d.velocity.y < 5);
        Do("wait 0.2", "jump");
        Assert.Equal(5, Player.rb2d.velocity.y, 2);
        Start();
        Put(128);
        Do("right", "wait 1");
        var back = Find("Quadbackgrod");
        Assert.Equal(Camera.main.transform, back.transform.parent);
        Assert.True(Camerafolow.instance.inbosstbig);
        Assert.True(back.GetComponent<Animator>().enabled);
    }
}
