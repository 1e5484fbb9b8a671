/*
 * A chasing enemy that activates once the player reaches the Pos1 marker. It then loops between
 * two phases: fly straight at the player's current position, and, once within 0.8 units, retreat
 * to pos2 before chasing again. The status field carries the phase between frames, and tempjelly
 * latches activation. Collisions follow the same pattern as the other enemies: attack tags kill it
 * with a slash and a delayed burst, while Player or Run contact hurts the player through
 * PlayerController.instance.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class Jelly : MonoBehaviour
{
    /// <summary>
    /// Set in Awake, so with several jellies it holds whichever ran Awake last.
    /// </summary>
    public static Jelly instance;
    /// <summary>
    /// Movement phase: 0 chases the player, 1 returns to pos2.
    /// </summary>
    int status = 0;
    Animator aniJelly;

    public Transform pos2;
    public Transform Pos1;
    public GameObject player;
    Vector3 delta;
    public bool tempjelly;
    /// <summary>
    /// Speed in units per second, shared by both phases.
    /// </summary>
    public float step;
    public GameObject effectvacham;
    public GameObject effectchem;
    public GameObject effectNo;


    private void Awake()
    {
        instance = this;
    }
    void Start()
    {
        tempjelly = false;
        aniJelly = GetComponent<Animator>();
    }

    // Update is called once per frame
    void Update()
    {
        // Activation latches: tempjelly is never cleared, so the jelly keeps moving even if the
        // player goes back past Pos1.
        if (player.transform.position.x >= Pos1.position.x)
        {
            tempjelly = true;
        }
        if (tempjelly)
        {
            if (status == 0)
            {
                // The target is re-read every frame, so the jelly follows a moving player rather
                // than the point where it first saw them.
                delta = player.gameObject.transform.position;
                transform.position = Vector3.MoveTowards(transform.position, delta, step * Time.deltaTime);
                // MoveTowards never overshoots. With step 3 at 60 fps the jelly covers 0.05 units
                // a frame, so from 2 units away it reaches the 0.8 threshold in about 24 frames.
                if (Vector3.Distance(delta, transform.position) <= 0.8f) { status = 1; }
            }
            // This is not an else-if: on the frame status turns to 1, this block also runs, so the
            // retreat starts at once.
            if (status == 1)
            {
                transform.position = Vector3.MoveTowards(transform.position, pos2.position, step * Time.deltaTime);
                // Arriving within 0.1 of pos2 switches back to chasing from the next frame.
                if (Vector3.Distance(pos2.position, transform.position) < 0.1f) { status = 0; }
            }
        }
    }
    private void OnCollisionEnter2D(Collision2D collision)
    {
        // Each attack tag runs the same kill sequence; only shuriken also removes the projectile.
        if (collision.gameObject.tag == "playerattack")
        {
            Vector3 pos = new Vector3(transform.position.x, transform.position.y + 0.5f, transform.position.z);
            GameObject chemgoc = Instantiate(effectchem, pos, Quaternion.identity);
            // QuaiNo needs the slash and this jelly alive for 0.2 s; both are destroyed at 0.3 s.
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
        if (collision.gameObject.tag == "Player")
        {

            GameObject obj = Instantiate(effectvacham, collision.gameObject.transform.position, Quaternion.identity);
            Destroy(obj, 1f);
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

        // Run contact is handled exactly like Player contact.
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
            // The shuriken itself is removed immediately, unlike this jelly's 0.3 s delay.
            Destroy(collision.gameObject);
        }
    }
    /// <summary>
    /// Sets the player's rigidbody to Static, freezing it in place; the change coroutine restores
    /// Dynamic after 0.5 s.
    /// </summary>
    void Dayluilai()
    {

        player.GetComponent<Rigidbody2D>().bodyType = RigidbodyType2D.Static;
        StartCoroutine(change());
    }
    IEnumerator change()
    {
        yield return new WaitForSeconds(.5f);
        player.GetComponent<Rigidbody2D>().bodyType = RigidbodyType2D.Dynamic;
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
