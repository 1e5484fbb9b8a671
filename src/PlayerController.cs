/*
 * Drives the player hero from keyboard and mouse input and from flags that UI buttons set, all
 * read each frame in Update. Update handles movement, then jump, then attack or throw, then power
 * attack, and clears most one-shot flags once it has acted on them. Contact with objects tagged
 * wall or wallmoving decides isGround, and tagged collisions and triggers lower healthPlayer
 * through SetHealth, which drives the health bar and calls GameoOver at zero. Throws and power
 * attacks start coroutines that spawn shuriken or effect objects after delays. Winning and dying
 * set Time.timeScale to 0 and show a panel, and AudioManager.instance plays the sounds.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
public class PlayerController : MonoBehaviour
{
    public static PlayerController instance;

    public int speed;
    public int jumphight;
    /// <summary>
    /// Shuriken stock, 8 at the start; each throw takes one after its 0.5 s delay, and the count
    /// can go below zero.
    /// </summary>
    public int shurikenInt;
    /// <summary>
    /// Upward speed given when the hero touches a PosForce trigger.
    /// </summary>
    public float force;
    public Animator ani;
    public Rigidbody2D mybody;
    private Animator aniShuriken;
    /// <summary>
    /// The UI methods below set these, and Update reads them alongside the keys; attack, throwing
    /// and powerattack are cleared once acted on, but jump stays set until the UI clears it.
    /// </summary>
    public bool left, right, jump, attack, throwing, jumpattack, powerattack;

    /// <summary>
    /// Set while touching wall or wallmoving objects and cleared on leaving them or on jumping; it
    /// gates jumps and ground attacks.
    /// </summary>
    public bool isGround ;
    /// <summary>
    /// Each jump arms it and one jump attack spends it, so a jump allows at most one jump attack.
    /// </summary>
    public bool isJumpAttack ;

    private bool isPeed;
    private int tempcheck;

    private bool isjump;

    [SerializeField] private Image Imghealth;
    /// <summary>
    /// Health runs from 1 (full) down and is copied straight into the fill of Imghealth, so the bar
    /// empties as health reaches 0.
    /// </summary>
    public float healthPlayer;

    public Transform posShuriken;
    public GameObject shuriken1, shuriken2;
    private Vector2 move;

    /// <summary>
    /// True after a throw while facing right, false after one while facing left.
    /// </summary>
    public bool checkShuri;
    public GameObject bg, gameover, wingame;
    public Text txtShu;

    public GameObject eff1,eff2,eff3;
    public Transform poseff;
    /// <summary>
    /// objPower's position, captured at the start of each Update; power-attack effects spawn from
    /// it, and objPower is put back to it.
    /// </summary>
    public Vector3 KPosPower;
    public GameObject objPower;
    /// <summary>
    /// Takes the Animator and Rigidbody2D from this object and sets the starting stats, replacing
    /// any Inspector values: speed 7, jumphight 12, health 1 and 8 shuriken.
    /// </summary>
    void Awake()
    {
        instance = this;
        ani = GetComponent<Animator>();
        aniShuriken = GetComponent<Animator>();
        mybody = GetComponent<Rigidbody2D>();
         
        isGround = true;
        isJumpAttack = false;
        ani.SetBool("isGround", isGround);
        //Cau hinh
        speed = 7;
        jumphight = 12;
        healthPlayer = 1f;
        shurikenInt=8;
    }
    // Use this for initialization
    void Start()
    {
        txtShu.text = "" + shurikenInt;
        checkShuri = false;
    }
    /// <summary>
    /// Sets the facing by yaw (180 for left, 0 for right, unchanged when x is 0) and moves the hero
    /// along x only; with speed 7 and x -1 at 60 fps it moves about 0.117 units left per frame.
    /// </summary>
    public void Move(Vector2 move)
    {
        if(move.x<0)
        {
            transform.eulerAngles = new Vector2(0, 180);
        }
        else if(move.x>0)
        {
            transform.eulerAngles = new Vector2(0, 0);
        }
        transform.position += new Vector3(move.x, 0, 0) * Time.deltaTime * speed;
        ani.Play("Run");
    }
    /// <summary>
    /// These methods only store a flag, and Update acts on it the next time it runs.
    /// </summary>
    public void moveLeft(bool leftUI)
    {
        left = leftUI;
    }
    public void moveRight(bool rightUI)
    {
        right = rightUI;
    }
    public void Jump(bool jumpUI)
    {
        jump = jumpUI;
    }
    public void Attack(bool attackUI)
    {
        attack = attackUI;
    }
    public void ThrowingSuriken(bool throwingUI)
    {
        throwing = throwingUI;
    }
    public void JumpAttack(bool jumpattackUI)
    {

    }
    public void PowerAttack(bool powerattackUI)
    {
        powerattack = powerattackUI;
    }
    void FixUpdate()
    {
        
    }
    private void Update()
    {
        KPosPower = new Vector3(objPower.transform.position.x, objPower.transform.position.y, objPower.transform.position.z);
        #region Move

        // Left wins when both flags are set, walking drops a pending attack, and a pending power
        // attack blocks walking for that frame.
        if ((left == true || Input.GetKey(KeyCode.LeftArrow)) && powerattack == false)
        {
            right = false;
            attack = false;
            move = new Vector2(-1, 0);
            Move(move);
        }

        else if ((right == true || Input.GetKey(KeyCode.RightArrow)) && powerattack == false)
        {
            left = false;
            attack = false;
            move = new Vector2(1, 0);
            Move(move);
        }
        else
        {
            left = false;
            right = false;
            move = Vector2.zero;
            // Move plays the Run state directly, so this branch resets the animator's speed
            // parameter here.
            ani.SetInteger("speed", 0);
        }
        #endregion
        #region Jump
        // Space or the UI jump flag launches the hero, once it has ground contact.
        if (Input.GetKey(KeyCode.Space) || jump == true)
        {
            // Launching clears isGround, so the next jump waits until a wall or wallmoving contact
            // sets it again; the jump flag itself is not cleared here.
            if (isGround)
            {
                if (!right || !left)
                {
                    isjump = true;
                    isGround = false;
                    ani.Play("Jump");
                    Vector3 posRot = new Vector3(0, 180, 0);
                    // The launch is 4 across and jumphight up, signed by facing. Because the
                    // angle comparison is exact, any other yaw gives no launch.
                    if (transform.rotation.eulerAngles == Vector3.zero)
                    {
                        mybody.velocity = new Vector2(4, jumphight);

                    }
                    if (transform.rotation.eulerAngles == posRot)
                    {
                        mybody.velocity = new Vector2(-4, jumphight);

                    }
                    isjump = false;

    
                    isJumpAttack = true;
                }
            }

        }
        #endregion
        #region Attack
        if (Input.GetKey(KeyCode.Mouse1) || attack == true)
        {
            // A ground attack consumes the attack flag, so a UI press gives one swing, while a
            // held Mouse1 swings and plays the sound every frame.
            if (isGround && throwing == false)
            {
                left = false;
                right = false;
                ani.Play("Attack");
                attack = false;
                AudioManager.instance.PlaySound(AudioSound.Attack);
            }
            if ((isJumpAttack == true && isGround == false))
            {
                // Only the attack flag, not Mouse1, reaches the jump attack; the flag is still set
                // here only when the ground branch above did not run.
                if (attack == true)
                {
                    isJumpAttack = true;
                    ani.SetBool("isGround", isGround);
                    ani.SetBool("isJumpAttack", isJumpAttack);
                    ani.Play("JumpAttack");
                    isJumpAttack = false;
                    ani.SetBool("isJumpAttack", isJumpAttack);
                    jumpattack = false;
                    attack = false;
                }
            }
        }
        #endregion

        else if (Input.GetKeyDown(KeyCode.Mouse2) || throwing == true)
        {
            // This branch runs only on frames without attack input. Its direction also sets
            // checkShuri.
            Vector3 posRot = new Vector3(0, 180, 0);
            if (!attack )
            {        
                // The throw follows the exact yaw, and the star spawns after the coroutine's 0.5 s
                // delay at posShuriken's position at that time.
                if(transform.rotation.eulerAngles== Vector3.zero)
                {
                    checkShuri = true;
                    StartCoroutine(createShuriken1());
                }
                else if (transform.rotation.eulerAngles == posRot)
                {
                    checkShuri = false;
                    StartCoroutine(createShuriken2());
                }
                
                ani.Play("Throwing");
                // One tap or press of Mouse2 gives one throw.
                throwing = false;
             }
        }
        if(powerattack ==true)
        {
            left = false;
            right = false;
            attack = false;
            Vector3 posRot = new Vector3(0, 180, 0);
            if (transform.rotation.eulerAngles == Vector3.zero)
            {
                ani.Play("PowerAttack");
                StartCoroutine(PlayEffectPowerAt1());
                AudioManager.instance.PlaySound(AudioSound.Attack);
            }
            else if (transform.rotation.eulerAngles == posRot)
            {
                ani.Play("PowerAttack");
                StartCoroutine(PlayEffectPowerAt2());
                AudioManager.instance.PlaySound(AudioSound.Attack);
            }
            // Puts objPower back at the position captured at the start of this Update.
            objPower.transform.position = KPosPower;
            powerattack = false;
        }
       
        
    }
    /// <summary>
    /// Each shuriken shown throws one star: from 8, throws 1 to 8 spawn a star, and later throws
    /// spawn none while the label stays "0".
    /// </summary>
    IEnumerator createShuriken1()
    {

        yield return new WaitForSeconds(0.5f);
        shurikenInt = shurikenInt - 1;
        txtShu.text = "" + shurikenInt;
        if (shurikenInt >= 0)
        {
            Instantiate(shuriken1, posShuriken.position, Quaternion.identity);
        }
        else if (shurikenInt <= 0)
        {
            txtShu.text = "0";
            
        }

    }
    /// <summary>
    /// Same count and label rules as createShuriken1, but it spawns shuriken2; both throw
    /// directions draw from the one shurikenInt stock.
    /// </summary>
    IEnumerator createShuriken2()
    {
        yield return new WaitForSeconds(0.5f);
        shurikenInt = shurikenInt - 1;
        txtShu.text = "" + shurikenInt;
        if (shurikenInt >= 0)
        {

            Instantiate(shuriken2, posShuriken.position, Quaternion.identity);
        }
        else if (shurikenInt <= 0)
        {
            txtShu.text = "0";
        }

    }
    /// <summary>
    /// Damage per tag against a full health of 1: effectskill2 0.1, stoned 0.5, skill2Boss2 0.2,
    /// each with a red flash; two stoned hits take health from 1 to 0 and end the game.
    /// </summary>
    void OnCollisionEnter2D(Collision2D collision)
    {
        if (collision.gameObject.tag == "wall"|| collision.gameObject.tag == "wallmoving")
        {
             
            isGround = true;
            ani.SetBool("isGround", isGround);
            
        }
       if(collision.gameObject.tag== "effectskill2")
        {
            SetHealth(0.1f);
            ChangeColorBG(gameObject);
        }
        if(collision.gameObject.tag=="stoned")
        {
            ChangeColorBG(gameObject);
            SetHealth(0.5f);
        }
        if (collision.gameObject.tag == "skill2Boss2")
        {
            SetHealth(0.2f);
            ChangeColorBG(gameObject);
            // Pushed 1 unit away from the object that hit it.
            Dayluilai(5, collision.gameObject.transform);
        }

    }
    /// <summary>
    /// Sets ground contact again on every physics step while touching, so a jump that starts while
    /// still in contact gets isGround back to true.
    /// </summary>
    void OnCollisionStay2D(Collision2D collision)
    {
        if (collision.gameObject.tag == "wall" || collision.gameObject.tag == "wallmoving")
        {
           
            isGround = true;
            ani.SetBool("isGround", isGround);
        }
    }
    void OnCollisionExit2D(Collision2D collision)
    {
        if (collision.gameObject.tag == "wall" || collision.gameObject.tag == "wallmoving")

        {
             
            isGround = false;
            ani.SetBool("isGround", isGround);
        }
    }

    /// <summary>
    /// Bullet triggers are destroyed on hit; the Boss3 effect tags deal 0.2, 0.3 and 0.4 and are
    /// left in place.
    /// </summary>
    void OnTriggerEnter2D(Collider2D collision)
    {
        if (collision.gameObject.tag == "bullet")
        {
            Destroy(collision.gameObject);
            SetHealth(0.1f);
            ChangeColorBG(gameObject);
            
        }
        if(collision.gameObject.tag== "bulleteffect3Boss3")
        {
            SetHealth(0.2f);
            ChangeColorBG(gameObject);
        }
        if (collision.gameObject.tag == "bulleteffect4Boss3")
        {
            SetHealth(0.3f);
            ChangeColorBG(gameObject);
        }
        if (collision.gameObject.tag == "bulleteffect5Boss3")
        {
            SetHealth(0.4f);
            ChangeColorBG(gameObject);
        }
        if (collision.gameObject.tag == "finish")
        {
            Destroy(collision.gameObject);
            // A timeScale of 0 stops deltaTime-based movement and WaitForSeconds delays until
            // something restores it.
            Time.timeScale = 0;
            // Any exception from the ad call is swallowed, so the win panel, the sound and the
            // level advance still run.
            try
            {
                MyAdvertisement.ShowFullNormal();
            }
            catch
            {
            }
            Debug.Log("win");
            wingame.SetActive(true);
            AudioManager.instance.PlaySound(AudioSound.wingame);
            SelectLvl.instance.NextLevel();
            Debug.Log(PlayerPrefs.GetInt("idlv"));
        }
        if (collision.gameObject.tag == "die")
        {

            // A die trigger empties the bar and hides the hero directly, without changing
            // healthPlayer.
            Imghealth.fillAmount = 0;
            gameover.SetActive(true);
            gameObject.SetActive(false);
                Time.timeScale = 0;
            try
            {
                MyAdvertisement.ShowFullNormal();
            }
            catch
            {
            }
            AudioManager.instance.PlaySound(AudioSound.hurt3);
        }
        if (collision.gameObject.tag == "PosForce")
        {
            Debug.Log("force");
            // Gives the hero a vertical speed of force and sets its horizontal speed to zero.
            mybody.velocity = new Vector2(0, force);
        }
        if (collision.gameObject.tag == "posEye")
        {
         
        }
    }
    /// <summary>
    /// Moves the hero 1 unit along x away from obj and gives it a speed of 1 in that direction; at
    /// equal x it goes right.
    /// </summary>
    public void Dayluilai(float pow, Transform obj)
    {
        //chuyển sang
        if (transform.position.x >= obj.position.x)
        {
            transform.position = new Vector3(transform.position.x + 1f, transform.position.y, transform.position.z);
            mybody.velocity = new Vector2(1, 0);
        }
        else
        {
            transform.position = new Vector3(transform.position.x - 1f, transform.position.y, transform.position.z);
            mybody.velocity = new Vector2(-1, 0);
        }
    }
    /// <summary>
    /// The bar fill mirrors health; at 0 or below, each further hit plays the hurt sound and calls
    /// GameoOver again.
    /// </summary>
    public void SetHealth(float value)
    {

            healthPlayer -= value;
            Imghealth.fillAmount = healthPlayer;
            if (healthPlayer <= 0)
            {
                AudioManager.instance.PlaySound(AudioSound.hurt3);
                GameoOver();
            }

        
    }
    /// <summary>
    /// Each hit schedules its own reset to white 0.5 s later, so with overlapping hits the first
    /// reset ends the red flash early.
    /// </summary>
    public void ChangeColorBG(GameObject k1)
    {
        k1.GetComponent<SpriteRenderer>().color = new Color(1f, 0f, 0f, 1f);
        StartCoroutine(ChangeColorbg1(k1));
    }
     IEnumerator ChangeColorbg1(GameObject k1)
    {
        // WaitForSeconds runs on scaled time, so once a game over sets timeScale to 0 the red tint
        // stays.
        yield return new WaitForSeconds (0.5f);
        k1.GetComponent<SpriteRenderer>().color = new Color(1f, 1f, 1f, 1f);
    }
    /// <summary>
    /// Freezes time, shows the game-over panel and tries to show an ad, ignoring any exception it
    /// throws.
    /// </summary>
    public void GameoOver()
    {
        Time.timeScale = 0;
        gameover.SetActive(true);
        try
        {
            MyAdvertisement.ShowFullNormal();
        }
        catch
        {
        }
    }

    public void PlayIdle()
    {
        ani.Play("Idle");
    }
    /// <summary>
    /// Spawns copies of eff1, eff2 and eff3 at +0, +0.5 and +1.0 on x, 0.15 s apart, each living
    /// 0.1 s. The scale is set on each effect before copying so the copies face the right way.
    /// </summary>
    public IEnumerator PlayEffectPowerAt1()
    {
        yield return new WaitForSeconds(0f);
        Vector3 posEff1 = new Vector3(KPosPower.x, KPosPower.y , KPosPower.z);
        eff1.transform.localScale = new Vector3(1,1,1);
        GameObject obj1 = Instantiate(eff1, posEff1, Quaternion.identity);
        Destroy(obj1, 0.1f);
        yield return new WaitForSeconds(0.15f);
        // Each later effect is offset from the one before, so all three stay on the line where the
        // first appeared even if KPosPower changes during the waits.
        Vector3 posEff2 = new Vector3(posEff1.x+0.5f, posEff1.y, posEff1.z);
        eff2.transform.localScale = new Vector3(1, 1, 1);
        GameObject obj2 =Instantiate(eff2, posEff2, Quaternion.identity);
        Destroy(obj2, 0.1f);
        yield return new WaitForSeconds(0.15f);
        Vector3 posEff3 = new Vector3(posEff2.x + 0.5f, posEff2.y, posEff2.z);
        eff3.transform.localScale = new Vector3(1, 1, 1);
        GameObject obj3 = Instantiate(eff3, posEff3, Quaternion.identity);
        Destroy(obj3, 0.1f);
    }
    /// <summary>
    /// Mirror of PlayEffectPowerAt1 for a hero facing left: the x scale is -1 and the effects spawn
    /// at +0, -0.5 and -1.0 on x.
    /// </summary>
    public IEnumerator PlayEffectPowerAt2()
    {
        yield return new WaitForSeconds(0f);
        Vector3 posEff1 = new Vector3(KPosPower.x , KPosPower.y , KPosPower.z);
        eff1.transform.localScale = new Vector3(-1, 1, 1);
        GameObject obj1 = Instantiate(eff1, posEff1, Quaternion.identity);
        Destroy(obj1, 0.1f);
        yield return new WaitForSeconds(0.15f);
        eff2.transform.localScale = new Vector3(-1, 1, 1);
        Vector3 posEff2 = new Vector3(posEff1.x -0.5f, posEff1.y, posEff1.z);
        GameObject obj2 = Instantiate(eff2, posEff2, Quaternion.identity);
        Destroy(obj2, 0.1f);
        yield return new WaitForSeconds(0.15f);
        eff3.transform.localScale = new Vector3(-1, 1, 1);
        Vector3 posEff3 = new Vector3(posEff2.x - 0.5f, posEff2.y, posEff2.z);
        GameObject obj3 = Instantiate(eff3, posEff3, Quaternion.identity);
        Destroy(obj3, 0.1f);
    }


}
