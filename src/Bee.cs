/*
 * Drives a flying enemy that waits until the player passes Pos1's x, then shuttles between the
 * player's current position and pos2. Update's status field picks the target. The switch toward
 * pos2 needs the enemy within 0.03 units of the player, and the switch back needs it within 0.05
 * units of pos2. Player or "run" contact hurts the player through PlayerController.instance, with
 * Dayluilai called for 3 seconds. Any of the four attack tags plays hit effects and removes this
 * enemy after 0.3 seconds.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class Bee : MonoBehaviour
{
    /// <summary>
    /// Set in Awake, so with several Bees only the last one to wake is reachable here.
    /// </summary>
    public static Bee instance;
    /// <summary>
    /// 0 chases the player and 1 returns to pos2.
    /// </summary>
    int status = 0;
    Animator aniBat;
    public Transform pos2;
    /// <summary>
    /// The player's x reaching this x sets temp, and that check repeats every frame.
    /// </summary>
    public Transform Pos1;
    public GameObject player;
    Vector3 delta;
    /// <summary>
    /// Cleared by Player contact, but Update sets it again while the player stays past Pos1.
    /// </summary>
    public bool temp;

    /// <summary>
    /// Movement speed per second; at step 5 and 30 fps each frame moves about 0.17 units.
    /// </summary>
    public float step;

    public GameObject effectvacham;
    public GameObject effectchem;
    public GameObject effectNo;
    // Start is called before the first frame update
    private void Awake()
    {
        instance = this;
    }
    void Start()
    {
        temp = false;
        aniBat = GetComponent<Animator>();
    }

    // Update is called once per frame
    void Update()
    {
        if (player.transform.position.x >= Pos1.position.x)
        {
            temp = true;
        }
        if (temp)
        {
            if (status == 0)
            {
                // Re-reading the player's position every frame makes the chase follow the player.
                delta = player.gameObject.transform.position;
                transform.position = Vector3.MoveTowards(transform.position, delta, step * Time.deltaTime);
                // This tolerance is much tighter than Bat's 0.1, so the Bee must come almost onto
                // the player before turning back; MoveTowards lands on the target once within one
                // step.
                if (Vector3.Distance(delta, transform.position) <= 0.03f)
                {
                    status = 1;
                }
            }
            // A separate if, so the first step back toward pos2 happens in the same frame the
            // chase ends.
            if (status == 1)
            {
                transform.position = Vector3.MoveTowards(transform.position, pos2.position, step * Time.deltaTime);
                if (Vector3.Distance(pos2.position, transform.position) < 0.05f)
                {
                    status = 0;
                }
            }
        }
    }
    private void OnCollisionEnter2D(Collision2D collision)
    {
        if (collision.gameObject.tag == "Player")
        {
            // Any player contact sends the Bee back toward pos2.
            status = 1;
            GameObject gameEft = Instantiate(effectvacham, collision.gameObject.transform.position, Quaternion.identity);
            Destroy(gameEft, 1f);
            // A player at or right of the enemy's x plays "Hurt1", otherwise "Hurt".
            if (collision.gameObject.transform.position.x >= this.transform.position.x)
            {
                PlayerController.instance.ani.Play("Hurt1");
                PlayerController.instance.Dayluilai(3f, transform);
                PlayerController.instance.left = false;
                PlayerController.instance.right = false;
            }
            else
            {
                PlayerController.instance.ani.Play("Hurt");
                PlayerController.instance.Dayluilai(3f, transform);
                PlayerController.instance.left = false;
                PlayerController.instance.right = false;
            }
            PlayerController.instance.SetHealth(0.1f);
            PlayerController.instance.ChangeColorBG(collision.gameObject);
            // Stops movement only until the next Update, which re-sets the flag if the player is
            // still past Pos1.
            temp = false;
        }
        // Same hurt reaction as the Player tag, but the Bee's status and temp stay unchanged.
        if (collision.gameObject.tag == "run")
        {
            GameObject gameEft = Instantiate(effectvacham, collision.gameObject.transform.position, Quaternion.identity);
            Destroy(gameEft, 1f);
            if (collision.gameObject.transform.position.x >= this.transform.position.x)
            {
                PlayerController.instance.ani.Play("Hurt1");
                PlayerController.instance.Dayluilai(3f, transform);
                PlayerController.instance.left = false;
                PlayerController.instance.right = false;
            }
            else
            {
                PlayerController.instance.ani.Play("Hurt");
                PlayerController.instance.Dayluilai(3f, transform);
                PlayerController.instance.left = false;
                PlayerController.instance.right = false;
            }
            PlayerController.instance.SetHealth(0.1f);
            PlayerController.instance.ChangeColorBG(collision.gameObject);
        }
        // A GameObject has one tag, so at most one branch runs per contact.
        if (collision.gameObject.tag == "playerattack")
        {
            Vector3 effen = new Vector3(transform.position.x, transform.position.y + 0.5f, transform.position.z);
            GameObject gameEft = Instantiate(effectchem, effen, Quaternion.identity);
            // QuaiNo reads gameEft's position after 0.2 seconds, before both objects are destroyed
            // at 0.3 seconds.
            StartCoroutine(QuaiNo(gameEft.transform));
            Destroy(gameEft, 0.3f);
            Destroy(gameObject, 0.3f);
            PlayerController.instance.ani.SetBool("isGround", true);
            PlayerController.instance.ani.SetBool("isJump", false);
            player.GetComponent<Rigidbody2D>().bodyType = RigidbodyType2D.Dynamic;
            Debug.Log("here1");

        }
        if (collision.gameObject.tag == "jumpattack")
        {
            Vector3 effen = new Vector3(transform.position.x, transform.position.y + 0.5f, transform.position.z);
            GameObject gameEft = Instantiate(effectchem, effen, Quaternion.identity);
            StartCoroutine(QuaiNo(gameEft.transform));
            Destroy(gameEft, 0.3f);
            Destroy(gameObject, 0.3f);

            PlayerController.instance.ani.SetBool("isGround", true);
            PlayerController.instance.ani.SetBool("isJump", false);
            player.GetComponent<Rigidbody2D>().bodyType = RigidbodyType2D.Dynamic;
            Debug.Log("here1");

        }

        if (collision.gameObject.tag == "powerattack")
        {
            Vector3 effen = new Vector3(transform.position.x, transform.position.y + 0.5f, transform.position.z);
            GameObject gameEft = Instantiate(effectchem, effen, Quaternion.identity);
            StartCoroutine(QuaiNo(gameEft.transform));
            Destroy(gameEft, 0.3f);
            Destroy(gameObject, 0.3f);
            player.GetComponent<Rigidbody2D>().bodyType = RigidbodyType2D.Dynamic;
            Debug.Log("here1");
            PlayerController.instance.ani.SetBool("isGround", true);
            PlayerController.instance.ani.SetBool("isJump", false);

        }
        if (collision.gameObject.tag == "shuriken")
        {
            Vector3 effen = new Vector3(transform.position.x, transform.position.y + 0.5f, transform.position.z);
            GameObject gameEft = Instantiate(effectchem, effen, Quaternion.identity);
            StartCoroutine(QuaiNo(gameEft.transform));
            Destroy(gameEft, 0.3f);
            Destroy(gameObject, 0.3f);
            // Only the shuriken is destroyed along with the enemy; other attack objects remain.
            Destroy(collision.gameObject);
            player.GetComponent<Rigidbody2D>().bodyType = RigidbodyType2D.Dynamic;
            PlayerController.instance.ani.SetBool("isGround", true);
            PlayerController.instance.ani.SetBool("isJump", false);
        }
    }
    /// <summary>
    /// Makes the player's body Static; change turns it back to Dynamic after 0.1 seconds.
    /// </summary>
    void Dayluilai()
    {
        player.GetComponent<Rigidbody2D>().bodyType = RigidbodyType2D.Static;
        StartCoroutine(change());
    }
    /// <summary>
    /// Waits 0.1 seconds of scaled time, then restores the player's body to Dynamic.
    /// </summary>
    IEnumerator change()
    {
        yield return new WaitForSeconds(0.1f);
        player.GetComponent<Rigidbody2D>().bodyType = RigidbodyType2D.Dynamic;
        Debug.Log("here1");
    }
    /// <summary>
    /// After 0.2 seconds, spawns effectNo at pos and removes it 0.2 seconds later.
    /// </summary>
    IEnumerator QuaiNo(Transform pos)
    {
        yield return new WaitForSeconds(0.2f);
        Debug.Log("@@");
        GameObject obj = Instantiate(effectNo, pos.position, Quaternion.identity);
        Destroy(obj, 0.2f);

    }
}
