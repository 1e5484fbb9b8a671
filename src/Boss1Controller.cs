/*
 * Runs a first-boss fight as a chain of coroutines: Start launches createEffectSkill2, which leads
 * on to playSkill1, moveback, playstand, playSkill3 and jump, and jump starts createEffectSkill2
 * again, so the cycle repeats while the object stays active. Collisions with the player's attack
 * tags take health through SetHearthBoss1 and push the attacker back. Contact with a Player or Run
 * tag hurts the player through PlayerController.instance. When health reaches zero the boss shows
 * an ad, advances the level, shows the win panel and freezes game time.
 */
using EZCameraShake;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class Boss1Controller : MonoBehaviour
{
    /// <summary>
    /// Set in Awake so other scripts can reach the boss without a lookup; a later boss of this type
    /// replaces the reference.
    /// </summary>
    public static Boss1Controller instance;

    Animator aniBoss;

    bool isGround;

    public GameObject effectskill2;

    public GameObject player;

    [SerializeField]
    Image imgHealthBoss;

    /// <summary>
    /// Health as a fraction of full, starting at 1 and copied straight into the health bar's fill
    /// amount.
    /// </summary>
    public float HealthBoss1 = 1f;

    Rigidbody2D bossBody;

    List<GameObject> l = new List<GameObject>();

    public GameObject runEneny;

    public GameObject bigEneny;

    public Transform min;

    public Transform max;

    public Transform popStart;

    private bool shakeCamera;

    private bool moveto;

    public Transform poskill1;

    public Transform posmoveback;

    public Transform posStart;

    public Transform posup;

    public GameObject effectskill3;
    public Transform poseffectskill3;

    public float speedbullet3;

    /// <summary>
    /// Set true when the boss touches an object tagged wall; nothing in this class sets it back to
    /// false.
    /// </summary>
    public bool k;
    public bool k1;

    void Awake()
    {

        instance = this;
        shakeCamera = false;
    }

    // Start is called before the first frame update
    void Start()
    {
        aniBoss = GetComponent<Animator>();
        bossBody = GetComponent<Rigidbody2D>();
       
        // The only call that drives the fight: each stage schedules the next one, so the whole
        // attack loop hangs off this coroutine.
        StartCoroutine(createEffectSkill2());
    }
    IEnumerator PlayStand()
    {
        yield return new WaitForSeconds(0.5f);
        aniBoss.Play("stand");
    }
    // Update is called once per frame
    void Update()
    {
        // Clears the flag on the next frame after it is set, so it lasts at most one frame.
        if (shakeCamera)
        {
            shakeCamera = false;
        }
        
    }
    /// <summary>
    /// Each tag is handled on its own branch; damage to the boss and damage to the player come from
    /// the same contact event.
    /// </summary>
    private void OnCollisionEnter2D(Collision2D collision) {
        if (collision.gameObject.tag == "playerattack") {
            Debug.Log("@@");
            SetHearthBoss1(0.05f);
            Dayluilai(collision.gameObject.transform);
        }
        if (collision.gameObject.tag == "jumpattack") {
            Debug.Log("@@");
            SetHearthBoss1(0.05f);

            Dayluilai(collision.gameObject.transform);

        }
        if(collision.gameObject.tag == "powerattack")
        {
            Debug.Log("@@");
            // A power attack costs only 0.01, a fifth of a normal hit, so full health takes about
            // a hundred of them.
            SetHearthBoss1(0.01f);
            Dayluilai(collision.gameObject.transform);

        }
        if(collision.gameObject.tag == "shuriken")
        {
            SetHearthBoss1(0.05f);
            Destroy(collision.gameObject);
            Debug.Log("@@");
        }


        // Touching the boss costs the player 0.2 health, plays the hurt animation, knocks the
        // player back 3 units from the boss and clears both movement flags.
        if (collision.gameObject.tag == "Player")
        {
            PlayerController.instance.SetHealth(0.2f);
            PlayerController.instance.ani.Play("Hurt");
            PlayerController.instance.Dayluilai(3f,transform);
            PlayerController.instance.left = false;
            PlayerController.instance.right = false;
            PlayerController.instance.ChangeColorBG(collision.gameObject);
        }
        if (collision.gameObject.tag == "Run")
        {
            PlayerController.instance.SetHealth(0.2f);
            PlayerController.instance.ani.Play("Hurt");
            PlayerController.instance.Dayluilai(3f,transform);
            PlayerController.instance.left = false;
            PlayerController.instance.right = false;
            PlayerController.instance.ChangeColorBG(collision.gameObject);
        }
        if (collision.gameObject.tag == "wall")
        {
            k = true;
        }
        
    }

    private void OnTriggerEnter2D(Collider2D collision)
    {
        if (collision.gameObject.tag == "posStart")
        {
          
        }
    }

    /// <summary>
    /// Subtracts the hit from health and mirrors the result on the bar; at 0.05 per hit, full
    /// health of 1 lasts about twenty hits.
    /// </summary>
    public void SetHearthBoss1(float value)
    {
        HealthBoss1 -= value;
        imgHealthBoss.fillAmount = HealthBoss1;
        if (HealthBoss1 <= 0)
        {
            imgHealthBoss.fillAmount = 0;
            // A failing ad call is swallowed so the level still advances and the win panel still
            // appears.
            try
            {
                MyAdvertisement.ShowFullNormal();
            }
            catch { }

            SelectLvl.instance.NextLevel();
            PlayerController.instance.wingame.SetActive(true);
            // Freezing time also halts every WaitForSeconds here, which stops the attack loop.
            Time.timeScale = 0;
        }

    }
    /// <summary>
    /// Timeline: animation at 0.5 s, camera shake at 1 s, a short-lived effect copy at the prefab's
    /// own position at 1.5 s, then skill 1 after 3 s in all.
    /// </summary>
    IEnumerator createEffectSkill2()
    {
        yield return new WaitForSeconds(0.5f);
        aniBoss.Play("skill2");
        yield return new WaitForSeconds(0.5f);
        CameraShaker.Instance.ShakeOnce(4f, 4f, .1f, 1f);
        yield return new WaitForSeconds(0.5f);
        GameObject eff = Instantiate(effectskill2, effectskill2.transform.position, Quaternion.identity);
        Destroy(eff,0.5f);
        yield return new WaitForSeconds(1.5f);
        StartCoroutine(playSkill1());
    }
    /// <summary>
    /// Spawns two big enemies 4 and 8 units to the right of the boss, then two runners 10 and 20
    /// units right, all at popStart's height and 0.3 s apart, each bounded by min and max.
    /// </summary>
    IEnumerator createBigAndRun()
    {
        yield return new WaitForSeconds(0f);
        for (int i = 1; i <= 2; i++)
        {
            Vector3 pos = new Vector3(transform.position.x + 4f * i, popStart.position.y, transform.position.z);
            GameObject obj = Instantiate(bigEneny, pos, Quaternion.identity);
            obj.GetComponent<Big>().min = min;
            obj.GetComponent<Big>().max = max;
            StartCoroutine(changeBodyEneny(obj));
            yield return new WaitForSeconds(0.3f);
        }
        for (int i = 1; i <= 2; i++)
        {

            Vector3 pos = new Vector3(transform.position.x + 10f * i, popStart.position.y, transform.position.z);
            GameObject obj = Instantiate(runEneny, pos, Quaternion.identity);
            obj.GetComponent<Run>().min = min;
            obj.GetComponent<Run>().max = max;
            StartCoroutine(changeBodyEneny(obj));
            yield return new WaitForSeconds(0.3f);
        }
    }
    /// <summary>
    /// Switches the spawn to Dynamic so physics moves it, then hands off to a coroutine that makes
    /// it Kinematic 1.2 s later.
    /// </summary>
    IEnumerator changeBodyEneny(GameObject obj)
    {
        yield return new WaitForSeconds(0f);
        obj.GetComponent<Rigidbody2D>().bodyType = RigidbodyType2D.Dynamic;
        StartCoroutine(changebodyeneny(obj));

    }
    IEnumerator changebodyeneny(GameObject obj)
    {
        yield return new WaitForSeconds(1.2f);
        obj.GetComponent<Rigidbody2D>().bodyType = RigidbodyType2D.Kinematic;

    }
    IEnumerator changeBody()
    {
        yield return new WaitForSeconds(0.1f);
        bossBody.bodyType = RigidbodyType2D.Kinematic;
        
    }
    IEnumerator playSkill1()
    {
        yield return new WaitForSeconds(0.5f);
        aniBoss.Play("run");
        yield return new WaitForSeconds(1.5f);

        aniBoss.Play("skill1");
        yield return new WaitForSeconds(0.5f);
        // Started by name, so renaming moveback breaks this call without a compile error.
        StartCoroutine("moveback");
    }
    IEnumerator moveback()
    {
        yield return new WaitForSeconds(0.5f);
        aniBoss.Play("moveback");
        StartCoroutine(playstand());
       
    }
    IEnumerator playstand()
    {
        yield return new WaitForSeconds(2.5f);
        aniBoss.Play("stand1");
        StartCoroutine(playSkill3());
    }
    IEnumerator playSkill3()
    {
        yield return new WaitForSeconds(4.5f);
        aniBoss.Play("skill3");
        StartCoroutine(jump());
       
    }
    /// <summary>
    /// Closes the loop; with the earlier waits (3 + 2.5 + 0.5 + 2.5 + 4.5 + 3), one full cycle
    /// takes about 16 seconds.
    /// </summary>
    IEnumerator jump()
    {
        yield return new WaitForSeconds(1.5f);
        aniBoss.Play("jump1");
        yield return new WaitForSeconds(1.5f);
        StartCoroutine(createEffectSkill2());
        

    }
    /// <summary>
    /// The spawned effect is not destroyed here, and the 2.5 s wait runs after the spawn, delaying
    /// nothing.
    /// </summary>
    IEnumerator Effectskill3()
    {
        Instantiate(effectskill3, poseffectskill3.position, Quaternion.identity);
        yield return new WaitForSeconds(2.5f);

    }
    /// <summary>
    /// Always moves the given object 2 units toward negative x whichever side it hit from; x = 5
    /// becomes 3.
    /// </summary>
    public void Dayluilai(Transform ojb)
    {
        ojb.position = new Vector3(ojb.transform.position.x-2, ojb.transform.position.y, ojb.transform.position.z);
    }
}
