using UnityEngine;
using Xunit;

public class FireTests : Play
{
    [Fact]
    public void J8_RedPlayerShootsABulletThatKillsTheEnemy()
    {
        Start();
        Red();
        Put(49);
        Do("wait 0.2", "fire");
        var bullet = Find("Bullet(Clone)").GetComponent<Bullet>();
        Assert.Equal(Bullet.Stylemoving.right, bullet.Style);
        Do("wait 1");
        Assert.True(Sound.shot.isPlaying);
        Assert.Equal(1, Ui.nowenmylength);
        Assert.False(Find("bug").GetComponent<BoxCollider2D>().enabled);
        var score = Ui.score;
        Put(102.8f);
        Do("wait 1");
        for (var i = 0; i < 6; i++) Do("fire 0.1", "wait 0.2");
        Do("wait 1");
        Assert.Equal(2, Ui.nowenmylength);
        Assert.Equal(score + 100, Ui.score);
    }

    [Fact]
    public void ShotsComeAtMostEachFifthOfASecondAndStopAtAWall()
    {
        Start();
        Red();
        Put(61.5f);
        Do("fire", "fire");
        Do("wait 0.1", "fire");
        Assert.Single(Shots());
        Do("wait 0.1", "fire");
        Assert.Equal(2, Shots().Length);
        Do("wait 1");
        var bullet = Shots()[0];
        Assert.True(bullet.transform.FindChild("hit").gameObject.activeSelf);
        Assert.False(bullet.GetComponent<CircleCollider2D>().enabled);
        Assert.True(bullet.transform.position.x < 63.6f);
    }

    static GameObject[] Shots()
    {
        var shots = new System.Collections.Generic.List<GameObject>();
        var bullet = Find("Bullet(Clone)");
        while (bullet != null)
        {
            shots.Add(bullet);
            bullet.name = "counted";
            bullet = Find("Bullet(Clone)");
        }
        foreach (var b in shots) b.name = "Bullet(Clone)";
        return shots.ToArray();
    }

    [Fact]
    public void ReleasedFireDropsTheRunSpeedUnlessHeld()
    {
        Start();
        Do("fire", "wait 0.8");
        Assert.Equal(3.5f, Player._speed);
        Start();
        Player.Holl();
        Do("fire", "wait 0.8");
        Assert.Equal(5f, Player._speed);
    }

    [Fact]
    public void J9_LockModeCarriesTheWeaponAndSwingsIt()
    {
        Start(map: true);
        Assert.True(ItemManager.isloack);
        Assert.True(Player.amingun.gameObject.activeSelf);
        Assert.Equal(195, Camera.main.transform.position.x, 1);
        Do("wait 1.9");
        Assert.Equal(195, Camera.main.transform.position.x, 1);
        Do("wait 2");
        Assert.Equal(Player.transform.position.x, Camera.main.transform.position.x, 0);
        Put(50);
        Do("wait 0.1");
        Put(51.3f);
        Do("fire", "wait 0.5");
        Assert.Equal(1, Ui.nowenmylength);
        Assert.True(PlayerMoving.isplay);
    }

    [Fact]
    public void RedInLockModeThrowsASpinningBlade()
    {
        Start(map: true);
        Red();
        Put(20);
        Do("fire", "wait 0.2");
        var blade = Find("blade(Clone)");
        var from = blade.transform.position.x;
        Do("wait 0.3");
        Assert.True(blade.transform.position.x > from + 1);
        Do("wait 1");
        Assert.False(blade.transform.GetChild(0).GetComponent<blockgun>().ismove);
        Do("wait 2");
        Assert.Null(Find("blade(Clone)"));
        Put(82.2f);
        Do("fire", "wait 0.5");
        Assert.False(Find("blade(Clone)").transform.GetChild(0).GetComponent<blockgun>().ismove);
    }
}
