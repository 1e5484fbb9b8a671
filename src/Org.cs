/*
 * A patrolling enemy that walks left and right between the min and max markers. Update applies a
 * constant horizontal velocity every frame based on the sign of speed, while a self-restarting
 * Move coroutine checks the bounds every 0.5 s and flips the sprite and the sign of speed at each
 * end. Touching the player plays the attack clip once and hurts the player through
 * PlayerController.instance. The player's attack tags destroy it with a slash and a delayed burst,
 * and ending any collision returns it to the move clip.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class Org : MonoBehaviour
{
    public static Org instance;
    Animator ani;

    public GameObject player;

    public Transform min;
    public Transform max;

    /// <summary>
    /// The sign sets the direction: positive moves left and negative moves right, because Update
    /// multiplies it by Vector3.left.
    /// </summary>
    public float speed;
    /// <summary>
    /// A one-shot flag set on Player contact; Update plays attack once and clears it.
    /// </summary>
    public bool att;
    Rigidbody2D body;
    public GameObject effectvacham;
    public GameObject effectchem;
    public GameObject effectNo;

    void Start()
    {
        ani = GetComponent<Animator>();
        body = GetComponent<Rigidbody2D>();
        StartCoroutine(Move());

    }

    // Update is called once per frame
    void Update()
    {
        // Assigned every frame with y set to 0, so the body keeps no vertical velocity between
        // frames; speed 2 gives (-2, 0).
        body.velocity = Vector3.left * speed;
        if (att == true)
        {
            ani.Play("attack");
            att = false;
        }

    }

    /// <summary>
    /// Because bounds are checked only every 0.5 s, the body can pass a marker by up to speed × 0.5
    /// units before turning; with speed 2, that is 1 unit. Each run starts a fresh copy of itself,
    /// which keeps the loop going until the object is destroyed.
    /// </summary>
    IEnumerator Move()
    {
        yield return new WaitForSeconds(0.5f);
        if (transform.position.x <= min.position.x)
        {
            transform.eulerAngles = new Vector2(0, 180);
            // A negative speed moves right, back from min; a later check still beyond min keeps
            // it so.
            speed = -Mathf.Abs(speed);
            ani.Play("move");
        }
        if (transform.position.x >= max.position.x)
        {
            transform.eulerAngles = new Vector2(0, 0);
            // Past max, a positive speed sends it left again, and yaw 0 faces it that way.
            speed = Mathf.Abs(speed);
            ani.Play("move");
        }
        StartCoroutine(Move());
    }
    private void OnCollisionEnter2D(Collision2D collision)
    {
        if (collision.gameObject.tag == "Player")
        {
            // The hit effect spawns on the colliding object, as for Run.
            GameObject obj = Instantiate(effectvacham, collision.gameObject.transform.position, Quaternion.identity);
            Destroy(obj, 1f);
            // Only Player contact sets att; Run contact hurts the player without triggering the
            // attack clip.
            att = true;
            // A player at or to the right plays Hurt1; one strictly to the left plays Hurt.
            if (collision.gameObject.transform.position.x >= transform.position.x)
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

        if (collision.gameObject.tag == "Run")
        {

            GameObject obj = Instantiate(effectvacham, collision.gameObject.transform.position, Quaternion.identity);
            Destroy(obj, 1f);

            if (collision.gameObject.transform.position.x >= transform.position.x)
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
        // The four attack tags each run the same kill sequence; only shuriken also removes the
        // projectile.
        if (collision.gameObject.tag == "playerattack")
        {
            Vector3 pos = new Vector3(transform.position.x, transform.position.y + 0.5f, transform.position.z);
            GameObject chemgoc = Instantiate(effectchem, pos, Quaternion.identity);
            // QuaiNo reads the slash after 0.2 s, before the 0.3 s destroys of the slash and this
            // object.
            StartCoroutine(QuaiNo(chemgoc.transform));
            Destroy(chemgoc, .3f);
            Destroy(this.gameObject, .3f);
        }
        if (collision.gameObject.tag == "jumpattack")
        {
            Vector3 pos = new Vector3(transform.position.x, transform.position.y + 0.5f, transform.position.z);
            GameObject chemgoc = Instantiate(effectchem, pos, Quaternion.identity);
            StartCoroutine(QuaiNo(chemgoc.transform));
            Destroy(chemgoc, .3f);
            Destroy(this.gameObject, .3f);
        }
        if (collision.gameObject.tag == "powerattack")
        {
            Vector3 pos = new Vector3(transform.position.x, transform.position.y + 0.5f, transform.position.z);
            GameObject chemgoc = Instantiate(effectchem, pos, Quaternion.identity);
            StartCoroutine(QuaiNo(chemgoc.transform));
            Destroy(chemgoc, .3f);
            Destroy(this.gameObject, .3f);
        }
        if (collision.gameObject.tag == "shuriken")
        {

            Vector3 pos = new Vector3(transform.position.x, transform.position.y + 0.5f, transform.position.z);
            GameObject chemgoc = Instantiate(effectchem, pos, Quaternion.identity);
            StartCoroutine(QuaiNo(chemgoc.transform));
            Destroy(chemgoc, .3f);
            Destroy(this.gameObject, .3f);
            Destroy(collision.gameObject);
        }
    }
    /// <summary>
    /// Fires when any collision ends, not just one with the player, and cuts short an attack clip
    /// started on contact.
    /// </summary>
    private void OnCollisionExit2D(Collision2D collision)
    {
        ani.Play("move");
    }
    /// <summary>
    /// Spawns effectNo where the given transform sits after 0.2 s and removes it 0.2 s later.
    /// </summary>
    IEnumerator QuaiNo(Transform pos)
    {
        yield return new WaitForSeconds(0.2f);
        Debug.Log("@@");
        GameObject No = Instantiate(effectNo, pos.position, Quaternion.identity);
        Destroy(No, .2f);
    }

}
