/*
 * Patrols a tribe enemy between two x bounds, hurts the player on contact and dies to attacks.
 * Movement and bound checks work as in the Run enemy, except that speed keeps its Inspector value
 * and the "move" clip replays every frame. Attack tags and shurikens spawn a slash effect and a
 * delayed explosion before removing the enemy. OnDestroy and the "posEneny" trigger both report to
 * the Boss3Controller singleton.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class Tribe : MonoBehaviour
{
    public static Tribe instance;
    Animator ani;
    public Transform min;
    public Transform max;
    /// <summary>
    /// Used exactly as set in the Inspector. Its sign sets the starting direction, and a positive
    /// value walks left.
    /// </summary>
    public float speed;
    /// <summary>
    /// Set true on the first contact with the player. Nothing in this class clears it.
    /// </summary>
    public bool att;
    // Set on the helpers that Boss3Controller drops; each counts once in its wave when destroyed.
    public bool helper;
    Rigidbody2D body;
    public GameObject effectvacham;
    public GameObject effectchem;
    public GameObject effectNo;
    // Start is called before the first frame update
    void Start()
    {
        ani = GetComponent<Animator>();
        body = GetComponent<Rigidbody2D>();
        StartCoroutine(Move());
    }

    // Update is called once per frame
    void Update()
    {
        // Positive speed moves left and negative moves right. Move sets the sign when the enemy
        // reaches a bound.
        transform.position += Vector3.left * Time.deltaTime * speed;
        // Replayed every frame, so any other clip started elsewhere in this class lasts only until
        // the next Update.
        ani.Play("move");
    }
    /// <summary>
    /// Checks the bounds every 0.5 s and then restarts itself. At speed 4, for example, the enemy
    /// can pass a bound by about 2 units before it turns.
    /// </summary>
    IEnumerator Move()
    {
        yield return new WaitForSeconds(0.5f);
        if (transform.position.x <= min.position.x)
        {
            // y = 180 with negative speed walks right; y = 0 with positive speed walks left.
            transform.eulerAngles = new Vector2(0, 180);
            speed = -Mathf.Abs(speed);
            ani.Play("move");
        }
        if (transform.position.x >= max.position.x)
        {
            transform.eulerAngles = new Vector2(0, 0);
            speed = Mathf.Abs(speed);
            ani.Play("move");
        }
        StartCoroutine(Move());
    }
    private void OnCollisionEnter2D(Collision2D collision)
    {
        // On contact with the player: a hit effect at the player's position for 1 s, the attack
        // clip, then the player's hurt clip chosen by side.
        if (collision.gameObject.tag == "Player")
        {
            att = true;
            GameObject obj = Instantiate(effectvacham, collision.gameObject.transform.position, Quaternion.identity);
            Destroy(obj, 1f);
            // A player at or to the right of the enemy gets "Hurt1", and one to the left gets
            // "Hurt".
            if (collision.gameObject.transform.position.x >= transform.position.x)
            {
                ani.Play("attack");
                PlayerController.instance.ani.Play("Hurt1");
                PlayerController.instance.Dayluilai(3f, transform);
                PlayerController.instance.left = false;
                PlayerController.instance.right = false;
            }
            else
            {
                ani.Play("attack");
                PlayerController.instance.ani.Play("Hurt");
                PlayerController.instance.Dayluilai(3f, transform);
                PlayerController.instance.left = false;
                PlayerController.instance.right = false;
            }
            // Every contact passes 0.1 to SetHealth and the player object to ChangeColorBG,
            // whichever side it came from.
            PlayerController.instance.SetHealth(0.1f);
            PlayerController.instance.ChangeColorBG(collision.gameObject);
        }
        // The same reaction for "Run"-tagged objects, without the attack clip and without setting
        // att.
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
        if (collision.gameObject.tag == "playerattack")
        {
            // The slash effect sits 0.5 units above the pivot. QuaiNo reads its position after 0.2
            // s, before the effect's 0.3 s lifetime ends.
            Vector3 vt = new Vector3(transform.position.x, transform.position.y + 0.5f, transform.position.z);
            GameObject obj = Instantiate(effectchem, vt, Quaternion.identity);
            StartCoroutine(QuaiNo(obj.transform));
            Destroy(obj, 0.3f);
            // Enemy lives 0.3 s, longer than QuaiNo's 0.2 s wait, so the explosion does appear.
            Destroy(gameObject, 0.3f);
        }
        if (collision.gameObject.tag == "jumpattack")
        {
            Vector3 vt = new Vector3(transform.position.x, transform.position.y + 0.5f, transform.position.z);
            GameObject obj = Instantiate(effectchem, vt, Quaternion.identity);
            StartCoroutine(QuaiNo(obj.transform));
            Destroy(obj, 0.3f);
            Destroy(gameObject, 0.3f);
        }
        if (collision.gameObject.tag == "powerattack")
        {
            Vector3 vt = new Vector3(transform.position.x, transform.position.y + 0.5f, transform.position.z);
            GameObject obj = Instantiate(effectchem, vt, Quaternion.identity);
            StartCoroutine(QuaiNo(obj.transform));
            Destroy(obj, 0.3f);
            Destroy(gameObject, 0.3f);
        }
        // A shuriken kills the enemy the same way the attack tags do, and the shuriken itself is
        // removed at once.
        if (collision.gameObject.tag == "shuriken")
        {
            Vector3 vt = new Vector3(transform.position.x, transform.position.y + 0.5f, transform.position.z);
            GameObject obj = Instantiate(effectchem, vt, Quaternion.identity);
            StartCoroutine(QuaiNo(obj.transform));
            Destroy(obj, 0.3f);
            Destroy(gameObject, 0.3f);
            Destroy(collision.gameObject);
        }
    }
    /// <summary>
    /// Runs for any destruction of a helper, including the delayed Destroy after a hit. Because
    /// OnDestroy runs once per object, each helper adds exactly one to demeneny.
    /// </summary>
    private void OnDestroy()
    {
        if (helper)
        {
            Boss3Controller.instance.demeneny++;
        }
    }
    /// <summary>
    /// Touching a "posEneny" trigger sets the boss's bCreatEneny flag. This class only sets the
    /// flag and never clears it.
    /// </summary>
    private void OnTriggerEnter2D(Collider2D collision)
    {
        if (collision.gameObject.tag == "posEneny")
        {
            Debug.Log("here");
            Boss3Controller.instance.bCreatEneny = true;
        }
    }
    /// <summary>
    /// The explosion appears 0.2 s after the hit at the slash effect's position and lasts 0.2 s.
    /// </summary>
    IEnumerator QuaiNo(Transform pos)
    {
        yield return new WaitForSeconds(.2f);
        Debug.Log("@@");
        GameObject obj = Instantiate(effectNo, pos.position, Quaternion.identity);
        Destroy(obj, .2f);
    }
}
