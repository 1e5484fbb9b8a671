/*
 * A stationary shooter that turns to face the player and fires its bullet prefab once the player
 * has passed pos1 in x. Update accumulates time while k is true and, after timewaiting, clears k
 * and starts createBullet. That coroutine waits, plays "fire", spawns the bullet at posFire and
 * sets k again, so only one shot is in progress at a time. Bullet1 reads its speed from the static
 * instance. Attack tags destroy the shooter after 0.3 s with two effects, and contact with the
 * player calls into PlayerController.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class Canonflower : MonoBehaviour
{
    private Animator aniCanon;
    /// <summary>
    /// Set in Awake; with several shooters in a scene it holds whichever woke last, and every
    /// Bullet1 uses that one's speedbullet.
    /// </summary>
    public static Canonflower instance;
    [SerializeField]
    public Transform posFire;
    /// <summary>
    /// The player's x must reach at least this marker's x before the fire timer counts.
    /// </summary>
    public Transform pos1;
    public bool temp;
    /// <summary>
    /// Must be assigned, since Update reads its position every frame.
    /// </summary>
    public GameObject player;
    public GameObject bullet;
    /// <summary>
    /// True while no shot is in progress; it gates the timer so createBullet never runs twice at
    /// once.
    /// </summary>
    private bool k;
    /// <summary>
    /// Counts up toward timewaiting and goes back to 0 on each shot.
    /// </summary>
    public float timedelay;
    public float timewaiting;
    public float speedbullet;
    [SerializeField]
    public GameObject effectvacham;
    [SerializeField]
    public GameObject effectchem;
    [SerializeField]
    public GameObject effectNo;
    // Use this for initialization
    void Awake()
    {
        instance = this;
    }
    void Start()
    {
        temp = true;
        k = true;
        timedelay = 0f;
        aniCanon = GetComponent<Animator>();
    }

    // Update is called once per frame
    void Update()
    {
        // Time builds only while the player is past pos1 and no shot is pending, so a full cycle
        // is about timewaiting + 6 s: with timewaiting 2, shots come roughly every 8 s.
        if (player.transform.position.x >= pos1.position.x && k)
        {

            timedelay += Time.deltaTime;
            if (timedelay > timewaiting)
            {
                k = false;
                timedelay = 0f;
                StartCoroutine(createBullet());
            }
        }
        // Strictly greater: at equal x the shooter keeps the 0° facing.
        if (player.transform.position.x > this.transform.position.x)
        {
            this.transform.eulerAngles = new Vector2(0, 180);
        }
        else
        {
            this.transform.eulerAngles = new Vector2(0, 0);
        }
    }
    IEnumerator createBullet()
    {
        // 5.5 s wind-up before the animation, then 0.5 s more, so the bullet appears after "fire"
        // has started.
        yield return new WaitForSeconds(5.5f);
        aniCanon.Play("fire");
        yield return new WaitForSeconds(0.5f);
        Instantiate(bullet, posFire.transform.position, Quaternion.identity);
        // Re-enabling k lets Update time the next shot from 0.
        k = true;
    }
    private void OnCollisionEnter2D(Collision2D collision)
    {
        // Each attack tag ends the shooter the same way: an effect 0.5 units above it, a second
        // one from QuaiNo at 0.2 s, and destruction at 0.3 s, which outlasts that wait.
        if (collision.gameObject.tag == "playerattack")
        {
            Vector3 pos = new Vector3(this.transform.position.x, this.transform.position.y + 0.5f, this.transform.position.z);
            GameObject obj = Instantiate(effectchem, pos, Quaternion.identity);
            StartCoroutine(QuaiNo(obj.transform));
            Destroy(obj, 0.3f);
            Destroy(this.gameObject, 0.3f);
        }
        if (collision.gameObject.tag == "jumpattack")
        {
            Vector3 pos = new Vector3(this.transform.position.x, this.transform.position.y + 0.5f, this.transform.position.z);
            GameObject obj = Instantiate(effectchem, pos, Quaternion.identity);
            StartCoroutine(QuaiNo(obj.transform));
            Destroy(obj, 0.3f);
            Destroy(this.gameObject, 0.3f);
        }
        if (collision.gameObject.tag == "Player")
        {
            GameObject obj = Instantiate(effectvacham, collision.gameObject.transform.position, Quaternion.identity);
            Destroy(obj, 1f);
            // Player x at or right of the shooter's x plays "Hurt1", otherwise "Hurt".
            if (collision.gameObject.transform.position.x >= this.transform.position.x)
            {
                PlayerController.instance.ani.Play("Hurt1");
                PlayerController.instance.Dayluilai(3f, this.transform);
                PlayerController.instance.left = false;
                PlayerController.instance.right = false;
            }
            else
            {
                PlayerController.instance.ani.Play("Hurt");
                PlayerController.instance.Dayluilai(3f, this.transform);
                PlayerController.instance.left = false;
                PlayerController.instance.right = false;
            }
            PlayerController.instance.SetHealth(0.1f);
            PlayerController.instance.ChangeColorBG(collision.gameObject);
        }
        // Same as the "Player" branch, for objects tagged "Run".
        if (collision.gameObject.tag == "Run")
        {
            GameObject obj = Instantiate(effectvacham, collision.gameObject.transform.position, Quaternion.identity);
            Destroy(obj, 1f);
            if (collision.gameObject.transform.position.x >= this.transform.position.x)
            {
                PlayerController.instance.ani.Play("Hurt1");
                PlayerController.instance.Dayluilai(3f, this.transform);
                PlayerController.instance.left = false;
                PlayerController.instance.right = false;
            }
            else
            {
                PlayerController.instance.ani.Play("Hurt");
                PlayerController.instance.Dayluilai(3f, this.transform);
                PlayerController.instance.left = false;
                PlayerController.instance.right = false;
            }
            PlayerController.instance.SetHealth(0.1f);
            PlayerController.instance.ChangeColorBG(collision.gameObject);
        }
        if (collision.gameObject.tag == "powerattack")
        {
            Vector3 pos = new Vector3(this.transform.position.x, this.transform.position.y + 0.5f, this.transform.position.z);
            GameObject obj = Instantiate(effectchem, pos, Quaternion.identity);
            StartCoroutine(QuaiNo(obj.transform));
            Destroy(obj, 0.3f);
            Destroy(this.gameObject, 0.3f);
        }
        if (collision.gameObject.tag == "shuriken")
        {
            Vector3 pos = new Vector3(this.transform.position.x, this.transform.position.y + 0.5f, this.transform.position.z);
            GameObject obj = Instantiate(effectchem, pos, Quaternion.identity);
            StartCoroutine(QuaiNo(obj.transform));
            Destroy(obj, 0.3f);
            Destroy(this.gameObject, 0.3f);
            // The shuriken is removed at once as well.
            Destroy(collision.gameObject);
        }
    }
    IEnumerator destroy(GameObject obj)
    {
        yield return new WaitForSeconds(5f);
        Destroy(obj);
    }
    /// <summary>
    /// Reads the effect's transform 0.2 s after the hit, before its 0.3 s destroy, and spawns
    /// effectNo there for 0.2 s.
    /// </summary>
    IEnumerator QuaiNo(Transform pos)
    {
        yield return new WaitForSeconds(0.2f);
        Debug.Log("@@");
        GameObject obj = Instantiate(effectNo, pos.position, Quaternion.identity);
        Destroy(obj, 0.2f);
    }
}
