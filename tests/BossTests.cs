using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class BossTests : Play
{
    static void Won()
    {
        Assert.True(Ui.score >= 2000 && Ui.coins >= 100, Game.Status());
        Assert.Equal("won", Game.State());
    }

    // Drops the player onto the boss's head.
    static void Stomp(GameObject boss)
    {
        Put(boss.transform.position.x, 4.5f);
        Do("wait 0.5");
    }

    // Waits for Bost2 to run on the ground and attack again.
    static void Landed(Bost2 boss)
    {
        for (var i = 0; i < 300 && (boss.rb2D.velocity.y != 0 || !boss.isactack); i++) Do("wait 0.02");
    }

    [Fact]
    public void J15_BostBohungLosesAHeadAStompUntilItDies()
    {
        Start("Lv10");
        var boss = Find("bostbohung");
        var bohung = boss.GetComponent<BostBohung>();
        var slider = boss.transform.FindChild("Canvas/Slider").GetComponent<Slider>();
        var fill = boss.transform.FindChild("Canvas/Slider/Fill Area/Fill").GetComponent<Image>();
        Assert.Equal(15, bohung.head);
        Stomp(boss);
        Assert.Equal(14, bohung.head);
        Assert.Equal(14, slider.value);
        Assert.True(fill.color.r > 0);
        Assert.Equal(50, Ui.score);
        for (var i = 0; i < 20 && bohung.head >= 0; i++) Stomp(boss);
        Assert.False(boss.GetComponent<BoxCollider2D>().enabled);
        Do("wait 10");
        Assert.True(Player.transform.position.x > 177);
        Won();
    }

    [Fact]
    public void BostBohungPatrolsBetweenItsLimits()
    {
        Start("Lv10");
        var boss = Find("bostbohung");
        float min = 999, max = 0;
        for (var i = 0; i < 20; i++)
        {
            Do("wait 0.5");
            min = System.Math.Min(min, boss.transform.position.x);
            max = System.Math.Max(max, boss.transform.position.x);
        }
        Assert.Equal(164, min, 1);
        Assert.Equal(176, max, 1);
    }

    [Fact]
    public void Bost2RunsTurnsJumpsAndTakesHitsOnlyWhileItAttacks()
    {
        Start("Lv20");
        var boss = Find("boss2");
        var bost2 = boss.GetComponent<Bost2>();
        float min = 999, max = 0, rise = 0;
        for (var i = 0; i < 250; i++)
        {
            Do("wait 0.02");
            min = System.Math.Min(min, boss.transform.position.x);
            max = System.Math.Max(max, boss.transform.position.x);
            rise = System.Math.Max(rise, bost2.rb2D.velocity.y);
        }
        Assert.True(min > 160.5f && max < 180.5f);
        Assert.True(rise > 3);
        Landed(bost2);
        Stomp(boss);
        Assert.Equal(9, bost2.head);
        Assert.False(bost2.isactack);
        Stomp(boss);
        Assert.Equal(9, bost2.head);
        bost2.head = 0;
        Landed(bost2);
        Stomp(boss);
        Assert.Equal(-1, bost2.head);
        Assert.Equal(Bost2.Stylemoving.die, bost2.movingstyle);
        Do("wait 14");
        Won();
    }

    [Fact]
    public void Boss60BouncesThePlayerAndLosesThirtyATouch()
    {
        Start("Lv60");
        var boss = Find("boss60").GetComponent<Boss60>();
        Put(171);
        for (var i = 0; i < 300 && boss.sliderHp.value == 100; i++) Do("wait 0.02");
        Assert.Equal(70, boss.sliderHp.value);
        Do("wait 0.2");
        Assert.True(Player.transform.position.y > 1);
        for (var i = 0; i < 1500 && boss.sliderHp.value > 1; i++) Do("wait 0.02");
        Do("wait 4");
        Won();
    }

    [Fact]
    public void BossLevel70ShootsAndLosesThreeATouch()
    {
        Start("Lv70");
        Put(179);
        Do("wait 3");
        var boss = Level.boss70;
        Assert.True(boss.bullet.activeSelf);
        var x = boss.bullet.transform.position.x;
        Do("wait 0.2");
        Assert.True(boss.bullet.transform.position.x < x);
        Do("left", "wait 0.4", "stop");
        Assert.Equal(7, boss.sliderHp.value);
        for (var i = 0; i < 500 && boss.sliderHp.value > 1; i++) Do("wait 0.02");
        Assert.Equal(1, boss.sliderHp.value);
        Do("wait 4");
        Won();
        Assert.Equal(1, boss.sliderHp.value);
    }

    [Fact]
    public void ThePlayerGetsIntoTheArenaByRunningAndJumping()
    {
        Start("Lv10");
        Put(157);
        Do("right", "jump 0.3", "wait 0.8", "stop");
        Assert.False(Player.Onwater);
        Assert.True(Player.transform.position.x > 161, Game.Status());
    }

    [Fact]
    public void BulletTakesAHeadFromBostBohung()
    {
        Start("Lv10");
        Red();
        var bohung = Find("bostbohung").GetComponent<BostBohung>();
        Put(bohung.transform.position.x - 3);
        Do("fire", "wait 1");
        Assert.Equal(14, bohung.head);
    }

    [Fact]
    public void BulletTakesAHeadFromBost2AndLeavesThePlayerStanding()
    {
        Start("Lv20");
        Red();
        var bost2 = Find("boss2").GetComponent<Bost2>();
        Landed(bost2);
        Put(bost2.transform.position.x + 2.5f);
        Do("left", "wait 0.02", "stop", "fire");
        Assert.True(Peak(0.5f) < 0.6f, Game.Status());
        Assert.Equal(9, bost2.head);
    }
}
