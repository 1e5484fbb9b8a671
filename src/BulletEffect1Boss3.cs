/*
 * A projectile that moves along its Start-time offset to the player, scaled by
 * Boss3Controller.instance.speedbullet, for about 5 s or until a "powerattack" trigger.
 */
using UnityEngine;

public class BulletEffect1Boss3 : MonoBehaviour
{
    BulletEffect1Boss3 instance;
    private GameObject player;
    Vector2 pos;
	// Use this for initialization
	void Start ()
    {
        player = GameObject.FindGameObjectWithTag("Player");
        // Longer offsets give faster flight, since the vector is used as is.
        pos = new Vector2(player.transform.position.x - this.transform.position.x, player.transform.position.y - this.transform.position.y);
    }
	
	// Update is called once per frame
	void Update ()
    {
        transform.Translate(pos * Time.deltaTime * Boss3Controller.instance.speedbullet);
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
