using UnityEngine;
using Xunit;

public class BlockTests : Play
{
    static GameObject Block(float x)
    {
        foreach (Transform t in Find("Map1").transform)
            if (t.position.x == x && t.position.y > 1) return t.gameObject;
        return null;
    }

    // Jumps into the block above from below and lets the bump end.
    static void Hit(float x)
    {
        Put(x);
        Do("jump 0.3", "wait 1");
    }

    [Fact]
    public void J5_CoinBlockGivesOnceThenIsSpent()
    {
        Start();
        Hit(33);
        Assert.Equal(50, Ui.score);
        Assert.Equal(1, Ui.coins);
        Assert.False(Block(33).GetComponent<ItemBlock>().haveitem);
        Assert.Equal(1.75f, Block(33).transform.position.y, 3);
        Hit(33);
        Assert.Equal(50, Ui.score);
        Assert.Equal(1, Ui.coins);
    }

    [Fact]
    public void BrickBumpsWhenSmallAndBreaksWhenBig()
    {
        Start();
        Put(31);
        Do("jump");
        var top = 0f;
        for (var i = 0; i < 50; i++)
        {
            Do("wait 0.02");
            top = System.Math.Max(top, Block(31).transform.position.y);
        }
        Assert.InRange(top, 2f, 2.2f);
        Assert.Equal(1.75f, Block(31).transform.position.y, 3);
        Items.isbigmushroom = true;
        Hit(31);
        Assert.Null(Block(31));
        Assert.NotNull(Find("Bom(Clone)"));
        Assert.Equal(10, Ui.score);
    }

    [Fact]
    public void MultiCoinBlockGivesACoinAHitWhileItsCountLasts()
    {
        Start();
        for (var i = 1; i <= 5; i++)
        {
            Hit(35);
            Assert.Equal(System.Math.Min(i, 4), Ui.coins);
        }
        Assert.Equal(0, Block(35).GetComponent<ItemBlock>().coin);
    }

    [Fact]
    public void ItemBlocksLetOutTheirItemWhenTheBumpEnds()
    {
        Start();
        Hit(37);
        Assert.NotNull(Find("mushroom(Clone)"));
        Hit(39);
        Assert.Equal("notdie", Find("star(Clone)").tag);
        Put(41);
        Do("jump 0.3", "wait 0.5");
        Assert.False(Block(41).GetComponent<BoxCollider2D>().isTrigger);
        Assert.True(Block(41).GetComponent<SpriteRenderer>().enabled);
        Assert.True(Find("diamond(Clone)").transform.position.y > 2);
        Hit(43);
        Assert.True(Block(43).transform.GetChild(0).gameObject.activeSelf);
        var score = Ui.score;
        Hit(37);
        Hit(39);
        Hit(41);
        Assert.Equal(score, Ui.score);
    }
}
