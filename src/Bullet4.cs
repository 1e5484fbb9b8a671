/*
 * A projectile that moves along its Start-time offset to the player at
 * Boss2Controller.instance.speedbullet, and is removed by a "powerattack" trigger or about 5 s
 * after its first frame.
 */
using UnityEngine;

public class Bullet4 : MonoBehaviour
{
    public static Bullet4 instance;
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
        pos = new Vector2(player.transform.position.x - this.transform.position.x, player.transform.position.y - this.transform.position.y);
    }

    // Update is called once per frame
    void Update()
    {
        transform.Translate(pos * Time.deltaTime * Boss2Controller.instance.speedbullet);
        // Each frame calls this again; the first call already fixes the lifetime.
        Destroy(this.gameObject, 5f);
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
