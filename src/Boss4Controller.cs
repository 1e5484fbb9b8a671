/*
 * Drives the fourth boss as an endless, fixed animation script: Start launches PlaySkill1, and
 * each coroutine waits, plays one Animator state and starts exactly one successor, until PlayMove3
 * hands back to PlaySkill1. One cycle lasts 48.5 seconds, with skill1 playing 0.5 s after Start
 * and again at 49 s. Hits from player attacks lower fhealth through SetHearthBoss4, which updates
 * the health bar and, at zero, pauses the game and shows the win screen. Touching the player hurts
 * them and pushes them back.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class Boss4Controller : MonoBehaviour
{
    public static Boss4Controller instance ;
    Animator aniBoss;
    Rigidbody2D rigiBoss;

    [SerializeField]
    Image imgHealthBoss;
    /// <summary>
    /// Start sets this to 1, replacing any Inspector value; a normal hit takes 0.005, so about 200
    /// hits empty the bar.
    /// </summary>
    public float fhealth;

    public GameObject player;
    public int dem1;

    public Vector2 posSkill1;
    public float yVelocity;
    public float smoothTime = .03f;
    // Start is called before the first frame update
    
    void Start()
    {
        aniBoss = GetComponent<Animator>();
        rigiBoss = GetComponent<Rigidbody2D>();
        fhealth = 1;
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
    /// <summary>
    /// Each step's wait counts from the moment its predecessor played its own state, so changing
    /// one delay shifts every later state in the cycle.
    /// </summary>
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
    /// <summary>
    /// This is the only step that waits twice: 1.5 s after move3 it restarts at PlaySkill1, which
    /// gives the 48.5 s cycle.
    /// </summary>
    IEnumerator PlayMove3()
    {
        yield return new WaitForSeconds(2.5f);
        aniBoss.Play("move3");
        yield return new WaitForSeconds(1.5f);
        StartCoroutine(PlaySkill1());
    }

    /// <summary>
    /// Times within one cycle: skill1 0.5, stand1 1.0, skill12 1.5, stand2 2.0, skill13 2.5, stand3
    /// 3.0, move 4.5, stand4 9.0, skill2 10.5, skill14 15.0, skill21 19.5, skill15 23.0, stand5
    /// 23.5, move1 25.0, skill3 32.5, stand6 34.0, move2 36.5, skill31 42.0, stand7 44.5, move3
    /// 47.0.
    /// </summary>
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


    void OnCollisionEnter2D(Collision2D collision)
    {
        // playerattack, jumpattack and shuriken each take 0.005 and powerattack takes 0.001, so
        // about 200 or 1000 hits from full. Only the shuriken is destroyed.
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
            SetHearthBoss4(0.001f);
        }
        if (collision.gameObject.tag == "shuriken")
        {
            
            SetHearthBoss4(0.005f);
            Destroy(collision.gameObject);
            Debug.Log("@@");
        }
        if (collision.gameObject.tag == "Player")
        {
            // The player loses 0.1, flashes, and gets Dayluilai(5, this transform); unlike Boss3,
            // there is no Hurt animation and the left/right flags are not changed.
            PlayerController.instance.SetHealth(0.1f);
            PlayerController.instance.ChangeColorBG(collision.gameObject);
            PlayerController.instance.Dayluilai(5f, transform);
            Debug.Log("@@");
        }
    }
    public void SetHearthBoss4(float k)
    {
        // Health is not clamped here. At or below zero the bar is forced to 0, any exception from
        // the ad is ignored, and timeScale 0 halts the animation chain's WaitForSeconds before the
        // next level is selected and the win screen is shown.
        fhealth = fhealth - k;
        imgHealthBoss.fillAmount = fhealth;
        if (fhealth <= 0)
        {
            imgHealthBoss.fillAmount = 0;

            try
            {
                MyAdvertisement.ShowFullNormal();
            }
            catch (System.Exception)
            {
            }

            Time.timeScale = 0;
            SelectLvl.instance.NextLevel();
            PlayerController.instance.wingame.SetActive(true);
        }
    }

}
