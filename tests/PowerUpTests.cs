using UnityEngine;
using Xunit;

public class PowerUpTests : Play
{
    [Fact]
    public void J6_MushroomMakesBigThenRed()
    {
        Start();
        var small = Player.GetComponent<BoxCollider2D>().size.y;
        Catch(37);
        Assert.True(Items.isbigmushroom);
        Assert.False(Items.isbigmushroomfile);
        Assert.Equal(200, Ui.score);
        Assert.True(Player.GetComponent<BoxCollider2D>().size.y > small);
        Assert.Equal(1, Ui.GetComponent<Animator>().GetInteger("axbutont"));
        Catch(47);
        Assert.True(Items.isbigmushroomfile);
        Assert.Equal(2, Ui.GetComponent<Animator>().GetInteger("axbutont"));
    }

    [Fact]
    public void StarGivesNeverDieFlashingUntilItsTimeEnds()
    {
        Start();
        Catch(39);
        Assert.True(Items.neverdie);
        var sprite = Player.transform.GetChild(0).GetChild(0).GetComponent<SpriteRenderer>();
        bool red = false, white = false;
        for (var i = 0; i < 20; i++)
        {
            Do("wait 0.02");
            red |= sprite.color == Color.red;
            white |= sprite.color == Color.white;
        }
        Assert.True(red && white);
        Do("right", "wait 2", "stop");
        Assert.True(PlayerMoving.isplay);
        Assert.Equal(1, Ui.nowenmylength);
        Do("wait 8");
        Assert.False(Items.neverdie);
        Assert.Equal(Color.white, sprite.color);
    }

    [Fact]
    public void EnemyFromTheSideShrinksABigPlayerAndKillsASmallOne()
    {
        Start();
        Red();
        Put(51);
        Do("wait 0.1", "right", "wait 0.2", "left", "wait 0.6", "stop");
        Assert.False(Items.isbigmushroom);
        Assert.False(Items.isbigmushroomfile);
        Assert.Equal(0, Ui.GetComponent<Animator>().GetInteger("axbutont"));
        Assert.True(PlayerMoving.isplay);
        Do("right", "wait 1", "wait 1.5");
        Assert.Equal(1, Ui.GetComponent<Animator>().GetInteger("diead"));
    }
}
