/*
 * Runs the third boss fight, in which a timer in Update spawns an eye effect and coroutines play
 * animations, drop helper enemies and fire bullets and effects. Start must run first: it assigns
 * the static instance, caches the Animator, points each bullet template at its target and launches
 * Playskill2, which plays skill2 and drops two helpers. A separate chain begins at callStand,
 * fires bullet waves and effects from posEye, and ends by calling Playskill2 again. Collisions
 * lower fhealtboss3 through SetHealth, which drives the health bar and, at zero, pauses the game
 * and shows the win screen.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class Boss3Controller : MonoBehaviour
{
    /// <summary>
    /// Assigned in Start; if several Boss3Controller objects exist, the last one to run Start is
    /// the one kept here.
    /// </summary>
    public static Boss3Controller instance;
    public Animator aniBoss;

    [SerializeField]
    Image healthBoss3;

    public GameObject boom;
    public Transform pos1Boss3, pos2Boss3, pos3Boss3;
    public Transform posEye;
    public GameObject effect1;
    public GameObject effect2, effect4;
    public GameObject effect50,effect51,effect52;
    public GameObject effect30, effect31, effect32, effect33;
    public GameObject effect21, effect22, effect23, effect24,effect25,effect26, effect27, effect28, effect29,effect20;
    public GameObject effect211, effect222, effect233, effect244, effect255, effect266, effect277, effect288, effect299, effect200;
    public float speedbullet;
    /// <summary>
    /// Boss health as a fraction, where 1 is a full bar; SetHealth subtracts from it, so three
    /// playerattack hits of 0.1 leave about 0.7.
    /// </summary>
    public float fhealtboss3 = 1f;

    /// <summary>
    /// When true, Update accumulates timedelay toward timewaiting; playeffect1 sets it true again
    /// after its 15 second pause, and a Player contact sets it true early.
    /// </summary>
    bool k;
    public float timedelay;
    public float timewaiting;
    public GameObject tribe;
    public Transform posEneny;
    public Transform pos11, pos22;
    public Transform min1, max1;
    public Transform min12, max22;
    public bool bCreatEneny;
    /// <summary>
    /// createEneny reads this 2 seconds after spawning a pair: a value of 1 switches the helpers to
    /// Tribe movement, and any other value leaves them as plain falling physics bodies.
    /// </summary>
    public int temp;
    /// <summary>
    /// Wave counter starting at 1: Update raises it each time two helpers are counted, and
    /// playeffect1 spawns the eye effect only while it is 1 or 2.
    /// </summary>
    public int dem = 1;
    /// <summary>
    /// Helpers of the current wave killed so far: each Tribe dropped by createEneny counts once
    /// when it is destroyed. When it reaches 2, Update resets it and advances dem.
    /// </summary>
    public int demeneny;
    public Transform posEnd1, posEnd2, posEnd3, posEnd4, posEnd5;
    public Transform posEnd11, posEnd22, posEnd33, posEnd44, posEnd55,posEnd111,posEnd222,posEnd333,posEnd444,posEnd555;

    /// <summary>
    /// Spawned by PlayEffectSkill11 at pos3Boss3 and destroyed after half a second.
    /// </summary>
    public GameObject effectNo;
    /// <summary>
    /// Target of the effect50 template, and the spawn point of effect51 and effect52 in
    /// PlayEffect5.
    /// </summary>
    public Transform poseff5;


    private void Start()
    {
        instance = this;
        aniBoss = GetComponent<Animator>();
        k = true;
        // Targets are set on the templates themselves so that every Instantiate copy starts with
        // the same posEnd; effect20 to effect24 and effect25 to effect29 both map onto posEnd1 to
        // posEnd5 in order.
        effect20.GetComponent<BulletEffect2Boss3>().posEnd = posEnd1;
        effect21.GetComponent<BulletEffect2Boss3>().posEnd = posEnd2;
        effect22.GetComponent<BulletEffect2Boss3>().posEnd = posEnd3;
        effect23.GetComponent<BulletEffect2Boss3>().posEnd = posEnd4;
        effect24.GetComponent<BulletEffect2Boss3>().posEnd = posEnd5;
        effect25.GetComponent<BulletEffect2Boss3>().posEnd = posEnd1;
        effect26.GetComponent<BulletEffect2Boss3>().posEnd = posEnd2;
        effect27.GetComponent<BulletEffect2Boss3>().posEnd = posEnd3;
        effect28.GetComponent<BulletEffect2Boss3>().posEnd = posEnd4;
        effect29.GetComponent<BulletEffect2Boss3>().posEnd = posEnd5;

        // The second set maps one to one onto ten separate points: five used by PlayEffect2's
        // first fan and five by its second.
        effect200.GetComponent<BulletEffect2Boss3>().posEnd = posEnd11;
        effect211.GetComponent<BulletEffect2Boss3>().posEnd = posEnd22;
        effect222.GetComponent<BulletEffect2Boss3>().posEnd = posEnd33;
        effect233.GetComponent<BulletEffect2Boss3>().posEnd = posEnd44;
        effect244.GetComponent<BulletEffect2Boss3>().posEnd = posEnd55;
        effect255.GetComponent<BulletEffect2Boss3>().posEnd = posEnd111;
        effect266.GetComponent<BulletEffect2Boss3>().posEnd = posEnd222;
        effect277.GetComponent<BulletEffect2Boss3>().posEnd = posEnd333;
        effect288.GetComponent<BulletEffect2Boss3>().posEnd = posEnd444;
        effect299.GetComponent<BulletEffect2Boss3>().posEnd = posEnd555;
        effect50.GetComponent<Effect50Boss3>().posEnd = poseff5;
        
        // The first skill2 plays 19 seconds from now.
        StartCoroutine(Playskill2());
        
    }

    // Update is called once per frame
    void Update()
    {
        if (k)
        {
           
            timedelay += Time.deltaTime;
            // With timewaiting at 3, the eye effect fires about every 18 seconds: the wait, then
            // the 15 second pause in playeffect1.
            if (timedelay > timewaiting)
            {
                k = false;
                timedelay = 0;
                StartCoroutine(playeffect1());
            }
        }
        // Latches temp to 1 while bCreatEneny is true; Update never sets it back, so turning
        // bCreatEneny off later does not clear it.
        if (bCreatEneny)
        {
            temp = 1;
        }
        // Checks for exactly 2, then resets the count to 0 so the same wave is not counted again
        // on the next frame; skill1 follows 2 seconds later through Playskill1.
        if (demeneny == 2)
        {
            Debug.Log("@@");
            demeneny = 0;
            dem=dem + 1;
            StartCoroutine(Playskill1());
        }
        
        
    }

    IEnumerator playeffect1()
    {
        yield return new WaitForSeconds(0);

        // Only dem 1 and 2 spawn the eye effect. From dem 3 on the switch does nothing, but the 15
        // second pause and the reset of k still happen, so the timer keeps cycling.
        switch (dem)
        {
            case 1:
                Instantiate(effect1, posEye.position, Quaternion.identity);
                break;

            case 2:
                Instantiate(effect1, posEye.position, Quaternion.identity);
                break;

            default:
                break;
        }
        yield return new WaitForSeconds(15);
        k = true;
    }
    IEnumerator Playskill2()
    {
        // After skill2 starts, PlayStand returns to stand 1 second later and createEneny drops the
        // helpers at the 2 second mark.
        yield return new WaitForSeconds(19);
        aniBoss.Play("skill2");
        StartCoroutine(PlayStand());
        StartCoroutine(createEneny());
    }
    IEnumerator createEneny()
    {
        // Helpers spawn with Tribe disabled and a Dynamic Rigidbody2D so that they fall under
        // physics, placed 0.5 units below pos11 and pos22.
        yield return new WaitForSeconds(2);
        GameObject k1= Instantiate(tribe, pos11.position, Quaternion.identity);
        k1.GetComponent<Tribe>().enabled = false;
        k1.GetComponent<Tribe>().helper = true;
        k1.GetComponent<Rigidbody2D>().bodyType = RigidbodyType2D.Dynamic;
        k1.transform.position = new Vector3(k1.transform.position.x, k1.transform.position.y-0.5f, k1.transform.position.z);
        GameObject k2 = Instantiate(tribe, pos22.position, Quaternion.identity);
        k2.GetComponent<Tribe>().enabled = false;
        k2.GetComponent<Tribe>().helper = true;
        k2.GetComponent<Rigidbody2D>().bodyType = RigidbodyType2D.Dynamic;
        k2.transform.position = new Vector3(k2.transform.position.x, k2.transform.position.y-0.5f, k2.transform.position.z);

        // After 2 more seconds, if temp is 1, each helper loses its Rigidbody2D and gets Tribe
        // back with its own bounds: k1 uses min1/max1 and k2 uses min12/max22.
        yield return new WaitForSeconds(2);
        if (temp == 1)
        {
            k1.GetComponent<Tribe>().enabled = true;
            k1.GetComponent<Tribe>().min = min1;
            k1.GetComponent<Tribe>().max = max1;
            Destroy(k1.GetComponent<Rigidbody2D>());
            k2.GetComponent<Tribe>().enabled = true;
            k2.GetComponent<Tribe>().min = min12;
            k2.GetComponent<Tribe>().max = max22;
            Destroy(k2.GetComponent<Rigidbody2D>());
        }

    }
    IEnumerator Playskill1()
    {
        // Started by Update each time a wave of two helpers is counted.
        yield return new WaitForSeconds(2);
        aniBoss.Play("skill1");
        Debug.Log("@@");
    }

    IEnumerator PlayStand()
    {
        yield return new WaitForSeconds(1);
        aniBoss.Play("stand");
    }

    public void ShakeCamera()
    {
        // One-off shake through EZCameraShake; the arguments are magnitude, roughness, fade-in
        // time and fade-out time.
        EZCameraShake.CameraShaker.Instance.ShakeOnce(4f, 4f, 1f, 1f);
    }
    IEnumerator callStand()
    {
        // Starts the chain callStand, PlayEffect2, PlayEffect3, PlayEffect4, PlayEffect5,
        // Playskill2. Stand plays 2.6 s in (1.6 plus PlayStand's 1) and PlayEffect2 starts at 3.2
        // s; Playskill2 begins about 29.9 s after this, and its skill2 about 48.9 s after.
        yield return new WaitForSeconds(1.6f);
        StartCoroutine(PlayStand());
        yield return new WaitForSeconds(1.6f);
        StartCoroutine(PlayEffect2());

    }
    IEnumerator PlayEffect2()
    {
        // Two fans of five bullets leave posEye. The first goes 3.6 s in toward posEnd11 to
        // posEnd55, and the second 6.6 s later toward posEnd111 to posEnd555; every copy has its
        // speed forced to 1.5.
        yield return new WaitForSeconds(3.6f);
        Debug.Log("@@");
        GameObject k = Instantiate(effect200, posEye.position, Quaternion.identity);
        k.GetComponent<BulletEffect2Boss3>().posEnd = posEnd11;
        k.GetComponent<BulletEffect2Boss3>().speed = 1.5f;
        GameObject k1 = Instantiate(effect211, posEye.position, Quaternion.identity);
        k1.GetComponent<BulletEffect2Boss3>().posEnd = posEnd22;
        k1.GetComponent<BulletEffect2Boss3>().speed = 1.5f;
        GameObject k2 = Instantiate(effect222, posEye.position, Quaternion.identity);
        k2.GetComponent<BulletEffect2Boss3>().posEnd = posEnd33;
        k2.GetComponent<BulletEffect2Boss3>().speed = 1.5f;
        GameObject k3 = Instantiate(effect233, posEye.position, Quaternion.identity);
        k3.GetComponent<BulletEffect2Boss3>().posEnd = posEnd44;
        k3.GetComponent<BulletEffect2Boss3>().speed = 1.5f;
        GameObject k4 = Instantiate(effect244, posEye.position, Quaternion.identity);
        k4.GetComponent<BulletEffect2Boss3>().posEnd = posEnd55;
        k4.GetComponent<BulletEffect2Boss3>().speed = 1.5f;
        yield return new WaitForSeconds(6.6f);
        Debug.Log("@@");
        GameObject k0 = Instantiate(effect255, posEye.position, Quaternion.identity);
        k0.GetComponent<BulletEffect2Boss3>().posEnd = posEnd111;
        k0.GetComponent<BulletEffect2Boss3>().speed = 1.5f;
        GameObject k11 = Instantiate(effect266, posEye.position, Quaternion.identity);
        k11.GetComponent<BulletEffect2Boss3>().posEnd = posEnd222;
        k11.GetComponent<BulletEffect2Boss3>().speed = 1.5f;
        GameObject k22 = Instantiate(effect277, posEye.position, Quaternion.identity);
        k22.GetComponent<BulletEffect2Boss3>().posEnd = posEnd333;
        k22.GetComponent<BulletEffect2Boss3>().speed = 1.5f;
        GameObject k33 = Instantiate(effect288, posEye.position, Quaternion.identity);
        k33.GetComponent<BulletEffect2Boss3>().posEnd = posEnd444;
        k33.GetComponent<BulletEffect2Boss3>().speed = 1.5f;
        GameObject k44 = Instantiate(effect299, posEye.position, Quaternion.identity);
        k44.GetComponent<BulletEffect2Boss3>().posEnd = posEnd555;
        k44.GetComponent<BulletEffect2Boss3>().speed = 1.5f;
        // PlayEffect3 begins 3.6 s after the second fan, so this coroutine runs 13.8 s in all.
        yield return new WaitForSeconds(3.6f);
        StartCoroutine(PlayEffect3());
    }
    IEnumerator PlayEffect3()
    {
        // effect30 to effect33 appear at 2.6, 4.3, 6.0 and 7.7 s, each living 1 s, so with a 1.7 s
        // gap none of them overlap. PlayEffect4 starts at 9.4 s.
        yield return new WaitForSeconds(2.6f);
        GameObject k = Instantiate(effect30, posEye.position, Quaternion.identity);
        Destroy(k, 1);
        yield return new WaitForSeconds(1.7f);
        GameObject k1 = Instantiate(effect31, posEye.position, Quaternion.identity);
        Destroy(k1, 1);
        yield return new WaitForSeconds(1.7f);
        GameObject k2 = Instantiate(effect32, posEye.position, Quaternion.identity);
        Destroy(k2, 1);
        yield return new WaitForSeconds(1.7f);
        GameObject k3 = Instantiate(effect33, posEye.position, Quaternion.identity);
        Destroy(k3, 1);
        yield return new WaitForSeconds(1.7f);
        StartCoroutine(PlayEffect4());
    }
    IEnumerator PlayEffect4()
    {
        yield return new WaitForSeconds(1.5f);
        // effect4 lives 6.25 s, and PlayEffect5 is started at once, so effect50, effect51 and
        // effect52 appear at 1.5 and 2.0 s, while effect4 is still present.
        GameObject k = Instantiate(effect4, posEye.position, Quaternion.identity);
        Destroy(k, 6.25f);
        StartCoroutine(PlayEffect5());
    }
    IEnumerator PlayEffect5()
    {
        yield return new WaitForSeconds(1.5f);
        // This copy gets no destroy timer here; it inherits posEnd = poseff5 from the template set
        // in Start.
        Instantiate(effect50, posEye.position, Quaternion.identity);
        yield return new WaitForSeconds(0.5f);
        GameObject k1= Instantiate(effect51, poseff5.position, Quaternion.identity);
        Destroy(k1, 1.5f);
        GameObject k2 = Instantiate(effect52, poseff5.position, Quaternion.identity);
        Destroy(k2, 1.5f);
        // Closes the chain: Playskill2 waits 19 s, replays skill2 and drops another pair of
        // helpers.
        StartCoroutine(Playskill2());
    }

    public void PlayEffectSkill11()
    {
        GameObject k = Instantiate(effectNo, pos3Boss3.position, Quaternion.identity);
        Destroy(k, 0.5f);
    }

    public void PlayEffectSkill12()
    {
        // Fires five bullets from pos3Boss3 toward posEnd1 to posEnd5 at whatever speed the
        // templates carry, whereas PlayEffect2 forces 1.5.
        GameObject k = Instantiate(effect20, pos3Boss3.position, Quaternion.identity);
        k.GetComponent<BulletEffect2Boss3>().posEnd = posEnd1;
        GameObject k1 = Instantiate(effect21, pos3Boss3.position, Quaternion.identity);
        k1.GetComponent<BulletEffect2Boss3>().posEnd = posEnd2;
        GameObject k2 = Instantiate(effect22, pos3Boss3.position, Quaternion.identity);
        k2.GetComponent<BulletEffect2Boss3>().posEnd = posEnd3;
        GameObject k3 = Instantiate(effect23, pos3Boss3.position, Quaternion.identity);
        k3.GetComponent<BulletEffect2Boss3>().posEnd = posEnd4;
        GameObject k4 = Instantiate(effect24, pos3Boss3.position, Quaternion.identity);
        k4.GetComponent<BulletEffect2Boss3>().posEnd = posEnd5;
    }

    private void OnCollisionEnter2D(Collision2D collision)
    {
        // Damage depends on the tag: playerattack and jumpattack take 0.1, powerattack 0.01 and
        // shuriken 0.05, so a full bar needs roughly 10, 100 or 20 hits. Only the shuriken is
        // destroyed on contact.
        if (collision.gameObject.tag == "playerattack")
        {
            Debug.Log("@@");
            SetHealth(0.1f);
        }
        if (collision.gameObject.tag == "jumpattack")
        {
            Debug.Log("@@");
            SetHealth(0.1f);
        }
        if (collision.gameObject.tag == "powerattack")
        {
            Debug.Log("@@");
            SetHealth(0.01f);
        }
        if (collision.gameObject.tag == "shuriken")
        {

            SetHealth(0.05f);
            Destroy(collision.gameObject);
            Debug.Log("@@");
        }
        if (collision.gameObject.tag == "Player")
        {
            // Restarts the eye timer at once. If a playeffect1 is still in its 15 s pause, a
            // second one can start, and both will later set k.
            k = true;
            // The player loses 0.2 health, plays Hurt and gets Dayluilai(3, this transform), with
            // left and right set to false before the color flash.
            PlayerController.instance.SetHealth(0.2f);
            PlayerController.instance.ani.Play("Hurt");
            PlayerController.instance.Dayluilai(3f, transform);
            PlayerController.instance.left = false;
            PlayerController.instance.right = false;
            PlayerController.instance.ChangeColorBG(collision.gameObject);
        }
    }

    public void SetHealth(float value)
    {
        // Health is not clamped: 0.05 minus a 0.1 hit gives -0.05. The reset below makes the bar
        // show 0.
        fhealtboss3 = fhealtboss3 - value;
        healthBoss3.fillAmount = fhealtboss3;

        if (fhealtboss3 <= 0)
        {
            healthBoss3.fillAmount = 0;

            // Any exception from the ad call is ignored, so the win steps below still run.
            try
            {
                MyAdvertisement.ShowFullNormal();
            }
            catch (System.Exception)
            {
            }

            // WaitForSeconds runs on scaled time, so a timeScale of 0 freezes every coroutine of
            // this boss along with the game.
            Time.timeScale = 0;
            SelectLvl.instance.NextLevel();
            PlayerController.instance.wingame.SetActive(true);
        }
    }

    public void ChangeColorBG(GameObject k1)
    {
        // Turns the given object's SpriteRenderer red for 0.5 s, then sets it to plain white
        // rather than to its earlier color.
        k1.GetComponent<SpriteRenderer>().color = new Color(1, 0, 0, 1);
        StartCoroutine(ChangeColorbg1(k1));
    }

    IEnumerator ChangeColorbg1(GameObject k1)
    {
        yield return new WaitForSeconds(0.5f);
        k1.GetComponent<SpriteRenderer>().color = new Color(1, 1, 1, 1);
    }
}
