/*
 * A projectile aimed at the player's position when it starts, moved each frame at
 * Canonflower.instance.speedbullet times that offset, and removed by a "powerattack" trigger or
 * after about 5 s.
 */
using UnityEngine;

public class Bullet1 : MonoBehaviour
{
    public static Bullet1 instance;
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
        // Only the child spins, 50° per frame, so the root keeps its spawn rotation and its
        // own-space Translate keeps the captured direction.
        transform.GetChild(0).eulerAngles = new Vector3(0, 0, this.transform.GetChild(0).eulerAngles.z + 50);
        transform.Translate(pos * Time.deltaTime * Canonflower.instance.speedbullet);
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
