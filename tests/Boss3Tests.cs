using UnityEngine;
using Xunit;

public class Boss3Tests : GameTest
{
    readonly PlayerController hero;
    readonly Boss3Controller boss;

    public Boss3Tests()
    {
        Scenes.SelectLevel();
        hero = Scenes.Level(-5);
        boss = Boss<Boss3Controller>(hero);
        boss.posEye.position = new Vector3(5, 3, 0);
        boss.timewaiting = 3;
        boss.speedbullet = 1;
    }

    [Fact]
    public void EyeFiresOnItsTimerThenPausesFifteenSeconds()
    {
        var shots = Seen("effect1", 20);
        Assert.Single(shots);
        Assert.Single(Seen("effect1", 2));
    }

    [Fact]
    public void BothHelpersOfAWaveKilledAdvanceTheWaveAndPlaySkillOne()
    {
        Host.Run(21.1f);
        var helpers = GameObject.FindGameObjectsWithTag("tribe");
        Assert.Equal(2, helpers.Length);
        Assert.All(helpers, h => Assert.False(h.GetComponent<Tribe>().enabled));
        Host.Trigger(helpers[0], Scenes.Make("marker", 0, 0, "posEneny"));
        Host.Run(2);
        Assert.All(helpers, h => Assert.True(h.GetComponent<Tribe>().enabled && h.GetComponent<Rigidbody2D>() == null));

        Host.Collide(helpers[0], Hit("playerattack"));
        Host.Collide(helpers[1], Hit("shuriken"));
        Host.Run(0.4f);
        Assert.Equal(2, boss.dem);
        Host.Run(2);
        Assert.Equal("skill1", boss.aniBoss.state);
    }
}
