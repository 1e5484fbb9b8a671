/*
 * Drives the hero controller through simulated frames, keys and button calls, and checks its
 * position, facing, velocity, animation state, sounds and UI against fixed numbers. Each test
 * starts from the level scene built in the constructor, so no state carries over between tests.
 * Host advances time frame by frame or for a span of seconds, and Collide and Trigger deliver
 * contacts directly. Face turns the hero without leaving it moving, so later steps start from a
 * known facing.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class HeroTests : GameTest
{
    /// <summary>
    /// Built anew for every test, so each fact sees a fresh hero.
    /// </summary>
    readonly PlayerController hero;

    public HeroTests()
    {
        hero = Scenes.Level();
    }

    /// <summary>
    /// Looked up on each access by the "health" tag, so it reads whichever health bar the current
    /// scene holds.
    /// </summary>
    static Image Health => GameObject.FindGameObjectWithTag("health").GetComponent<Image>();

    /// <summary>
    /// Holds the direction for one frame so the hero turns, then releases both directions and runs
    /// another frame so no movement carries on.
    /// </summary>
    void Face(bool left)
    {
        if (left) hero.moveLeft(true);
        else hero.moveRight(true);
        Host.Frame();
        hero.moveLeft(false);
        hero.moveRight(false);
        Host.Frame();
    }

    [Fact]
    public void MovesByButtonOrArrowKeyFacingTheWayItGoes()
    {
        hero.moveRight(true);
        Host.Run(0.5f);
        hero.moveRight(false);
        // Half a second of holding right moves the hero 3.5 units, which is 7 units per second.
        Assert.Equal(3.5f, hero.transform.position.x, 3);
        Assert.Equal((0f, "Run"), (hero.transform.eulerAngles.y, hero.ani.state));
        Host.keys.Add(KeyCode.LeftArrow);
        // The arrow key gives the same speed the other way: 3.5 units back, ending at 0 and turned
        // to 180 degrees.
        Host.Run(0.5f);
        Assert.Equal(0f, hero.transform.position.x, 3);
        Assert.Equal(180f, hero.transform.eulerAngles.y);
    }

    [Fact]
    public void JumpsFromTheGroundBySpaceOrButtonAndWallContactGroundsIt()
    {
        Host.keys.Add(KeyCode.Space);
        Host.Frame();
        Host.keys.Clear();
        // The jump keeps 4 units per second of sideways speed in the facing direction along with
        // 12 upward.
        Assert.Equal(new Vector2(4, 12), hero.mybody.velocity);
        Assert.False(hero.isGround);
        Assert.Equal("Jump", hero.ani.state);

        // Only wall contact is delivered here, yet the hero counts as grounded afterwards.
        Host.Collide(hero.gameObject, Scenes.Make("ground", 0, -1, "wall"));
        Assert.True(hero.isGround);
        Face(left: true);
        hero.Jump(true);
        Host.Frame();
        // After turning left, the same jump carries -4 sideways.
        Assert.Equal(new Vector2(-4, 12), hero.mybody.velocity);
    }

    [Fact]
    public void AttacksOnTheGroundAndOnceInTheAirEachJump()
    {
        hero.Attack(true);
        Host.Frame();
        // The attack flag is already false after one frame, so a single press gives one attack.
        Assert.Equal(("Attack", false), (hero.ani.state, hero.attack));
        Assert.Equal("Attack", AudioManager.instance.soundSource.played[0].clip.name);

        hero.Jump(true);
        Host.Frame();
        hero.Jump(false);
        hero.Attack(true);
        Host.Frame();
        Assert.Equal("JumpAttack", hero.ani.state);
        // After PlayIdle the hero is still in the air from the same jump, so this second air
        // attack is expected to do nothing.
        hero.SendMessage("PlayIdle");
        hero.Attack(true);
        Host.Frame();
        Assert.Equal("Idle", hero.ani.state);
    }

    [Fact]
    public void ThrownStarsFlyStraightTheWayTheHeroFacesAndAreGoneAfterASecond()
    {
        Host.keys.Add(KeyCode.Mouse2);
        // Holding the key for 0.55 s throws one star and drops the count from 8 to 7.
        Host.Run(0.55f);
        Host.keys.Clear();
        Assert.Equal("7", hero.txtShu.text);
        var right = GameObject.FindGameObjectWithTag("shuriken").transform;
        Vector3 start = right.position;
        Host.Run(0.5f);
        Assert.Equal(start.y, right.position.y, 3);
        // 7.5 units in half a second is 15 units per second, with no vertical drift.
        Assert.Equal(start.x + 7.5f, right.position.x, 2);

        Face(left: true);
        hero.ThrowingSuriken(true);
        float x = right.position.x;
        Host.Run(0.2f);
        // 3 units in 0.2 s is the same 15 units per second, so a star keeps flying right after the
        // hero turns left.
        Assert.Equal(x + 3f, right.position.x, 2);
        Host.Run(0.4f);
        var left = GameObject.FindGameObjectWithTag("shuriken").GetComponent<Shurikencontroller2>().transform;
        Assert.True(left.position.x < hero.transform.position.x - 1);
        // About 1.1 s after its throw, the first star is gone.
        Assert.True(right == null);
        Face(left: false);
        hero.ThrowingSuriken(true);
        x = left.position.x;
        Host.Run(0.2f);
        // The left star keeps flying left at 15 units per second after the hero turns back right.
        Assert.Equal(x - 3f, left.position.x, 2);
        Host.Run(1);
        Assert.True(left == null);
    }

    [Fact]
    public void ShurikensRunOutAfterTheEighthStar()
    {
        var stars = new HashSet<GameObject>();
        // Nine throws 0.55 s apart, but a star can outlive one gap, so the set removes stars
        // already counted.
        for (int i = 0; i < 9; i++)
        {
            hero.ThrowingSuriken(true);
            Host.Run(0.55f);
            stars.UnionWith(GameObject.FindGameObjectsWithTag("shuriken"));
        }
        // Only eight distinct stars appear and the counter ends at 0, so the ninth throw produces
        // nothing.
        Assert.Equal(8, stars.Count);
        Assert.Equal("0", hero.txtShu.text);
    }

    [Fact]
    public void PowerStrikeShowsItsThreeEffectsAheadOfTheHero()
    {
        var seen = new List<(string, double, float)>();
        Face(left: true);
        float x = hero.transform.position.x;
        hero.PowerAttack(true);
        for (int i = 0; i < 30; i++)
        {
            Host.Frame();
            foreach (var strike in GameObject.FindGameObjectsWithTag("powerattack"))
            {
                // Rounding the offset to 3 places keeps tiny float differences from counting as
                // new effects.
                var effect = (strike.name, System.Math.Round(strike.transform.position.x - x, 3), strike.transform.localScale.x);
                if (!seen.Contains(effect)) seen.Add(effect);
            }
        }
        // Facing left, the effects appear in order 1, 1.5 and 2 units to the left, each mirrored
        // with scale -1.
        Assert.Equal(new[] { ("eff1(Clone)", -1.0, -1f), ("eff2(Clone)", -1.5, -1f), ("eff3(Clone)", -2.0, -1f) }, seen);
        Assert.Equal("PowerAttack", hero.ani.state);
    }

    [Fact]
    public void HitsCostHealthFlashTheHeroAndSomePushItAway()
    {
        var bullet = Scenes.Make("bullet", 0, 0, "bullet");
        Host.Trigger(hero.gameObject, bullet);
        Host.Frame();
        Assert.True(bullet == null);
        Assert.Equal(new Color(1, 0, 0, 1), hero.GetComponent<SpriteRenderer>().color);
        Host.Trigger(hero.gameObject, Scenes.Make("effect", 0, 0, "bulleteffect5Boss3"));
        // The fill shows half health after a bullet and a boss effect.
        Assert.Equal(0.5f, Health.fillAmount, 4);

        Host.Collide(hero.gameObject, Scenes.Make("skill", 2, 0, "skill2Boss2"));
        // Health falls to 0.3, and the skill at x = 2 pushes the hero from 0 to -1, away from it.
        Assert.Equal(0.3f, hero.healthPlayer, 4);
        Assert.Equal(-1f, hero.transform.position.x);
        Host.Run(0.6f);
        // After 0.6 s the red flash has ended.
        Assert.Equal(Color.white, hero.GetComponent<SpriteRenderer>().color);
    }

    [Fact]
    public void HealthAtZeroShowsGameOverAndAsksForAnAd()
    {
        Host.Collide(hero.gameObject, Hit("effectskill2"));
        Host.Collide(hero.gameObject, Hit("stoned"));
        Assert.False(hero.gameover.activeSelf);
        // The third hit is the one that empties health, and only it requests the ad.
        Assert.Contains("full-screen ad requested", Console(() => Host.Collide(hero.gameObject, Hit("stoned"))));
        // Game over also stops time by setting the time scale to 0.
        Assert.Equal((0f, true, 0f), (Health.fillAmount, hero.gameover.activeSelf, Time.timeScale));
        Assert.Equal("hurt3", AudioManager.instance.soundSource.played[^1].clip.name);
    }

    [Fact]
    public void DieZoneEndsTheGameAtOnceAndRemovesTheHero()
    {
        Host.Trigger(hero.gameObject, Hit("die"));
        // Health stays at 1 while the bar shows 0, so this zone bypasses the damage path.
        Assert.Equal((1f, 0f), (hero.healthPlayer, Health.fillAmount));
        Assert.Equal((true, false, 0f), (hero.gameover.activeSelf, hero.gameObject.activeSelf, Time.timeScale));
    }

    [Fact]
    public void FinishShowsTheWinAsksForAnAdAndRaisesProgress()
    {
        Scenes.SelectLevel();
        PlayerPrefs.SetInt("idlv", 1);
        var finish = Hit("finish");
        Assert.Contains("full-screen ad requested", Console(() => Host.Trigger(hero.gameObject, finish)));
        // Finishing from progress 1 raises the stored progress to 2.
        Assert.Equal((true, 2), (hero.wingame.activeSelf, PlayerPrefs.GetInt("idlv")));
        Assert.Equal("wingame", AudioManager.instance.soundSource.played[^1].clip.name);
        Host.Frame();
        // The finish object is destroyed but only disappears after the next frame.
        Assert.True(finish == null);
    }

    [Fact]
    public void ForcePadThrowsTheHeroUp()
    {
        hero.force = 9;
        hero.mybody.velocity = new Vector2(3, 0);
        Host.Trigger(hero.gameObject, Hit("PosForce"));
        // The pad replaces the velocity entirely: sideways speed is dropped and the upward speed
        // equals force.
        Assert.Equal(new Vector2(0, 9), hero.mybody.velocity);
    }

    [Fact]
    public void CameraFollowsTheHeroOnXAndY()
    {
        var camera = Scenes.Make("camera", 0, 0, "MainCamera", typeof(Follow));
        camera.transform.position = new Vector3(0, 0, -10);
        camera.GetComponent<Follow>().objectToFollow = hero.gameObject;
        hero.transform.position = new Vector3(10, 2, 0);
        Host.Run(0.5f);
        // After half a second the camera is part way to x = 10, so it eases towards the hero
        // rather than jumping.
        Assert.InRange(camera.transform.position.x, 5, 9);
        Host.Run(2);
        // The camera settles on the hero's x and y and keeps its own z of -10.
        Assert.True(Vector3.Distance(new Vector3(10, 2, -10), camera.transform.position) < 0.1f);
    }
}
