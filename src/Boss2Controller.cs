/*
 * Runs a second-boss fight as a looping coroutine chain: startskill1, createEffectSkill12,
 * PlaySkill2, PlayRun, PlayStand and PlaySkill3, which waits 13 s and restarts startskill1. Start
 * also fixes the player's shuriken count for this fight. Attack tags take health through
 * SetHearthBoss1, and player contact hurts the player through PlayerController.instance. At zero
 * health the boss freezes time, advances the level and shows the win panel.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class Boss2Controller : MonoBehaviour
{
    public static Boss2Controller instance;

    public Animator aniBoss;
    public Rigidbody2D bossBody;

    bool isGround;

    public GameObject player;

    [SerializeField]
    Image imgHealthBoss;

    public Transform posrun;

    /// <summary>
    /// Fraction of full health, starting at 1 and shown as the bar's fill amount.
    /// </summary>
    public float HealthBoss2 = 1f;


    List<GameObject> l = new List<GameObject>();
    public bool k;

    public float speedbullet;

    public GameObject bullet;
    public Transform posBullet;
    

    void Awake()
    {
        instance = this;
    }

    // Start is called before the first frame update
    void Start()
    {
        aniBoss = GetComponent<Animator>();
        bossBody = GetComponent<Rigidbody2D>();
        StartCoroutine(startskill1());
        speedbullet = 0.5f;
        // Gives the player exactly 18 shurikens whenever this boss starts.
        PlayerController.instance.shurikenInt = 18;
    }

    // Update is called once per frame
    void Update()
    {
       
    }
    IEnumerator startskill1()
    {
        yield return new WaitForSeconds(0.2f);
        aniBoss.Play("skill1");
        StartCoroutine(createEffectSkill12());
    }
       
    private void OnCollisionEnter2D(Collision2D collision)
    {
        // Melee and jump hits cost 0.1, so about ten take the boss down; unlike the first boss,
        // attackers are not pushed back, and the playerattack object is destroyed.
        if (collision.gameObject.tag == "playerattack")
        {
            Debug.Log("@@");
            SetHearthBoss1(0.1f);
            Destroy(collision.gameObject);
        }
        if (collision.gameObject.tag == "jumpattack")
        {
            Debug.Log("@@");
            SetHearthBoss1(0.1f);
        }
        if (collision.gameObject.tag == "powerattack")
        {
            Debug.Log("@@");
            SetHearthBoss1(0.01f);
        }
        if (collision.gameObject.tag == "shuriken")
        {
            SetHearthBoss1(0.05f);
            Destroy(collision.gameObject);
            Debug.Log("@@");
        }

        // Player contact sets k and applies the same 0.2 damage, hurt animation and knockback as
        // the first boss.
        if (collision.gameObject.tag == "Player")
        {
            k = true;
            PlayerController.instance.SetHealth(0.2f);
            PlayerController.instance.ani.Play("Hurt");
            PlayerController.instance.Dayluilai(3f,transform);
            PlayerController.instance.left = false;
            PlayerController.instance.right = false;
            PlayerController.instance.ChangeColorBG(collision.gameObject);
        }
        

    }
    private void OnTriggerEnter2D(Collider2D collision)
    {

    }
    /// <summary>
    /// The parameter k hides the field k, so this method never touches the contact flag; time is
    /// frozen before the level advances.
    /// </summary>
    public void SetHearthBoss1(float k)
    {
        HealthBoss2 -= k;
        imgHealthBoss.fillAmount = HealthBoss2;
        if (HealthBoss2 <= 0)
        {
            imgHealthBoss.fillAmount = 0;
            try
            {
                MyAdvertisement.ShowFullNormal();
            }
            catch { }

            Time.timeScale = 0;
            SelectLvl.instance.NextLevel();
            PlayerController.instance.wingame.SetActive(true);
        }

    }

    IEnumerator createEffectSkill12()
    {
        yield return new WaitForSeconds(0.5f);
        aniBoss.Play("skill12");
        StartCoroutine(PlaySkill2());
    }
    IEnumerator PlaySkill2()
    {
        yield return new WaitForSeconds(.5f);
        aniBoss.Play("skill2");
        StartCoroutine(PlayRun());

    }
    IEnumerator PlayRun()
    {
        yield return new WaitForSeconds(1.5f);
        aniBoss.Play("run");
        StartCoroutine(PlayStand());
    }
    IEnumerator PlayStand()
    {
        yield return new WaitForSeconds(2.5f);
        aniBoss.Play("stand");
        StartCoroutine(PlaySkill3());
    }
    IEnumerator PlaySkill3()
    {
        yield return new WaitForSeconds(1.5f);
        aniBoss.Play("skill3");
        yield return new WaitForSeconds(13f);
        // One full cycle takes 0.2 + 0.5 + 0.5 + 1.5 + 2.5 + 1.5 + 13 = 19.7 seconds before it
        // restarts.
        StartCoroutine(startskill1());
   


    }
    /// <summary>
    /// After 0.5 s, creates nine bullets at the same point in one frame; any spread has to come
    /// from the bullet itself.
    /// </summary>
    IEnumerator createBulletSkill3()
    {
        yield return new WaitForSeconds(0.5f);
        for (int a = 1; a <= 9; a++)
        {
            Instantiate(bullet, posBullet.position, Quaternion.identity);

        }
    }
    

}
