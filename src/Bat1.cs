/*
 * Runs the same chase-and-retreat enemy as Bat, moving between the player and pos2 once the player
 * passes Pos1's x. Update switches status between 0 and 1 at a 0.1 unit tolerance. Contact with
 * the player or a "run" object plays a hurt animation, clears PlayerController's left and right
 * flags and calls SetHealth and ChangeColorBG. This class makes no Dayluilai call on contact. Any
 * of the four attack tags spawns effects and destroys the enemy after 0.3 seconds.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class Bat1 : MonoBehaviour
{
    /// <summary>
    /// Awake sets this, so it refers to the most recently awakened Bat1 only.
    /// </summary>
    public static Bat1 instance;
    /// <summary>
    /// 0 means moving toward the player and 1 means moving toward pos2.
    /// </summary>
    int status = 0;
    Animator aniBat;
    public Transform pos2;
    /// <summary>
    /// Update starts movement once the player's x reaches this x, and re-checks it every frame.
    /// </summary>
    public Transform Pos1;
    public GameObject player;
    Vector3 delta;
    /// <summary>
    /// Cleared on Player contact, but set again by the next Update if the player is still past
    /// Pos1.
    /// </summary>
    public bool temp;

    /// <summary>
    /// Units per second; multiplied by Time.deltaTime so distance per frame follows frame time.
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
                // The target is the player's position in this frame, so the path bends as the
                // player moves.
                delta = player.gameObject.transform.position;
                transform.position = Vector3.MoveTowards(transform.position, delta, step * Time.deltaTime);
                // Switches to retreat within 0.1 units; the retreat check below can then run in
                // the same frame.
                if (Vector3.Distance(delta, transform.position) < 0.1f)
                {
                    status = 1;
                }
            }
            if (status == 1)
            {
                transform.position = Vector3.MoveTowards(transform.position, pos2.position, step * Time.deltaTime);
                if (Vector3.Distance(pos2.position, transform.position) < 0.1f)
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
            // Contact forces a retreat to pos2 whatever state the enemy was in.
            status = 1;
            GameObject gameEft = Instantiate(effectvacham, collision.gameObject.transform.position, Quaternion.identity);
            Destroy(gameEft, 1f);
            // A player at the same x counts as being on the right and gets "Hurt1".
            if (collision.gameObject.transform.position.x >= this.transform.position.x)
            {
                PlayerController.instance.ani.Play("Hurt1");
                PlayerController.instance.left = false;
                PlayerController.instance.right = false;
            }
            else
            {
                PlayerController.instance.ani.Play("Hurt");
                PlayerController.instance.left = false;
                PlayerController.instance.right = false;
            }
            PlayerController.instance.SetHealth(0.1f);
            PlayerController.instance.ChangeColorBG(collision.gameObject);
            temp = false;
        }
        // The hurt reaction matches the Player branch, but the movement state is left as it is.
        if (collision.gameObject.tag == "run")
        {
            GameObject gameEft = Instantiate(effectvacham, collision.gameObject.transform.position, Quaternion.identity);
            Destroy(gameEft, 1f);
            if (collision.gameObject.transform.position.x >= this.transform.position.x)
            {
                PlayerController.instance.ani.Play("Hurt1");
                PlayerController.instance.left = false;
                PlayerController.instance.right = false;
            }
            else
            {
                PlayerController.instance.ani.Play("Hurt");
                PlayerController.instance.left = false;
                PlayerController.instance.right = false;
            }
            PlayerController.instance.SetHealth(0.1f);
            PlayerController.instance.ChangeColorBG(collision.gameObject);
        }
        // A GameObject carries one tag, so only one of these branches can match per contact.
        if (collision.gameObject.tag == "playerattack")
        {
            Vector3 effen = new Vector3(transform.position.x, transform.position.y + 0.5f, transform.position.z);
            GameObject gameEft = Instantiate(effectchem, effen, Quaternion.identity);
            // QuaiNo waits 0.2 seconds, before the 0.3 second destruction of the effect and this
            // object, so it can still read the effect's position and spawn effectNo.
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
            // The shuriken is removed at once, while the enemy lingers for 0.3 seconds.
            Destroy(collision.gameObject);
            player.GetComponent<Rigidbody2D>().bodyType = RigidbodyType2D.Dynamic;
            PlayerController.instance.ani.SetBool("isGround", true);
            PlayerController.instance.ani.SetBool("isJump", false);
        }
    }
    /// <summary>
    /// Makes the player's body Static and starts change, which sets it back to Dynamic after
    /// waiting 0.3 seconds.
    /// </summary>
    void Dayluilai()
    {
        player.GetComponent<Rigidbody2D>().bodyType = RigidbodyType2D.Static;
        StartCoroutine(change());
        StartCoroutine(change());
    }
    IEnumerator change()
    {
        yield return new WaitForSeconds(0.3f);
        player.GetComponent<Rigidbody2D>().bodyType = RigidbodyType2D.Dynamic;
        StartCoroutine(change());
        Debug.Log("here1");
    }
    /// <summary>
    /// Spawns effectNo at pos's position after 0.2 seconds and destroys it 0.2 seconds later.
    /// </summary>
    IEnumerator QuaiNo(Transform pos)
    {
        yield return new WaitForSeconds(0.2f);
        Debug.Log("@@");
        GameObject obj = Instantiate(effectNo, pos.position, Quaternion.identity);
        Destroy(obj, 0.2f);

    }
}
