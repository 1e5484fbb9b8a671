/*
 * Shows or hides scene objects according to saved progress. Every frame, Update reads the
 * PlayerPrefs key "idlv" and deactivates khoa2 to khoa25 for each number up to that value. At 6,
 * 11, 16 and 21 it also activates btnCay2, btnDa1, btnDa2 and btnNam. NextLevel advances the same
 * key by one and getLevel returns it, so a change made anywhere is picked up on the next frame.
 */
using UnityEngine;

public class SelectLvl : MonoBehaviour
{
    public static SelectLvl instance;
    public int lvl;
    public GameObject khoa2;
    public GameObject khoa3;
    public GameObject khoa4;
    public GameObject khoa5;
    public GameObject khoa6;
    public GameObject khoa7;
    public GameObject khoa8;
    public GameObject khoa9;
    public GameObject khoa10;
    public GameObject khoa11;
    public GameObject khoa12;
    public GameObject khoa13;
    public GameObject khoa14;
    public GameObject khoa15;
    public GameObject khoa16;
    public GameObject khoa17;
    public GameObject khoa18;
    public GameObject khoa19;
    public GameObject khoa20;
    public GameObject khoa21;
    public GameObject khoa22;
    public GameObject khoa23;
    public GameObject khoa24;
    public GameObject khoa25;
    public GameObject da1;
    public GameObject da2;
    public GameObject cay2;
    public GameObject nam;
    public GameObject btnCay2;
    public GameObject btnDa1;
    public GameObject btnDa2;
    public GameObject btnNam;


    public GameObject btnCay22;
    public GameObject btnDa11;
    public GameObject btnDa22;
    public GameObject btnNam1;
    public int level;
    void Awake()
    {
        // instance holds the SelectLvl that ran Awake most recently; level starts at 1 for each
        // new component.
        instance = this;
        level = 1;
    }
    void Update()
    {
        // The checks are cumulative rather than exclusive: for a stored value of 7, khoa2 through
        // khoa7 are hidden and btnCay2 is shown, while khoa8 onward keep their scene state. A
        // missing key reads as 0, so nothing changes. No line here ever reactivates a khoa object,
        // so lowering "idlv" does not bring back one that is already hidden in the open scene.
        if (PlayerPrefs.GetInt("idlv")>=2)
        {
            khoa2.SetActive(false);
            Debug.Log(PlayerPrefs.GetInt("idlv"));
        } 
        if (PlayerPrefs.GetInt("idlv") >= 3)
        {
            Debug.Log(PlayerPrefs.GetInt("idlv"));
            khoa3.SetActive(false);
        }
        if (PlayerPrefs.GetInt("idlv") >= 4)
        {
            Debug.Log(PlayerPrefs.GetInt("idlv"));
            khoa4.SetActive(false);
        }
        if (PlayerPrefs.GetInt("idlv") >= 5)
        {
            khoa5.SetActive(false);
            Debug.Log(PlayerPrefs.GetInt("idlv"));
        }
        if (PlayerPrefs.GetInt("idlv") >= 6)
        {
            Debug.Log(PlayerPrefs.GetInt("idlv"));
            // Reaching 6 activates btnCay2; btnDa1 follows at 11, btnDa2 at 16 and btnNam at 21.
            btnCay2.SetActive(true);
            khoa6.SetActive(false);
        }
        if (PlayerPrefs.GetInt("idlv") >= 7)
        {
            Debug.Log(PlayerPrefs.GetInt("idlv"));
            khoa7.SetActive(false);
        }
        if (PlayerPrefs.GetInt("idlv") >= 8)
        {
            khoa8.SetActive(false);
        }
        if (PlayerPrefs.GetInt("idlv") >= 9)
        {
            khoa9.SetActive(false);
        }
        if (PlayerPrefs.GetInt("idlv") >= 10)
        {
            khoa10.SetActive(false);
        }
        if (PlayerPrefs.GetInt("idlv") >= 11)
        {
            btnDa1.SetActive(true); 
            khoa11.SetActive(false);
        }
        if (PlayerPrefs.GetInt("idlv") >= 12)
        {
            khoa12.SetActive(false);
        }
        if (PlayerPrefs.GetInt("idlv") >= 13)
        {
            khoa13.SetActive(false);
        }
        if (PlayerPrefs.GetInt("idlv") >= 14)
        {
            khoa14.SetActive(false);
        }
        if (PlayerPrefs.GetInt("idlv") >= 15)
        {
            khoa15.SetActive(false);
        }
        if (PlayerPrefs.GetInt("idlv") >= 16)
        {
            btnDa2.SetActive(true);
            khoa16.SetActive(false);
        }
        if (PlayerPrefs.GetInt("idlv") >= 17)
        {
            khoa17.SetActive(false);
        }
        if (PlayerPrefs.GetInt("idlv") >= 18)
        {
            khoa18.SetActive(false);
        }
        if (PlayerPrefs.GetInt("idlv") >= 19)
        {
            khoa19.SetActive(false);
        }
        if (PlayerPrefs.GetInt("idlv") >= 20)
        {
            khoa20.SetActive(false);
        }
        if (PlayerPrefs.GetInt("idlv") >= 21)
        {
            btnNam.SetActive(true);
            khoa21.SetActive(false);
        }
        if (PlayerPrefs.GetInt("idlv") >= 22)
        {
            khoa22.SetActive(false);
        }
        if (PlayerPrefs.GetInt("idlv") >= 23)
        {
            khoa23.SetActive(false);
        }
        if (PlayerPrefs.GetInt("idlv") >= 24)
        {
            khoa24.SetActive(false);
        }
        if (PlayerPrefs.GetInt("idlv") >= 25)
        {
            // Any value above 25 hides every khoa object and changes nothing further.
            khoa25.SetActive(false);
        }
    }
    public void setLevel()
    {
    }
    public int getLevel()
    {
        // Returns 0 when no progress has been saved, because that is the default of
        // PlayerPrefs.GetInt.
        return PlayerPrefs.GetInt("idlv");
    }
    public void NextLevel()
    {
        Debug.Log(PlayerPrefs.GetInt("idlv"));
        // Adds one to the stored value with no upper limit; 25 becomes 26, which Update treats the
        // same as 25. The new value reaches disk on PlayerPrefs.Save or on a normal application
        // exit.
        PlayerPrefs.SetInt("idlv", (PlayerPrefs.GetInt("idlv")+1));
        Debug.Log(PlayerPrefs.GetInt("idlv"));
    }
}
