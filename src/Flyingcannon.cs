/*
 * A stationary shooter enemy. Once the player passes the pos1 marker, it waits timewaiting
 * seconds; then the createBullet coroutine fires one bullet from posFire two seconds later and
 * re-arms the timer. The body also turns to face the player every frame. The k flag links Update
 * and createBullet so that only one shot is pending at a time. If one of the player's attack tags
 * hits it, it spawns a slash effect and a delayed burst through QuaiNo, then destroys itself after
 * 0.3 s; contact with the Player or Run tags instead hurts the player through
 * PlayerController.instance.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class Flyingcannon : MonoBehaviour
{
    private Animator aniFlower;
    /// <summary>
    /// Set in Awake, so with several cannons in a scene it holds whichever ran Awake last.
    /// </summary>
    public static Flyingcannon instance;

    public Transform posFire;
    public Transform pos1;
    public bool temp;
    public GameObject player;
    public GameObject bullet;
    /// <summary>
    /// True when no shot is pending. Update clears it when the timer fires, and createBullet sets
    /// it again once the bullet exists.
    /// </summary>
    bool k;
    /// <summary>
    /// Seconds accumulated while the player is past pos1 and no shot is pending; reset to zero on
    /// each shot.
    /// </summary>
    public float timedelay;
    public float timewaiting;
    public float speedbullet;
    public GameObject effectvacham;
    public GameObject effectchem;
    public GameObject effectNo;


    private void Awake()
    {
        instance = this;
    }
    void Start()
    {
        temp = true;
        k = true;
        timedelay = 0;
        aniFlower = GetComponent<Animator>();
    }

    // Update is called once per frame
    void Update()
    {
        // The timer runs only while the player is at or beyond pos1, and it keeps its value if the
        // player steps back. Example: with timewaiting 1, the first bullet appears about 3 s after
        // crossing (1 s of timer plus the 2 s wait in createBullet), and later shots follow on the
        // same cycle while the player stays past pos1.
        if (player.transform.position.x >= pos1.position.x && k==true)
        {
            timedelay += Time.deltaTime;
            if (timedelay > timewaiting)
            {
                k = false;
                timedelay = 0;
                StartCoroutine(createBullet());
            }
            
        }
        // Yaw 180 when the player is strictly to the right, 0 otherwise, so equal x counts as
        // left.
        if(player.transform.position.x > transform.position.x)
        {
            transform.eulerAngles = new Vector2(0, 180);
        }
        else
        {
            transform.eulerAngles = new Vector2(0, 0);
        }
    }


    IEnumerator createBullet()
    {
        yield return new WaitForSeconds(2f);
            // The spawn point takes posFire's x and y but forces z to 0.
            Vector3 pos = new Vector3(posFire.transform.position.x, posFire.transform.position.y, 0);
        Instantiate(bullet, pos, Quaternion.identity);
        // Re-arming only after the bullet is spawned keeps Update from starting a second coroutine
        // during the 2 s wait.
        k = true;
    }
              
    private void OnCollisionEnter2D(Collision2D collision)
    {
        // The four attack tags (playerattack, jumpattack, powerattack, shuriken) each run the same
        // kill sequence. The checks are separate ifs, but one tag can match only one of them.
        if (collision.gameObject.tag == "playerattack")
        {
            Vector3 pos = new Vector3(transform.position.x, transform.position.y + 0.5f, transform.position.z);
            GameObject chemgoc = Instantiate(effectchem, pos, Quaternion.identity);
            // QuaiNo reads this slash's position after 0.2 s, so both the slash and this cannon
            // must outlive that wait. Their 0.3 s destroy delays leave 0.1 s of margin, and a
            // coroutine stops when its object is destroyed.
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
        // Player and Run contacts are handled identically: a hit effect at the player, a hurt clip
        // chosen by side, the 3f call with this transform, cleared left/right flags, then
        // SetHealth(0.1f) and ChangeColorBG.
        if (collision.gameObject.tag == "Player")
        {
            GameObject obj = Instantiate(effectvacham, collision.gameObject.transform.position, Quaternion.identity);
            Destroy(obj, 1f);
            // A player at or to the right of the cannon plays Hurt1; one strictly to the left
            // plays Hurt.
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
            // Only the shuriken tag also removes the colliding object, and it does so immediately.
            Destroy(collision.gameObject); 
        }
    }

    IEnumerator destroy(GameObject obj)
    {
        yield return new WaitForSeconds(5f);
        Destroy(obj);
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
