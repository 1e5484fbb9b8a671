/*
 * Drives each boss through the host's frame loop and checks its animation loop, the shots, effects
 * and helpers it spawns, the damage it takes and deals, and the win. Each test builds its boss
 * with GameTest.Boss, which fills every unset field with a marker or a tagged prefab. Results are
 * then read only through tags, fields and animator states. States, Seen and Host.Run all advance
 * time, so each assert depends on the time already run before it. HitsContactAndWin ends each test
 * that beats a boss, and Boss3 gives every Boss3 test the same eye position and timing.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using Xunit;

public class BossTests : GameTest
{
    readonly PlayerController hero;

    public BossTests()
    {
        Scenes.SelectLevel();
        hero = Scenes.Level(-5);
        // The base constructor has already cleared PlayerPrefs, so idlv starts at 3 here, and the
        // win's check for 4 shows it went up by exactly one.
        PlayerPrefs.SetInt("idlv", 3);
    }

    /// <summary>
    /// The states that the animator plays over the coming seconds, in order.
    /// </summary>
    static List<string> States(MonoBehaviour boss, float seconds)
    {
        var states = new List<string>();
        // Runs seconds / Host.step frames, truncated, and reads the animator state after each one.
        for (int i = (int)(seconds / Host.step); i > 0; i--)
        {
            Host.Frame();
            string state = boss.GetComponent<Animator>().state;
            // Only changes are kept. A state held over many frames is listed once and null states
            // are skipped. A state that comes back after another, as skill2 does at the end of
            // Boss1's loop, is listed again.
            if (state != null && (states.Count == 0 || states[^1] != state)) states.Add(state);
        }
        return states;
    }

    /// <summary>
    /// Touching the boss costs the hero 0.2, or 0.1 where given; attacks with the tag then land
    /// until the win shows, which asks for an ad, raises progress and stops time.
    /// </summary>
    void HitsContactAndWin(MonoBehaviour boss, string attack, float contact = 0.2f)
    {
        Host.Collide(boss.gameObject, hero.gameObject);
        // Precision 4 rounds both values to four decimals, so float error in 1 - 0.2 does not fail
        // the check.
        Assert.Equal(1 - contact, hero.healthPlayer, 4);
        string console = Console(() =>
        {
            // Hits until the win screen shows, at most 250 times; a boss still alive after that
            // fails the asserts below instead of looping on.
            for (int i = 0; i < 250 && !hero.wingame.activeSelf; i++) Host.Collide(boss.gameObject, Hit(attack));
        });
        Assert.Contains("full-screen ad requested", console);
        Assert.Equal((true, 4, 0f), (hero.wingame.activeSelf, PlayerPrefs.GetInt("idlv"), Time.timeScale));
        Assert.Equal(0f, GameObject.FindGameObjectWithTag("bar").GetComponent<UnityEngine.UI.Image>().fillAmount);
    }

    [Fact]
    public void Boss1LoopsItsAttacksSummonsHelpersFiresSkill3AndCanBeBeaten()
    {
        var boss = Boss<Boss1Controller>(hero);
        // Seen collects distinct objects, so this demands exactly one effectskill2 object within
        // the first 2 seconds.
        Assert.Single(Seen("effectskill2", 2));
        Assert.Equal("skill2", boss.GetComponent<Animator>().state);
        Assert.Equal(new[] { "skill2", "run", "skill1", "moveback", "stand1", "skill3", "jump1", "skill2" }, States(boss, 15));

        // Calls the boss's methods by name, so the summon and the skill3 shot start now instead of
        // at their place in the loop.
        boss.SendMessage("createBigAndRun");
        boss.SendMessage("Effectskill3");
        Host.Run(0.5f);
        Host.Collide(GameObject.FindGameObjectWithTag("bigEneny"), Hit("shuriken"));
        Host.Run(0.8f);
        // After the shuriken hit, one bigEneny and two runEneny are expected in the scene.
        Assert.Equal((1, 2), (GameObject.FindGameObjectsWithTag("bigEneny").Length, GameObject.FindGameObjectsWithTag("runEneny").Length));
        Assert.Equal(new[] { "skill2", "run" }, States(boss, 1.5f));
        Assert.Equal(boss.poseffectskill3.position, GameObject.FindGameObjectWithTag("effectskill3").transform.position);

        var sword = Hit("playerattack", 3);
        Host.Collide(boss.gameObject, sword);
        // The sword made at x 3 is expected at x 1 after the hit, and one sword hit leaves boss
        // health at 0.95.
        Assert.Equal((0.95f, 1f), (boss.HealthBoss1, sword.transform.position.x));
        HitsContactAndWin(boss, "shuriken");
    }

    [Fact]
    public void Boss2LoopsGivesTheHeroEighteenShurikensFiresAVolleyAndCanBeBeaten()
    {
        var boss = Boss<Boss2Controller>(hero);
        // Twenty seconds cover the loop from skill1 back to skill1; by then the hero holds 18
        // shurikens.
        Assert.Equal(new[] { "skill1", "skill12", "skill2", "run", "stand", "skill3", "skill1" }, States(boss, 20));
        Assert.Equal(18, hero.shurikenInt);

        boss.SendMessage("createBulletSkill3");
        Host.Run(0.55f);
        Assert.Equal(9, GameObject.FindGameObjectsWithTag("bullet").Length);

        var sword = Hit("playerattack");
        Host.Collide(boss.gameObject, sword);
        // Destroy takes effect at the end of a frame, so one more frame runs before the sword is
        // checked; a destroyed object then compares equal to null.
        Host.Frame();
        Assert.Equal(0.9f, boss.HealthBoss2, 4);
        Assert.True(sword == null);
        HitsContactAndWin(boss, "jumpattack");
    }

    [Theory]
    [InlineData(typeof(Boss4Controller))]
    [InlineData(typeof(Boss5Controller))]
    public void Bosses4And5LoopTheirAnimationsAndCanBeBeaten(Type type)
    {
        MonoBehaviour boss = Boss(type, hero);
        var loop = new[] { "skill1", "stand1", "skill12", "stand2", "skill13", "stand3", "move", "stand4", "skill2", "skill14",
            "skill21", "skill15", "stand5", "move1", "skill3", "stand6", "move2", "skill31", "stand7", "move3", "skill1" };
        // 49.5 seconds cover the twenty steps from skill1 round to skill1 again, and the same list
        // holds for both bosses.
        Assert.Equal(loop, States(boss, 49.5f));
        // These two bosses cost 0.1 on contact instead of the default 0.2.
        HitsContactAndWin(boss, "playerattack", 0.1f);
    }

    Boss3Controller Boss3()
    {
        var boss = Boss<Boss3Controller>(hero);
        // posEye is a marker that GameTest.Boss placed below the boss. Moving it to (5, 3) puts it
        // where Boss3TakesHits makes its eye object.
        boss.posEye.position = new Vector3(5, 3, 0);
        boss.timewaiting = 3;
        boss.speedbullet = 1;
        return boss;
    }

    [Fact]
    public void Boss3EyeFiresOnItsTimerThenPausesFifteenSeconds()
    {
        Boss3();
        // Seen collects distinct objects, so a second shot within 20 seconds fails this Single.
        // The next call starts a fresh list and expects exactly one effect1 object in the
        // following 2 seconds.
        var shots = Seen("effect1", 20);
        Assert.Single(shots);
        Assert.Single(Seen("effect1", 2));
    }

    [Fact]
    public void Boss3HelpersAreReleasedAtTheMarkerAndBothKilledAdvanceTheWave()
    {
        Boss3Controller boss = Boss3();
        Host.Run(21.1f);
        var helpers = GameObject.FindGameObjectsWithTag("tribe");
        // By 21.1 seconds two tribe helpers are expected, each with its Tribe script still off.
        Assert.Equal(2, helpers.Length);
        Assert.All(helpers, h => Assert.False(h.GetComponent<Tribe>().enabled));
        // Make takes name, x, y and tag, as Hit shows, so this is a posEneny marker at the origin.
        // Only the first helper touches it, yet both must come out released, with Tribe on and no
        // Rigidbody2D.
        Host.Trigger(helpers[0], Scenes.Make("marker", 0, 0, "posEneny"));
        Host.Run(2);
        Assert.All(helpers, h => Assert.True(h.GetComponent<Tribe>().enabled && h.GetComponent<Rigidbody2D>() == null));

        Host.Collide(helpers[0], Hit("playerattack"));
        Host.Collide(helpers[1], Hit("shuriken"));
        Host.Run(0.4f);
        // dem counts the helpers killed. Both are expected dead 0.4 seconds after the two hits,
        // and two seconds later the boss is back on skill1.
        Assert.Equal(2, boss.dem);
        Host.Run(2);
        Assert.Equal("skill1", boss.aniBoss.state);
    }

    static float Closing(Component moving, Transform end)
    {
        float before = Vector3.Distance(moving.transform.position, end.position);
        Host.Frame();
        // Positive when the object came nearer to end over one frame, which shows it moving toward
        // end without fixing its speed.
        return before - Vector3.Distance(moving.transform.position, end.position);
    }

    [Fact]
    public void Boss3EffectChainRunsFromItsAnimationEventBackToSkill2()
    {
        Boss3Controller boss = Boss3();
        Host.Frame();
        // One frame runs, then callStand is sent by name to start the effect chain.
        boss.SendMessage("callStand");
        Host.Run(6.9f);
        // GameTest.Boss gave every field whose name starts with effect2, effect200 among them, a
        // BulletEffect2Boss3 script, and gave effect50 an Effect50Boss3. These lookups fetch those
        // scripts.
        var fan = GameObject.FindGameObjectWithTag("effect200").GetComponent<BulletEffect2Boss3>();
        Assert.True(Closing(fan, boss.posEnd11) > 0);
        // Each step waits on the one before: exactly one effect33 within 22.6 seconds, then
        // effect4 present, effect50 closing on poseff5, and exactly one effect51 within half a
        // second.
        Assert.Single(Seen("effect33", 22.6f));
        Assert.NotNull(GameObject.FindGameObjectWithTag("effect4"));
        Assert.True(Closing(GameObject.FindGameObjectWithTag("effect50").GetComponent<Effect50Boss3>(), boss.poseff5) > 0);
        Assert.Single(Seen("effect51", 0.5f));
        Host.Run(18.5f);
        // After 18.5 more seconds the boss stands, and within 0.6 seconds more it is back on
        // skill2.
        Assert.Equal("stand", boss.aniBoss.state);
        Host.Run(0.6f);
        Assert.Equal("skill2", boss.aniBoss.state);
    }

    [Fact]
    public void Boss3TakesHitsThroughItsEyeHurtsOnContactAndCanBeBeaten()
    {
        Boss3Controller boss = Boss3();
        // The eye is made at (5, 3), the spot given to posEye, tagged eye and carrying EyeBoss3.
        var eye = Scenes.Make("eye", 5, 3, "eye", typeof(EyeBoss3));
        Host.Frame();
        var shuriken = Hit("shuriken");
        Host.Collide(eye, shuriken);
        Assert.Equal(0.99f, boss.fhealtboss3, 4);
        // A shuriken on the eye takes 0.01 from boss health and turns the shuriken's sprite red.
        // Color defines no Equals, so the colour is compared field by field, exactly.
        Assert.Equal(new Color(1, 0, 0, 1), shuriken.GetComponent<SpriteRenderer>().color);
        hero.PowerAttack(true);
        Host.Run(0.05f);
        Host.Collide(eye, GameObject.FindGameObjectWithTag("powerattack"));
        Host.Run(19);
        // The power attack started by PowerAttack(true) is found by its tag 0.05 seconds later.
        // Its hit on the eye costs 0.01 as well, leaving 0.98 after 19 seconds, with the boss on
        // skill2.
        Assert.Equal((0.98f, "skill2"), (boss.fhealtboss3, boss.aniBoss.state));
        HitsContactAndWin(boss, "playerattack");
    }
}
