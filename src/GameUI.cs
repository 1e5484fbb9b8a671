/*
 * Drives the in-game and level-select UI by switching panel GameObjects on and off and loading
 * scenes by name. Each public method is parameterless, which lets it be bound to a UI button's
 * OnClick list in the Inspector. Pause, Resum, Restart and Start all write Time.timeScale, which
 * is shared by the whole engine: Pause sets it to 0 and the others set it back to 1. The win and
 * game-over panels are shown one at a time, and the type-selection panel trades places with one of
 * five sub-panels. Only NextScene1 writes saved progress, under the PlayerPrefs key "idlv".
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class GameUI : MonoBehaviour
{
    public static GameUI instance;

    [SerializeField]
    public GameObject panel_pause;

    public GameObject panelWin;

    public GameObject panelOver;

    public GameObject PanelSelectType;

    public GameObject PanelCay1;
    public GameObject PanelCay2;

    public GameObject PanelDa1;
    public GameObject PanelDa2;

    public GameObject PanelNam;
    
    public int type1;
    void Start()
    {
        // Time.timeScale is global and survives scene loads, so resetting it here undoes a 0 left
        // by Pause in whichever scene was loaded before this one.
        Time.timeScale = 1;
        
    }

    void Update()
    {
        
    }
    /// <summary>
    /// Each result method turns its own panel on and the other off, so the win and game-over panels
    /// never show together, whichever was called last.
    /// </summary>
    public void ShowPanelWin()
    {
        panelWin.SetActive(true);
        panelOver.SetActive(false);
    }
    public void ShowPanelOver()
    {
        panelOver.SetActive(true);
        panelWin.SetActive(false);
    }


    public void Pause()
    {
        // At a timeScale of 0, deltaTime-driven motion and physics stop, but UI input keeps
        // working, which is why the pause panel's buttons can still call Resum.
        Time.timeScale = 0;
        panel_pause.SetActive(true);
    }
    public void Resum()
    {
        Time.timeScale = 1;
        panel_pause.SetActive(false);

    }
    public void Home()
    {
        // Scenes are loaded by name, so every name used in this class must match a scene included
        // in the build settings, or the load fails at runtime.
        SceneManager.LoadScene("Menu");
    }
    public void Restart()
    {
        // The time scale is restored and the pause panel hidden before the reload; the active
        // scene's build index is used, so this one method restarts whichever level is open.
        Time.timeScale = 1;
        panel_pause.SetActive(false);
        SceneManager.LoadScene(SceneManager.GetActiveScene().buildIndex);
    }

    public void ExitGame()
    {
        // Application.Quit has no effect in the editor; it only closes a built player.
        Application.Quit();
    }

    public void select_lv ()
    {
        SceneManager.LoadScene("Select_Level");

    }
    /// <summary>
    /// Each ShowPanelChosses method opens its own sub-panel and hides the type selector, and the
    /// matching closePanel method below reverses both steps, so the selector and one sub-panel take
    /// turns on screen.
    /// </summary>
    public void ShowPanelChossesCay1()
    {
        PanelCay1.SetActive(true);
        PanelSelectType.SetActive(false);
    
    }
    public void ShowPanelChossesCay2()
    {
        PanelCay2.SetActive(true);
        PanelSelectType.SetActive(false);

    }
    public void ShowPanelChossesDa1()
    {
        PanelDa1.SetActive(true);
        PanelSelectType.SetActive(false);

    }
    public void ShowPanelChossesDa2()
    {
        PanelDa2.SetActive(true);
        PanelSelectType.SetActive(false);

    }
    public void ShowPanelChossesNam()
    {
        PanelNam.SetActive(true);
        PanelSelectType.SetActive(false);

    }
    public void closePanelCay1()
    {
        PanelCay1.SetActive(false);
        PanelSelectType.SetActive(true);

    }
    public void closePanelCay2()
    {
        PanelCay2.SetActive(false);
        PanelSelectType.SetActive(true);
    }
    public void closePanelDa1()
    {
        PanelDa1.SetActive(false);
        PanelSelectType.SetActive(true);
    }
    public void closePanelDa2()
    {
        PanelDa2.SetActive(false);
        PanelSelectType.SetActive(true);
    }
    public void closePanelNam()
    {
        PanelNam.SetActive(false);
        PanelSelectType.SetActive(true);
    }

    public void NextLoading()
    {
        SceneManager.LoadScene("Loading");
    }
    public void NextScene1()
    {
        // PlayerPrefs.GetInt returns 0 when "idlv" has never been saved, so on a fresh install the
        // value becomes 1; a saved value such as 5 is above 1 and left as it is, so replaying the
        // first scene never lowers progress.
        if(PlayerPrefs.GetInt("idlv")<=1)
        {

        PlayerPrefs.SetInt("idlv", 1);
        }
        SceneManager.LoadScene("Scene1");
    }
    public void NextScene2()
    {
        // NextScene2 through NextScene25 only load their scene and leave the saved "idlv" value
        // unchanged.
        SceneManager.LoadScene("Scene2");
    }
    public void NextScene3()
    {
        SceneManager.LoadScene("Scene3");
    }
    public void NextScene4()
    {
        SceneManager.LoadScene("Scene4");
    }
    public void NextScene5()
    {
        SceneManager.LoadScene("Scene5");
    }
    public void NextScene6()
    {
        SceneManager.LoadScene("Scene6");
    }
    public void NextScene7()
    {
        SceneManager.LoadScene("Scene7");
    }
    public void NextScene8()
    {
        SceneManager.LoadScene("Scene8");
    }
    public void NextScene9()
    {
        SceneManager.LoadScene("Scene9");
    }
    public void NextScene10()
    {
        SceneManager.LoadScene("Scene10");
    }
    public void NextScene11()
    {
        SceneManager.LoadScene("Scene11");
    }
    public void NextScene12()
    {
        SceneManager.LoadScene("Scene12");
    }
    public void NextScene13()
    {
        SceneManager.LoadScene("Scene13");
    }
    public void NextScene14()
    {
        SceneManager.LoadScene("Scene14");
    }
    public void NextScene15()
    {
        SceneManager.LoadScene("Scene15");
    }
    public void NextScene16()
    {
        SceneManager.LoadScene("Scene16");
    }
    public void NextScene17()
    {
        SceneManager.LoadScene("Scene17");
    }
    public void NextScene18()
    {
        SceneManager.LoadScene("Scene18");
    }
    public void NextScene19()
    {
        SceneManager.LoadScene("Scene19");
    }
    public void NextScene20()
    {
        SceneManager.LoadScene("Scene20");
    }
    public void NextScene21()
    {
        SceneManager.LoadScene("Scene21");
    }
    public void NextScene22()
    {
        SceneManager.LoadScene("Scene22");
    }
    public void NextScene23()
    {
        SceneManager.LoadScene("Scene23");
    }
    public void NextScene24()
    {
        SceneManager.LoadScene("Scene24");
    }
    public void NextScene25()
    {
        SceneManager.LoadScene("Scene25");
    }
}
