using UnityEngine;
using Xunit;

public class EnemyTests : Play
{
    // The camera comes to x, so that ShowObject wakes what is there.
    static void Near(float x)
    {
        Put(x);
        Do("wait 0.1");
    }

    [Fact]
    public void J7_StompKillsABug()
    {
        Start();
        Near(50);
        Put(52, 1.5f);
        Do("wait 0.3");
        Assert.Equal(100, Ui.score);
        Assert.Equal(1, Ui.nowenmylength);
        Assert.True(Player.rb2d.velocity.y > 0);
        Do("wait 0.5");
        Assert.Null(Find("bug"));
    }

    [Theory]
    [InlineData("frog", 54)]
    [InlineData("bird", 85)]
    [InlineData("dragon", 88)]
    [InlineData("spider", 91)]
    public void StompFromAboveKills(string name, float near)
    {
        Start();
        Near(near);
        Do("wait 2");
        var enemy = Find(name).transform.position;
        Put(enemy.x, enemy.y + 1.2f);
        Do("wait 0.4");
        Assert.Equal(1, Ui.nowenmylength);
        Assert.Equal(100, Ui.score);
        Assert.True(PlayerMoving.isplay);
    }

    [Theory]
    [InlineData("bug", 50)]
    [InlineData("frog", 54)]
    [InlineData("crab", 97)]
    [InlineData("fish", 100)]
    [InlineData("octopus", 103)]
    public void MetFromTheSideKillsASmallPlayer(string name, float near)
    {
        Start();
        Near(near);
        Do("wait 1", "right", "wait 1");
        Assert.False(PlayerMoving.isplay);
        Assert.True(Player.showstardie.activeSelf);
        Assert.Equal(0, Ui.nowenmylength);
        Assert.NotNull(Find(name));
    }

    [Fact]
    public void FrogStompedAfterTheBugsBounceIsOneStomp()
    {
        Start();
        Do("right", "wait 5.74", "jump", "wait 0.74", "stop", "wait 0.7", "right", "jump", "wait 1");
        Assert.Equal(2, Ui.nowenmylength);
        Assert.Equal(400, Ui.score);
        Assert.True(PlayerMoving.isplay);
    }

    [Fact]
    public void StompedSnailIsAShellThatWalksAgainAndKickedKills()
    {
        Start();
        Near(54);
        var snail = Find("snail").GetComponent<SnailEnamy>();
        Put(snail.transform.position.x - 0.1f, 1.6f);
        Do("wait 0.2", "left", "wait 0.3", "stop");
        Assert.Equal(1, snail.CheckStyle());
        Assert.True(snail.GetComponent<Animator>().GetBool("issnail"));
        Do("wait 5");
        Assert.Equal(0, snail.CheckStyle());
        Put(snail.transform.position.x, 1.6f);
        Do("wait 1");
        Assert.Equal(2, snail.CheckStyle());
        Do("wait 1");
        Assert.False(Find("frog").GetComponent<BoxCollider2D>().enabled);
        Assert.Equal(3, Ui.nowenmylength);
    }

    [Fact]
    public void StompDownsACannon()
    {
        Start();
        Near(65);
        Put(67, 2.5f);
        Do("wait 0.3");
        Assert.True(Find("cannon").GetComponent<Cannon>().down);
        Assert.Equal(100, Ui.score);
        Assert.True(Player.rb2d.velocity.y > 0);
    }

    // Met once: a big player's stomp leaves it big, and a star player touching its side lives.
    [Fact]
    public void ACannonIsMetOnce()
    {
        Start();
        Catch(37);
        Near(65);
        Put(67, 2.5f);
        Do("wait 1.5");
        Assert.True(Items.isbigmushroom);
        Assert.Equal(300, Ui.score);
        Start();
        Catch(39);
        Near(65);
        Put(66.55f, 1.45f);
        Do("wait 0.5");
        Assert.True(PlayerMoving.isplay, Game.Status());
    }
}
