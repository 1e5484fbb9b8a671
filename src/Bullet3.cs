/*
 * A projectile that moves along the offset from itself to the player taken at Start, scaled by
 * Boss1Controller.instance.speedbullet3, without spinning; a "powerattack" trigger or about 15 s
 * ends it.
 */
using UnityEngine;

public class Bullet3 : MonoBehaviour
{
    public static Bullet3 instance;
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
        // The offset is not normalised: 3 units away at speedbullet3 2 gives 6 units per second.
        pos = new Vector2(player.transform.position.x - this.transform.position.x, player.transform.position.y - this.transform.position.y);
    }

    // Update is called once per frame
    void Update()
    {
        transform.Translate(pos * Time.deltaTime * Boss1Controller.instance.speedbullet3);
        Destroy(this.gameObject, 15f);
    }
    private void OnTriggerEnter2D(Collider2D collision)
    {
        if (collision.gameObject.tag == "powerattack")
        {
            Destroy(this.gameObject);
            Debug.Log("here1");
        }
    }
}
