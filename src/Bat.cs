/*
 * Drives a flying enemy that stays still until the player crosses a trigger x-position, then keeps
 * diving at the player and flying back to a return point. Update runs a two-state loop on status:
 * 0 chases the player, 1 retreats to pos2, and each state switches to the other once within 0.1
 * units of its target. OnCollisionEnter2D branches on the other object's tag. Player or "run"
 * contact spawns an effect and drives PlayerController.instance through a hurt animation,
 * Dayluilai and SetHealth. Any attack tag or a shuriken spawns hit effects and destroys this enemy
 * 0.3 seconds later.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class Bat : MonoBehaviour
{
    /// <summary>
    /// Awake sets this, so it points at whichever Bat woke last; with several Bats in a scene only
    /// one is reachable through it.
    /// </summary>
    public static Bat instance;
    /// <summary>
    /// 0 means heading for the player and 1 means heading for pos2; only Update and the Player
    /// collision change it.
    /// </summary>
    int status = 0;
    Animator aniBat;
    public Transform pos2;
    /// <summary>
    /// Once the player's x is at or past this x, Update sets temp and movement begins.
    /// </summary>
    public Transform Pos1;
    public GameObject player;
    Vector3 delta;
    /// <summary>
    /// Movement flag. The Player collision clears it, but Update re-checks Pos1 every frame, so it
    /// turns true again at once while the player stays past Pos1.
    /// </summary>
    public bool temp;

    /// <summary>
    /// Speed in units per second, scaled by Time.deltaTime; for example, step 4 at 60 fps moves
    /// about 0.067 units per frame.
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
                // The target is re-read every frame, so the enemy homes in on a moving player.
                delta = player.gameObject.transform.position;
                transform.position = Vector3.MoveTowards(transform.position, delta, step * Time.deltaTime);
                // The 0.1 tolerance ends the chase when close, even if the moving player keeps the
                // positions from matching exactly.
                if (Vector3.Distance(delta, transform.position) < 0.1f)
                {
                    status = 1;
                }
            }
            // This is a separate if, not an else, so when the chase ends the first retreat step
            // runs in the same frame.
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
            // Forcing status 1 sends the enemy back toward pos2 right after contact, instead of it
            // staying pressed against the player.
            status = 1;
            GameObject gameEft = Instantiate(effectvacham, collision.gameObject.transform.position, Quaternion.identity);
            Destroy(gameEft, 1f);
            // The hurt animation depends on the side: a player at or right of the enemy's x gets
            // "Hurt1", otherwise "Hurt".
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
            temp = false;
        }
        // This reacts like the Player tag but leaves status and temp unchanged, so the enemy keeps
        // its current course.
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
        // A GameObject has a single tag, so at most one of these branches runs per contact.
        if (collision.gameObject.tag == "playerattack")
        {
            Vector3 effen = new Vector3(transform.position.x, transform.position.y + 0.5f, transform.position.z);
            GameObject gameEft = Instantiate(effectchem, effen, Quaternion.identity);
            // QuaiNo reads the effect's position after 0.2 seconds, while gameEft and this object
            // last until 0.3 seconds, so the read and the coroutine finish before either is
            // destroyed.
            StartCoroutine(QuaiNo(gameEft.transform));
            Destroy(gameEft, 0.3f);
            Destroy(gameObject, 0.3f);
            // Resets the player's grounded and jump animator flags and sets its body back to
            // Dynamic.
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
            // Of the four attack tags, only this branch also destroys the object that hit.
            Destroy(collision.gameObject);
            player.GetComponent<Rigidbody2D>().bodyType = RigidbodyType2D.Dynamic;
            PlayerController.instance.ani.SetBool("isGround", true);
            PlayerController.instance.ani.SetBool("isJump", false);
        }
    }
    /// <summary>
    /// Sets the player's Rigidbody2D to Static, and the change coroutine sets it back to Dynamic
    /// after a 0.3 second wait.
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
    /// Shows a second effect at pos after 0.2 seconds and removes it 0.2 seconds later; pos must
    /// still exist when the wait ends.
    /// </summary>
    IEnumerator QuaiNo(Transform pos)
    {
        yield return new WaitForSeconds(0.2f);
        Debug.Log("@@");
        GameObject obj = Instantiate(effectNo, pos.position, Quaternion.identity);
        Destroy(obj, 0.2f);

    }
}
