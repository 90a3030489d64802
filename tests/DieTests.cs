using UnityEngine;
using UnityEngine.Advertisements;
using Xunit;

public class DieTests : Play
{
    static int Diead { get { return Ui.GetComponent<Animator>().GetInteger("diead"); } }

    // Runs into what is at x, from a little before it.
    static void RunInto(float x)
    {
        Put(x - 2);
        Do("wait 0.1", "right", "wait 0.6", "stop");
    }

    [Fact]
    public void J10_EnemyKillsThenTheDiePanelOpens()
    {
        Start();
        RunInto(52);
        Assert.False(PlayerMoving.isplay);
        Assert.True(Sound.over.isPlaying);
        Assert.Equal(1, Handheld.vibrations);
        Assert.False(Player.transform.FindChild("Player").gameObject.activeSelf);
        Assert.Equal(0, Diead);
        Do("wait 1.5");
        Assert.Equal(1, Diead);
        Assert.False(PlayerMoving.continued);
    }

    [Theory]
    [InlineData(81)]
    [InlineData(84)]
    public void CactusAndSpikesKill(float x)
    {
        Start();
        RunInto(x);
        Assert.False(PlayerMoving.isplay);
        Do("wait 1.5");
        Assert.Equal(1, Diead);
    }

    [Fact]
    public void PitOpensTheDiePanelAtOnce()
    {
        Start();
        Put(72);
        Do("right", "wait 0.6", "stop", "wait 0.8");
        Assert.Equal(1, Diead);
        Assert.False(PlayerMoving.isplay);
        Assert.Equal(0, Handheld.vibrations);
    }

    [Fact]
    public void PastSavePositionTheNextStartBeginsThere()
    {
        Start();
        RunInto(99);
        Assert.True(PlayerMoving.continued);
        Game.Load("Lv1");
        Assert.Equal(Find("SavePosition").transform.position.x, Player.transform.position.x);
    }

    [Fact]
    public void J11_ContinueAfterARewardedAd()
    {
        Start();
        RunInto(52);
        var died = Player.transform.position;
        Do("wait 1.5", "continue");
        Assert.Equal(2, Diead);
        Assert.True(PlayerMoving.isplay);
        Assert.Equal(died.x, Player.transform.position.x, 2);
        Assert.True(Player.transform.FindChild("Player").gameObject.activeSelf);
        Assert.True(Items.neverdie);
        Assert.Throws<System.ArgumentException>(() => Do("continue"));
        Do("wait 3.1");
        Assert.False(Items.neverdie);
    }

    [Fact]
    public void ContinueAfterAPitIsAboveTheLastGround()
    {
        Start();
        Put(72);
        Do("right", "wait 0.6", "stop", "wait 0.8", "continue");
        Assert.Equal(39.5f, Player.transform.position.x, 2);
        Do("wait 1");
        Assert.Equal(0.5f, Player.transform.position.y, 2);
        Assert.True(PlayerMoving.isplay);
    }

    [Theory]
    [InlineData(ShowResult.Skipped, true, true)]
    [InlineData(ShowResult.Failed, true, false)]
    [InlineData(ShowResult.Finished, false, false)]
    public void TheAdsEndDecidesTheContinue(ShowResult result, bool ready, bool continues)
    {
        Start();
        RunInto(52);
        Do("wait 1.5");
        Advertisement.nextResult = result;
        Advertisement.ready = ready;
        var loads = Advertisement.initializations;
        Do("continue");
        Assert.Equal(continues, PlayerMoving.isplay);
        Assert.Equal(continues ? 2 : 1, Diead);
        Assert.Equal(ready, Advertisement.initializations == loads);
    }
}
