using System;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class Boss3Tests : GameTest
{
    readonly PlayerController hero;
    readonly Boss3Controller boss;

    public Boss3Tests()
    {
        Scenes.SelectLevel();
        hero = Scenes.Level(-5);
        boss = Scenes.Make("boss3", 5, 0, "boss", typeof(Animator), typeof(Boss3Controller)).GetComponent<Boss3Controller>();
        int i = 0;
        foreach (var field in typeof(Boss3Controller).GetFields())
        {
            Type[] parts = field.Name.StartsWith("effect2") ? new[] { typeof(BulletEffect2Boss3) }
                : field.Name == "effect50" ? new[] { typeof(Effect50Boss3) }
                : field.Name == "effect1" ? new[] { typeof(BulletEffect1Boss3) } : new Type[0];
            if (field.FieldType == typeof(Transform)) field.SetValue(boss, Scenes.Make(field.Name, i++, -3).transform);
            else if (field.Name == "tribe") boss.tribe = Scenes.Enemy<Tribe>(hero.gameObject, 0, 0, "tribe", prefab: true).gameObject;
            else if (field.FieldType == typeof(GameObject)) field.SetValue(boss, Scenes.Prefab(field.Name, field.Name, parts));
        }
        boss.posEye.position = new Vector3(5, 3, 0);
        boss.timewaiting = 3;
        boss.speedbullet = 1;
        Host.SetField(boss, "healthBoss3", Scenes.Make("bar", 0, 0, "bar", typeof(Image)).GetComponent<Image>());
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
