/*
 * Patrols an enemy back and forth between two x bounds and handles its collisions. Update moves it
 * by speed every frame. A coroutine that restarts itself checks the bounds every half second and
 * flips both the facing and the sign of speed. Attack tags and shurikens spawn a slash effect and
 * a delayed explosion, then remove the enemy. Touching the player or a "run"-tagged object spawns
 * a hit effect and calls into the PlayerController singleton.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class Run : MonoBehaviour
{
    // Start is called before the first frame update
    Animator aniRun;
    public float speed;
    /// <summary>
    /// Patrol bounds. Only their x positions are read, and both must be assigned before Move first
    /// checks them, 0.5 s after Start.
    /// </summary>
    public Transform min;
    public Transform max;
    public GameObject effectvacham;
    public GameObject effectchem;
    public GameObject effectNo;
    void Start()
    {
        aniRun = GetComponent<Animator>();
        // Overrides any Inspector value, so the enemy starts at 6 units per second heading left.
        speed = 6;

        StartCoroutine(Move());
    }

    // Update is called once per frame
    void Update()
    {
        // Positive speed moves left, negative moves right; Move sets the sign at the bounds.
        transform.position += Vector3.left * speed * Time.deltaTime;
    }
    /// <summary>
    /// Runs every 0.5 s and then starts a fresh copy of itself. At speed 6 the enemy can pass a
    /// bound by up to 6 × 0.5 = 3 units, plus one frame, before it turns.
    /// </summary>
    IEnumerator Move()
    {
        yield return new WaitForSeconds(0.5f);
        // Both checks run in one pass; if min and max overlap the max check wins and the enemy
        // walks left.
        if (transform.position.x <= min.position.x)
        {
            // A y rotation of 180 mirrors the sprite to face right, matching the negative speed
            // set next.
            transform.eulerAngles = new Vector2(0, 180);
            // Abs keeps repeated checks stable: while the enemy is still past min, speed stays −6
            // instead of flipping back on every tick.
            speed = -Mathf.Abs(speed);
        }
        if (transform.position.x >= max.position.x)
        {
            transform.eulerAngles = new Vector2(0, 0);
            speed = Mathf.Abs(speed);
        }
        StartCoroutine(Move());
    }
    private void OnCollisionEnter2D(Collision2D collision)
    {
        // The three attack branches and the shuriken branch share one kill sequence. The branches
        // are separate ifs, but only the branch whose tag matches runs.
        if (collision.gameObject.tag == "playerattack")
        {
            // The slash effect appears 0.5 units above the enemy's pivot.
            Vector3 vt = new Vector3(transform.position.x, transform.position.y + 0.5f, transform.position.z);
            GameObject obj = Instantiate(effectchem, vt, Quaternion.identity);
            // QuaiNo gets the slash effect's transform, which lives 0.3 s. That is long enough for
            // the 0.2 s wait to read its position.
            StartCoroutine(QuaiNo(obj.transform));
            Destroy(obj, 0.3f);
            // The enemy goes 0.3 s after the hit, so QuaiNo started on it (0.2 s delay) still
            // spawns the explosion.
            Destroy(gameObject, 0.3f);
            Debug.Log("here1");
        }
        if (collision.gameObject.tag == "jumpattack")
        {
            Vector3 vt = new Vector3(transform.position.x, transform.position.y + 0.5f, transform.position.z);
            GameObject obj = Instantiate(effectchem, vt, Quaternion.identity);
            StartCoroutine(QuaiNo(obj.transform));
            Destroy(obj, 0.3f);
            Destroy(gameObject, 0.3f);
            Debug.Log("here1");
        }
        if (collision.gameObject.tag == "powerattack")
        {
            Vector3 vt = new Vector3(transform.position.x, transform.position.y + 0.5f, transform.position.z);
            GameObject obj = Instantiate(effectchem, vt, Quaternion.identity);
            StartCoroutine(QuaiNo(obj.transform));
            Destroy(obj, 0.3f);
            Destroy(gameObject, 0.3f);
            Debug.Log("here1");
        }
        if (collision.gameObject.tag == "Player")
        {
            // The hit effect appears at the player's position, not the enemy's, and is removed
            // after 1 s.
            GameObject obj = Instantiate(effectvacham, collision.gameObject.transform.position, Quaternion.identity);
            Destroy(obj, 1f);
            // A player at or to the right of the enemy plays "Hurt1", and one to the left plays
            // "Hurt". The rest of the reaction is the same for both sides.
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
            // Runs for either side: every contact passes 0.1 to SetHealth and the colliding object
            // to ChangeColorBG.
            PlayerController.instance.SetHealth(0.1f);
            PlayerController.instance.ChangeColorBG(collision.gameObject);
        }
        // Same reaction as the "Player" branch, for objects tagged "run". The effect still uses
        // the colliding object's position.
        if (collision.gameObject.tag == "run")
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
        if (collision.gameObject.tag == "shuriken")
        {
            Debug.Log("@@");
            Vector3 vt = new Vector3(transform.position.x, transform.position.y + 0.5f, transform.position.z);
            GameObject obj = Instantiate(effectchem, vt, Quaternion.identity);
            StartCoroutine(QuaiNo(obj.transform));
            Destroy(obj, 0.3f);
            Destroy(gameObject, 0.3f);
            // The shuriken is removed at once, while the enemy lingers 0.3 s.
            Destroy(collision.gameObject);
        }
    }
    /// <summary>
    /// Waits 0.2 s, spawns the explosion wherever the given transform is by then, and removes the
    /// explosion 0.2 s later.
    /// </summary>
    IEnumerator QuaiNo(Transform pos)
    {
        yield return new WaitForSeconds(.2f);
        Debug.Log("@@");
        GameObject obj = Instantiate(effectNo, pos.position, Quaternion.identity);
        Destroy(obj, .2f);
    }
}
