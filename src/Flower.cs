/*
 * A stationary enemy that faces the player and, once the player's x passes pos1, fires its bullet
 * prefab on a timer. Update adds frame time while k is true and, once past timewaiting, clears k
 * and starts createBullet. That coroutine plays "flower", spawns the bullet at posFire and sets k
 * back, so shots never overlap. Bullet takes its speed from the static instance. Attack tags
 * remove the enemy after 0.3 s with two effects, and touching the player calls into
 * PlayerController.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class Flower : MonoBehaviour
{
    private Animator aniFlower;
    /// <summary>
    /// Assigned in Awake; if several exist, the last to wake is the one every Bullet reads
    /// speedbullet from.
    /// </summary>
    public static Flower instance;
    [SerializeField]
    public Transform posFire;
    /// <summary>
    /// The fire timer only runs once the player's x is at or past this marker's x.
    /// </summary>
    public Transform pos1;
    public bool temp;
    /// <summary>
    /// Must be set in the Inspector; Update dereferences it every frame.
    /// </summary>
    public GameObject player;
    public GameObject bullet;
    /// <summary>
    /// Cleared while a shot is pending and set again after spawning, so only one createBullet runs
    /// at a time.
    /// </summary>
    private bool k;
    public float timedelay;
    /// <summary>
    /// Seconds of accumulated time, compared with a strict greater-than, before a shot starts.
    /// </summary>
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
        aniFlower = GetComponent<Animator>();
    }

    // Update is called once per frame
    void Update()
    {
        // No time builds while k is false, so a cycle is about timewaiting + 2.5 s: with
        // timewaiting 1, roughly every 3.5 s.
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
        // Turns 180° about y to face a player on its right; equal x keeps 0°.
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
        Debug.Log("@@");
        // 2 s before the animation, then 0.5 s more before the bullet spawns.
        yield return new WaitForSeconds(2f);
        aniFlower.Play("flower");
        yield return new WaitForSeconds(0.5f);
        Instantiate(bullet, posFire.transform.position, Quaternion.identity);
        // Lets Update start timing the next shot from 0.
        k = true;
    }
    private void OnCollisionEnter2D(Collision2D collision)
    {
        // Every attack tag ends the enemy the same way: an effect 0.5 units above it, a follow-up
        // from QuaiNo at 0.2 s, and destruction at 0.3 s, after that wait.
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
            // Side test for the hurt animation: player at or right of this x gets "Hurt1",
            // otherwise "Hurt".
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
        // Identical to the "Player" branch, for the "Run" tag.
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
            // The shuriken is also removed immediately.
            Destroy(collision.gameObject);
        }
    }
    IEnumerator destroy(GameObject obj)
    {
        yield return new WaitForSeconds(5f);
        Destroy(obj);
    }
    /// <summary>
    /// After 0.2 s, while the 0.3 s-lived effect still exists, spawns effectNo at its position for
    /// 0.2 s.
    /// </summary>
    IEnumerator QuaiNo(Transform pos)
    {
        yield return new WaitForSeconds(0.2f);
        Debug.Log("@@");
        GameObject obj = Instantiate(effectNo, pos.position, Quaternion.identity);
        Destroy(obj, 0.2f);
    }
}
