/*
 * A projectile that moves each frame along the offset from itself to the player, captured once at
 * Start and scaled by Kingkong's current speed. It removes any shuriken it touches.
 */
using UnityEngine;

public class Stoned : MonoBehaviour
{
    public static Stoned instance;
    Vector2 pos;
    GameObject player;
    Quaternion initial, target;

    // Start is called before the first frame update
    private void Awake()
    {
        instance = this;
    }
    void Start()
    {

        player = GameObject.FindGameObjectWithTag("Player");
        // The offset is not normalized, so a player twice as far away makes the stone travel twice
        // as fast.
        pos = new Vector2(player.transform.position.x - transform.position.x, player.transform.position.y - transform.position.y);

       
    }

    // Update is called once per frame
    void Update()     
    {
        // Translate works in local space, so the stone's own rotation affects the direction.
        transform.Translate(pos * Time.deltaTime * Kingkong.instance.speed);
        // The stone is removed about 6 s after its first Update.
        Destroy(gameObject, 6);
    }
    private void OnCollisionEnter2D(Collision2D collision)
    {
        if (collision.gameObject.tag == "shuriken")
        {
            Destroy(collision.gameObject);
        }
    }
    
}
