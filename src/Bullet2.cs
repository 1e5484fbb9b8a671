/*
 * A projectile aimed at the player's position when it starts, moved by that offset times
 * Flyingcannon.instance.speedbullet, spinning its first child, and removed by a "powerattack"
 * trigger or after about 5 s.
 */
using UnityEngine;

public class Bullet2 : MonoBehaviour
{
	public static Bullet2 instance;
    private Vector2 pos;
    private GameObject player;
    private Quaternion initial;
    private Quaternion target;
	// Use this for initialization
    void Awake()
    {
        instance = this;
    }
	void Start ()
    {
        player = GameObject.FindGameObjectWithTag("Player");
        pos = new Vector2(player.transform.position.x - this.transform.position.x, player.transform.position.y - this.transform.position.y);
    }
	
	// Update is called once per frame
	void Update ()
    {
        transform.GetChild(0).eulerAngles = new Vector3(0, 0, this.transform.GetChild(0).eulerAngles.z + 50);
        transform.Translate(pos * Time.deltaTime * Flyingcannon.instance.speedbullet);
        // Runs every frame, but the call on the first frame already schedules removal about 5 s
        // after that frame.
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
