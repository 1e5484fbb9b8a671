/*
 * Checks that a Kingkong enemy waits its set time, fires a stone from its firing point towards the
 * hero's position at that moment, and that the stone halves the hero's health and flashes it red.
 */
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class KingkongTests : GameTest
{
    [Fact]
    public void StoneFliesAtWhereTheHeroStoodAndCostsHalfItsHealth()
    {
        PlayerController hero = Scenes.Level(10);
        var kong = Scenes.Make("kingkong", 0, 0, "enemy", typeof(Kingkong)).GetComponent<Kingkong>();
        kong.posFire = Scenes.Child(kong.gameObject, "posFire", 0, 2);
        kong.stone = Scenes.Prefab("stone", "stoned", typeof(Stoned));
        kong.speed = 0.5f;
        kong.timewaiting = 1;

        // With timewaiting at 1 the first stone exists just after one second.
        Host.Run(1.02f);
        GameObject stone = GameObject.FindGameObjectWithTag("stoned");
        Assert.Equal(new Vector3(0, 2, 0), stone.transform.position);
        Host.Frame();
        hero.transform.position = new Vector3(-10, 0, 0);
        Host.Run(59 / 60f);
        // (5, 1, 0) lies halfway from the firing point towards where the hero stood before, not
        // towards (-10, 0, 0), so moving the hero later does not steer the stone.
        Assert.True(Vector3.Distance(new Vector3(5, 1, 0), stone.transform.position) < 0.1f);

        Host.Collide(hero.gameObject, stone);
        Assert.Equal(0.5f, hero.healthPlayer);
        Assert.Equal(new Color(1, 0, 0, 1), hero.GetComponent<SpriteRenderer>().color);
    }
}
