/*
 * A walking enemy that patrols between the min and max markers and reacts to hits and to touching
 * the player. Update moves it every frame by speed, while the Move coroutine checks the bounds
 * every 0.5 s and sets the sign of speed and the facing, so the two share speed as their state.
 * Attack-tagged collisions show a hit effect, queue a second effect through QuaiNo and destroy the
 * enemy after 0.3 s. Player contact drives the shared PlayerController instance instead.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class Big : MonoBehaviour
{
    private Animator aniBig;
    /// <summary>
    /// Start overwrites this with 2, so the Inspector value does not set the walk; only its sign,
    /// set by Move, picks the direction.
    /// </summary>
    public float speed;
    private int heath;
    [SerializeField]
    public Transform min;
    public Transform max;
    [SerializeField]
    public GameObject effectvacham;
    [SerializeField]
    public GameObject effectchem;
    [SerializeField]
    public GameObject effectNo;

    // Use this for initialization
    void Start()
    {
        aniBig = GetComponent<Animator>();
        speed = 2.0f;
        heath = 2;
        StartCoroutine(Move());
    }
    
    // Update is called once per frame
    void Update()
    {
        // Moves in world space at speed units per second: at speed 2 that is 2 units left each
        // second, and at -2 the same distance right.
        transform.position += Vector3.left * Time.deltaTime * speed;
    }
    IEnumerator Move()
    {
        // Bounds are only checked every 0.5 s, so at speed 2 the enemy can pass a limit by up to 1
        // unit (2 × 0.5) before turning back.
        yield return new WaitForSeconds(0.5f);
        if (this.transform.position.x <= min.position.x)
        {
            this.transform.eulerAngles = new Vector2(0, 180);
            // Update always moves by Vector3.left * speed, so a negative speed walks right; each
            // bound sets the sign, so a later check still beyond it keeps the enemy walking back.
            speed = -Mathf.Abs(speed);
        }
        if (this.transform.position.x >= max.position.x)
        {
            this.transform.eulerAngles = new Vector2(0, 0);
            speed = Mathf.Abs(speed);
        }
        // Each run starts a fresh Move and then ends, so exactly one check is pending at a time
        // until the object is destroyed.
        StartCoroutine(Move());
    }
    /// <summary>
    /// Runs only for non-trigger collisions; each tag below is matched exactly, case included.
    /// </summary>
    private void OnCollisionEnter2D(Collision2D collision)
    {
        if (collision.gameObject.tag == "playerattack")
        {
            Vector3 pos = new Vector3(this.transform.position.x, this.transform.position.y + 0.5f, this.transform.position.z);
            GameObject obj = Instantiate(effectchem, pos, Quaternion.identity);
            // QuaiNo reads this effect's position after 0.2 s, and the 0.3 s destroy delays below
            // outlast that wait, so both the effect and this enemy, whose coroutines stop with it,
            // still exist when it runs.
            StartCoroutine(QuaiNo(obj.transform));
            Destroy(obj, 0.3f);
            Destroy(this.gameObject,0.3f);
            Debug.Log("here1");
        }
        if (collision.gameObject.tag == "jumpattack")
        {
            Vector3 pos = new Vector3(this.transform.position.x, this.transform.position.y + 0.5f, this.transform.position.z);
            GameObject obj = Instantiate(effectchem, pos, Quaternion.identity);
            StartCoroutine(QuaiNo(obj.transform));
            Destroy(obj, 0.3f);
            Destroy(this.gameObject,0.3f);
            Debug.Log("here1");
        }
        if (collision.gameObject.tag == "powerattack")
        {
            Vector3 pos = new Vector3(this.transform.position.x, this.transform.position.y + 0.5f, this.transform.position.z);
            GameObject obj = Instantiate(effectchem, pos, Quaternion.identity);
            StartCoroutine(QuaiNo(obj.transform));
            Destroy(obj, 0.3f);
            Destroy(this.gameObject, 0.3f);
            Debug.Log("here1");
        }
        if(collision.gameObject.tag=="Player")
        {
            GameObject obj = Instantiate(effectvacham, collision.gameObject.transform.position, Quaternion.identity);
            Destroy(obj, 1f);
            // Picks the hurt animation by side: a player at x 3 against an enemy at x 1 is on the
            // right and plays "Hurt1"; equal x counts as right too.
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
        // Same handling as the "Player" branch, for objects tagged "run".
        if (collision.gameObject.tag == "run")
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
        if (collision.gameObject.tag == "shuriken")
        {
            Vector3 pos = new Vector3(this.transform.position.x, this.transform.position.y + 0.5f, this.transform.position.z);
            GameObject obj = Instantiate(effectchem, pos, Quaternion.identity);
            StartCoroutine(QuaiNo(obj.transform));
            Destroy(obj, 0.3f);
            Destroy(this.gameObject, 0.3f);
            // The shuriken itself is removed at once as well.
            Destroy(collision.gameObject);
        }
    }
    public void jumpanddelecte(GameObject obj)
    {
    }
    /// <summary>
    /// Spawns effectNo where the given transform stands 0.2 s after the hit and removes it 0.2 s
    /// later.
    /// </summary>
    IEnumerator QuaiNo(Transform pos)
    {
        yield return new WaitForSeconds(0.2f);
        Debug.Log("@@");
        GameObject obj = Instantiate(effectNo, pos.position, Quaternion.identity);
        Destroy(obj, 0.2f);
    }
}
