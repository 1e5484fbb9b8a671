/*
 * Handles the main-menu buttons: loading level selection, quitting, showing an exit popup, and
 * toggling music and sound through AudioManager.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class Menu : MonoBehaviour
{
    public GameObject btn1;
    public GameObject btn2;

    public GameObject btn3;
    public GameObject btn4;


    public GameObject popexit;
   
    public GameObject panelMenu;
    void Start()
    {
        

    }
    void Update()
    {
        
    }
    public void Quit()
    {
        Debug.Log("@@");
        Application.Quit();
    }
    public void GoPlay()
    {
        SceneManager.LoadScene("SelectLevel");
    }

    public  void StopMusic()
    {
        // btn1 and btn2 form the music pair and btn3 and btn4 the sound pair; each call leaves one
        // button of its pair active, and that button offers the opposite action.
        AudioManager.instance.ChangeValueMusic(0);
        btn1.SetActive(false);
        btn2.SetActive(true);
      
    }
    public void StartMusic()
    {
        AudioManager.instance.ChangeValueMusic(1);
        btn2.SetActive(false);
        btn1.SetActive(true);
     
    }
    public void StopSound()
    {
        AudioManager.instance.ChangeValueSound(0);
        btn3.SetActive(false);
        btn4.SetActive(true);
    }
    public void StartSound()
    {
        AudioManager.instance.ChangeValueSound(1);
        btn3.SetActive(true);
        btn4.SetActive(false);
    }

    public void ShowPopExit()
    {
        Debug.Log("@@");
       
        popexit.SetActive(true);

        // The popup is activated before the ad call, and any exception from the call is swallowed,
        // so the popup appears even if the ad cannot be shown.
        try
        {
            MyAdvertisement.ShowFullWhenExit();
        }
        catch
        {

        }
    }
    public void Close()
    {
        Debug.Log("@@");
        popexit.SetActive(false);
     
    }

}
