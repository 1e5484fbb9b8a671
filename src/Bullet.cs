/*
 * A projectile that flies toward where the player stood at its Start, scaled by
 * Flower.instance.speedbullet, spins its first child, and dies on a "powerattack" trigger or after
 * about 5 s.
 */
using UnityEngine;

public class Bullet : MonoBehaviour
{
    public static Bullet instance;
    private Vector2 pos;
    private GameObject player;
    private Quaternion initial;
    private Quaternion target;
    // Use this for initialization
    void Awake()
    {
        instance = this;
    }
    void Start()
    {
        player = GameObject.FindGameObjectWithTag("Player");
        // Not normalised, so speed grows with the starting distance: a player 4 units away at
        // speedbullet 1 gives 4 units per second.
        pos = new Vector2(player.transform.position.x - this.transform.position.x, player.transform.position.y - this.transform.position.y);
    }

    // Update is called once per frame
    void Update()
    {
        transform.GetChild(0).eulerAngles = new Vector3(0, 0, this.transform.GetChild(0).eulerAngles.z + 50);
        transform.Translate(pos * Time.deltaTime * Flower.instance.speedbullet);
        Destroy(this.gameObject, 5f);
    }
    private void OnTriggerEnter2D(Collider2D collision)
    {
        if(collision.gameObject.tag=="powerattack")
        {
            Destroy(this.gameObject);
            Debug.Log("here1");
        }
    }
}
