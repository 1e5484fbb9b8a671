/*
 * Checks the ordinary enemies and their shots in level 3. Walkers patrol between two markers,
 * divers lunge at the hero and fall back, and turrets fire once the hero passes a marker; the
 * aimed shots check covers turrets and bosses alike. The enemy type arrives as a test parameter,
 * so the helpers set its public fields by name through reflection, and a field that a type lacks
 * is skipped through ?.. Each test runs frames on the host, checks positions, facing, the hero's
 * health and effects found by tag, and ends with the enemy killed.
 */
using System;
using UnityEngine;
using Xunit;

public class EnemyTests : GameTest
{
    readonly PlayerController hero;

    public EnemyTests()
    {
        hero = Scenes.Level(3);
    }

    [Theory]
    [InlineData(typeof(Big))]
    [InlineData(typeof(Run))]
    [InlineData(typeof(Org))]
    [InlineData(typeof(Tribe))]
    public void WalkersTurnAtTheirBoundsHurtOnContactAndDieToAttacks(System.Type type)
    {
        // The walker starts at x -2, left of its min marker at -1, with max at 5 and speed 2.
        MonoBehaviour walker = Scenes.Enemy(type, hero.gameObject, -2);
        type.GetField("min").SetValue(walker, Scenes.Make("min", -1).transform);
        type.GetField("max").SetValue(walker, Scenes.Make("max", 5).transform);
        type.GetField("speed").SetValue(walker, 2f);
        Host.Run(0.55f);
        float x = walker.transform.position.x;
        Host.Frame();
        Assert.Equal(180f, walker.transform.eulerAngles.y);
        // One frame after 0.55 seconds it must face y 180 and head to larger x. The check accepts
        // a move or a positive Rigidbody2D velocity, so it holds whether the walker moves itself
        // or through physics.
        Assert.True(walker.transform.position.x > x || walker.GetComponent<Rigidbody2D>().velocity.x > 0);

        Vector3 contact = hero.transform.position;
        Host.Collide(walker.gameObject, hero.gameObject);
        Assert.Equal(0.9f, hero.healthPlayer, 4);
        // Contact costs 0.1 health, and the effectvacham effect is expected where the hero stood;
        // Vector3 equality here is the 1e-5 approximate check.
        Assert.Equal(contact, GameObject.FindGameObjectWithTag("effectvacham").transform.position);

        Host.Collide(walker.gameObject, Hit("playerattack"));
        Assert.NotNull(GameObject.FindGameObjectWithTag("effectchem"));
        // Exactly one effectNo is expected within 0.35 seconds, and by then the walker is
        // destroyed, so it compares equal to null.
        Assert.Single(Seen("effectNo", 0.35f));
        Assert.True(walker == null);
    }

    /// <summary>
    /// An enemy at x that watches the markers named by its fields: pos1 or Pos1 at x 2, pos2 where
    /// it starts.
    /// </summary>
    MonoBehaviour Watcher(Type type, float x, float y)
    {
        MonoBehaviour enemy = Scenes.Enemy(type, hero.gameObject, x, y);
        (type.GetField("Pos1") ?? type.GetField("pos1")).SetValue(enemy, Scenes.Make("Pos1", 2).transform);
        // Whichever of Pos1 and pos1 the type declares gets the marker at x 2. A type without pos2
        // or step skips them, because GetField then gives null.
        type.GetField("pos2")?.SetValue(enemy, Scenes.Make("pos2", x, y).transform);
        type.GetField("step")?.SetValue(enemy, 4f);
        return enemy;
    }

    static float Distance(Component a, Component b) => Vector3.Distance(a.transform.position, b.transform.position);

    [Theory]
    [InlineData(typeof(Bat), "shuriken")]
    [InlineData(typeof(Bat1), "shuriken")]
    [InlineData(typeof(Bee), "shuriken")]
    [InlineData(typeof(Jelly), "jumpattack")]
    public void DiversLungeAtTheHeroFallBackHurtOnContactAndDieToAttacks(Type type, string attack)
    {
        // The diver starts at (7, 3), with pos2 on that spot and Pos1 at x 2.
        MonoBehaviour diver = Watcher(type, 7, 3);
        Transform pos2 = (Transform)type.GetField("pos2").GetValue(diver);
        Host.Run(0.5f);
        // Precision 1 rounds both values to one decimal, so after half a second the diver must be
        // within about 0.05 of 3 units from the hero.
        Assert.Equal(3f, Distance(diver, hero), 1);
        Host.Run(1.5f);
        float back = Distance(diver, pos2);
        Host.Frame();
        // After 1.5 seconds more it is falling back: nearer pos2 after one frame, and already
        // closer than 3.
        Assert.True(Distance(diver, pos2) < back && back < 3);

        float x = hero.transform.position.x;
        Host.Collide(diver.gameObject, hero.gameObject);
        Assert.Equal(0.9f, hero.healthPlayer, 4);
        // Contact moves the hero along x for every diver except Bat1, which leaves the hero's x
        // unchanged.
        Assert.Equal(type != typeof(Bat1), hero.transform.position.x != x);

        var hit = Hit(attack);
        Host.Collide(diver.gameObject, hit);
        Assert.NotNull(GameObject.FindGameObjectWithTag("effectchem"));
        Assert.Single(Seen("effectNo", 0.35f));
        // A shuriken is expected to go with the diver; a jumpattack is not checked.
        Assert.True(diver == null && (attack != "shuriken" || hit == null));
    }

    MonoBehaviour Turret(Type type, Type shot, float x)
    {
        MonoBehaviour turret = Watcher(type, x, 0);
        // The posFire child sits one unit above the turret. The bullet prefab, tagged bullet,
        // carries the shot's script and a sprite child.
        type.GetField("posFire").SetValue(turret, Scenes.Child(turret.gameObject, "posFire", 0, 1));
        var bullet = Scenes.Prefab("bullet", "bullet", shot);
        Scenes.Child(bullet, "sprite", 0);
        type.GetField("bullet").SetValue(turret, bullet);
        type.GetField("timewaiting").SetValue(turret, 1f);
        // Speed 0.5 is the value the path checks in the tests below read back.
        type.GetField("speedbullet").SetValue(turret, 0.5f);
        return turret;
    }

    [Theory]
    [InlineData(typeof(Flower), typeof(Bullet), 3.5f)]
    [InlineData(typeof(Canonflower), typeof(Bullet1), 7)]
    [InlineData(typeof(Flyingcannon), typeof(Bullet2), 3)]
    public void TurretsFaceTheHeroAndFireOnTheirTimerOncePastPos1(Type type, Type shot, float cycle)
    {
        MonoBehaviour turret = Turret(type, shot, 8);
        hero.transform.position = new Vector3(1, 0, 0);
        // With the hero at x 1, left of Pos1 at 2, ten seconds pass with no bullet and the turret
        // still at y 0.
        Host.Run(10);
        Assert.Null(GameObject.FindGameObjectWithTag("bullet"));
        Assert.Equal(0f, turret.transform.eulerAngles.y);

        hero.transform.position = new Vector3(10, 0, 0);
        // Once the hero is at x 10, the turret turns to y 180 but holds fire for cycle - 0.1
        // seconds. The first bullet comes within the next 0.15, so for Flower it appears between
        // 3.4 and 3.55 seconds.
        Host.Run(cycle - 0.1f);
        Assert.Equal(180f, turret.transform.eulerAngles.y);
        Assert.Null(GameObject.FindGameObjectWithTag("bullet"));
        Host.Run(0.15f);
        FliesAtTheHero(GameObject.FindGameObjectWithTag("bullet"), hero, 0.5f);

        Host.Collide(turret.gameObject, Hit("powerattack"));
        // 0.35 seconds after a powerattack hit, the turret is gone.
        Host.Run(0.35f);
        Assert.True(turret == null);
    }

    [Theory]
    [InlineData(typeof(Flower), typeof(Bullet), "bullet", "speedbullet", 5)]
    [InlineData(typeof(Canonflower), typeof(Bullet1), "bullet", "speedbullet", 5)]
    [InlineData(typeof(Flyingcannon), typeof(Bullet2), "bullet", "speedbullet", 5)]
    [InlineData(typeof(Boss1Controller), typeof(Bullet3), "effectskill3", "speedbullet3", 15)]
    [InlineData(typeof(Boss2Controller), typeof(Bullet4), "bullet", "speedbullet", 5)]
    [InlineData(typeof(Boss3Controller), typeof(BulletEffect1Boss3), "effect1", "speedbullet", 5)]
    public void AimedShotsFlyAtWhereTheHeroStoodAtTheirShootersSpeedAndEnd(Type type, Type shot, string prefab, string speed, float lifetime)
    {
        // Boss types are built by GameTest.Boss, the rest as turrets at x 8.
        MonoBehaviour shooter = type.Name.StartsWith("Boss") ? Boss(type, hero) : Turret(type, shot, 8);
        type.GetField(speed).SetValue(shooter, 0.5f);
        Host.Frame();
        var original = (GameObject)type.GetField(prefab).GetValue(shooter);
        // The prefab comes from the shooter's own field and must carry the expected shot script.
        Assert.NotNull(original.GetComponent(shot));
        GameObject first = UnityEngine.Object.Instantiate(original, new Vector3(0, 2, 0), Quaternion.identity);
        FliesAtTheHero(first, hero, (float)type.GetField(speed).GetValue(shooter));
        // FliesAtTheHero has already run 31/60 s, so the shot must exist at about lifetime - 0.08
        // seconds and be gone by about lifetime + 0.12; for Boss1's 15 that is 14.92 and 15.12.
        Host.Run(lifetime - 0.6f);
        Assert.False(first == null);
        Host.Run(0.2f);
        Assert.True(first == null);

        GameObject second = UnityEngine.Object.Instantiate(original, new Vector3(0, 2, 0), Quaternion.identity);
        Host.Frame();
        // The frames on both sides let the shot run once before the trigger, and then let its
        // end-of-frame destroy take effect.
        Host.Trigger(second, Hit("powerattack"));
        Host.Frame();
        Assert.True(second == null);
    }
}
