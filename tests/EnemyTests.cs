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
        var walker = (MonoBehaviour)typeof(Scenes).GetMethod("Enemy").MakeGenericMethod(type).Invoke(null, new object[] { hero.gameObject, -2f, 0f, "enemy", false });
        type.GetField("min").SetValue(walker, Scenes.Make("min", -1).transform);
        type.GetField("max").SetValue(walker, Scenes.Make("max", 5).transform);
        type.GetField("speed").SetValue(walker, 2f);
        Host.Run(0.55f);
        float x = walker.transform.position.x;
        Host.Frame();
        Assert.Equal(180f, walker.transform.eulerAngles.y);
        Assert.True(walker.transform.position.x > x || walker.GetComponent<Rigidbody2D>().velocity.x > 0);

        Vector3 contact = hero.transform.position;
        Host.Collide(walker.gameObject, hero.gameObject);
        Assert.Equal(0.9f, hero.healthPlayer, 4);
        Assert.Equal(contact, GameObject.FindGameObjectWithTag("effectvacham").transform.position);

        Host.Collide(walker.gameObject, Hit("playerattack"));
        Assert.NotNull(GameObject.FindGameObjectWithTag("effectchem"));
        Assert.Single(Seen("effectNo", 0.35f));
        Assert.True(walker == null);
    }
}
