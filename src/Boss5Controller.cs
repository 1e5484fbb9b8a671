/*
 * Runs a boss fight as an endless chain of coroutines. Each coroutine waits, plays one animator
 * state, then starts the next. The order is skill1, stand1, skill12, stand2, skill13, stand3,
 * move, stand4, skill2, skill14, skill21, skill15, stand5, move1, skill3, stand6, move2, skill31,
 * stand7, move3, and then back to skill1. Attack collisions lower fhealth through SetHearthBoss4,
 * which mirrors it on a UI fill image. At zero health the method pauses time, advances the level
 * and shows the player's win object.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
public class Boss5Controller : MonoBehaviour
{
    public static Boss4Controller instance;
    private Animator aniBoss;
    private Rigidbody2D rigiBoss;
    [SerializeField] private Image imgHealthBoss;
    /// <summary>
    /// Health as a fraction from 1 (full) down to 0; it is written straight into the image fill
    /// amount.
    /// </summary>
    public float fhealth;
    public GameObject player;
    public int dem1;
    public Vector2 posSkill1;
    public float yVelocity = 0;
    public float smoothTime = 0.03f;


    // Start is called before the first frame update
    void Start()
    {
        aniBoss = GetComponent<Animator>();
        rigiBoss = GetComponent<Rigidbody2D>();
        fhealth = 1;
        // Starts the loop; the waits add up to 48.5 seconds per full cycle, with stand4, skill14,
        // skill21 and skill3 holding longest.
        StartCoroutine(PlaySkill1());
    }

    // Update is called once per frame
    void Update()
    {
    }
    IEnumerator Move()
    {
        yield return new WaitForSeconds(0.5f);

    }

    IEnumerator PlayStand1()
    {
        yield return new WaitForSeconds(0.5f);
        aniBoss.Play("stand1");
        StartCoroutine(PlaySkill12());
    }
    IEnumerator PlayStand2()
    {
        yield return new WaitForSeconds(0.5f);
        aniBoss.Play("stand2");
        StartCoroutine(PlaySkill13());
    }
    IEnumerator PlayStand3()
    {
        yield return new WaitForSeconds(0.5f);
        aniBoss.Play("stand3");
        StartCoroutine(PlayMove());
    }
    IEnumerator PlayStand4()
    {
        yield return new WaitForSeconds(4.5f);
        aniBoss.Play("stand4");
        StartCoroutine(PlaySkill2());
    }
    IEnumerator PlayStand5()
    {
        yield return new WaitForSeconds(0.5f);
        aniBoss.Play("stand5");
        StartCoroutine(PlayMove1());
    }
    IEnumerator PlayStand6()
    {
        yield return new WaitForSeconds(1.5f);
        aniBoss.Play("stand6");
        StartCoroutine(PlayMove2());
    }
    IEnumerator PlayStand7()
    {
        yield return new WaitForSeconds(2.5f);
        aniBoss.Play("stand7");
        StartCoroutine(PlayMove3());
    }

    IEnumerator PlayMove()
    {
        yield return new WaitForSeconds(1.5f);
        aniBoss.Play("move");
        StartCoroutine(PlayStand4());
    }
    IEnumerator PlayMove1()
    {
        yield return new WaitForSeconds(1.5f);
        aniBoss.Play("move1");
        StartCoroutine(PlaySkill3());
    }
    IEnumerator PlayMove2()
    {
        yield return new WaitForSeconds(2.5f);
        aniBoss.Play("move2");
        StartCoroutine(PlaySkill31());
    }
    IEnumerator PlayMove3()
    {
        yield return new WaitForSeconds(2.5f);
        aniBoss.Play("move3");
        // This extra 1.5 second wait lets move3 play before the cycle restarts at skill1.
        yield return new WaitForSeconds(1.5f);
        StartCoroutine(PlaySkill1());
    }

    IEnumerator PlaySkill1()
    {
        yield return new WaitForSeconds(0.5f);
        aniBoss.Play("skill1");
        StartCoroutine(PlayStand1());
    }
    IEnumerator PlaySkill12()
    {
        yield return new WaitForSeconds(0.5f);
        aniBoss.Play("skill12");
        StartCoroutine(PlayStand2());
    }
    IEnumerator PlaySkill13()
    {
        yield return new WaitForSeconds(0.5f);
        aniBoss.Play("skill13");
        StartCoroutine(PlayStand3());
    }
    IEnumerator PlaySkill14()
    {
        yield return new WaitForSeconds(4.5f);
        aniBoss.Play("skill14");
        StartCoroutine(PlaySkill21());
    }
    IEnumerator PlaySkill15()
    {
        yield return new WaitForSeconds(3.5f);
        aniBoss.Play("skill15");
        StartCoroutine(PlayStand5());
    }

    IEnumerator PlaySkill2()
    {
        yield return new WaitForSeconds(1.5f);
        aniBoss.Play("skill2");
        StartCoroutine(PlaySkill14());
    }
    IEnumerator PlaySkill21()
    {
        yield return new WaitForSeconds(4.5f);
        aniBoss.Play("skill21");
        StartCoroutine(PlaySkill15());
    }

    IEnumerator PlaySkill3()
    {
        yield return new WaitForSeconds(7.5f);
        aniBoss.Play("skill3");
        StartCoroutine(PlayStand6());
    }
    IEnumerator PlaySkill31()
    {
        yield return new WaitForSeconds(5.5f);
        aniBoss.Play("skill31");
        StartCoroutine(PlayStand7());
    }

    /// <summary>
    /// A contact carries one tag, so at most one of these branches runs per collision.
    /// </summary>
    private void OnCollisionEnter2D(Collision2D collision)
    {
        if (collision.gameObject.tag == "playerattack")
        {
            Debug.Log("@@");
            SetHearthBoss4(0.005f);

        }
        if (collision.gameObject.tag == "jumpattack")
        {
            Debug.Log("@@");
            SetHearthBoss4(0.005f);

        }

        if (collision.gameObject.tag == "powerattack")
        {
            Debug.Log("@@");
            // Power attacks deal a fifth of the normal damage: 0.001 against 0.005.
            SetHearthBoss4(0.001f);

        }
        if (collision.gameObject.tag == "shuriken")
        {
            SetHearthBoss4(0.005f);
            Destroy(collision.gameObject);
            Debug.Log("@@");
        }
        // Touching the boss calls SetHealth and ChangeColorBG on the player, then Dayluilai with 5
        // seconds and this boss's transform.
        if (collision.gameObject.tag == "Player")
        {
            PlayerController.instance.SetHealth(0.1f);
            PlayerController.instance.ChangeColorBG(collision.gameObject);
            PlayerController.instance.Dayluilai(5f, transform);
            Debug.Log("@@");
        }
    }
    /// <summary>
    /// Subtracts k from fhealth; at 0.005 per hit, full health takes about 200 hits, or about 1000
    /// power attacks.
    /// </summary>
    public void SetHearthBoss4(float k)
    {
        fhealth = fhealth - k;
        imgHealthBoss.fillAmount = fhealth;
        if (fhealth <= 0)
        {
            imgHealthBoss.fillAmount = 0;
            // Any exception from the ad call is ignored, so the pause, level advance and win
            // screen still happen.
            try
            {
                MyAdvertisement.ShowFullNormal();
            }
            catch { }
            // A time scale of 0 also freezes the WaitForSeconds chain, because those waits use
            // scaled time.
            Time.timeScale = 0;
            SelectLvl.instance.NextLevel();
            PlayerController.instance.wingame.SetActive(true);
        }
    }

}
