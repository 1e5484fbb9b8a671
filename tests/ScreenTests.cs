/*
 * Exercises the menu, pause, level-select and scene-navigation UI. Most checks press a UI method
 * and read back the active scene, panel visibility, audio volume or the "idlv" progress value kept
 * in PlayerPrefs. Reflection and SendMessage build field and method names from strings so one test
 * covers every character or level button.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
using Xunit;

public class ScreenTests : GameTest
{
    static string Active => SceneManager.GetActiveScene().name;

    /// <summary>
    /// Whether the action ends the program.
    /// </summary>
    static bool Quits(System.Action action)
    {
        // Listens to Application.quitting around the call and removes the handler afterwards, so
        // the handler does not outlive this check.
        bool quit = false;
        System.Action quitting = () => quit = true;
        Application.quitting += quitting;
        action();
        Application.quitting -= quitting;
        return quit;
    }

    [Fact]
    public void MenuPlayAsksForTheLevelSelectScene()
    {
        Scenes.Menu().GoPlay();
        Assert.Equal("SelectLevel", Active);
    }

    [Fact]
    public void MenuMusicSwitchSetsTheMusicVolumeAndSwapsItsButtons()
    {
        AudioManager audio = Scenes.Audio();
        Menu menu = Scenes.Menu();
        Host.Frame();
        menu.StopMusic();
        // Turning music off sets its volume to 0 and swaps which of the two buttons is visible.
        Assert.Equal((0f, false, true), (audio.musicSource.volume, menu.btn1.activeSelf, menu.btn2.activeSelf));
        menu.StartMusic();
        Assert.Equal((1f, true, false), (audio.musicSource.volume, menu.btn1.activeSelf, menu.btn2.activeSelf));
    }

    [Fact]
    public void MenuSoundSwitchSetsTheSoundVolumeAndSwapsItsButtons()
    {
        AudioManager audio = Scenes.Audio();
        Menu menu = Scenes.Menu();
        Host.Frame();
        menu.StopSound();
        Assert.Equal((0f, false, true), (audio.soundSource.volume, menu.btn3.activeSelf, menu.btn4.activeSelf));
        menu.StartSound();
        Assert.Equal((1f, true, false), (audio.soundSource.volume, menu.btn3.activeSelf, menu.btn4.activeSelf));
    }

    [Fact]
    public void ExitPopupAsksForAnAdClosesAndQuits()
    {
        Menu menu = Scenes.Menu();
        Assert.Contains("full-screen ad requested at exit", Console(menu.ShowPopExit));
        Assert.True(menu.popexit.activeSelf);
        menu.Close();
        Assert.False(menu.popexit.activeSelf);

        Assert.True(Quits(menu.Quit));
    }

    [Fact]
    public void PauseHoldsTimedWaitsUntilResumed()
    {
        Scenes.Audio();
        GameUI ui = Scenes.UI();
        PlayerController hero = Scenes.Hero(ui);
        // Runs one frame first so the scene's startup code has finished before pausing.
        Host.Frame();
        ui.Pause();
        Assert.True(ui.panel_pause.activeSelf);
        hero.ThrowingSuriken(true);
        Host.Run(1);
        // A throw started while paused has not finished even after a full second, so the count
        // stays at 8.
        Assert.Equal("8", hero.txtShu.text);

        ui.Resum();
        Assert.False(ui.panel_pause.activeSelf);
        Host.Run(0.55f);
        // After resuming, the usual 0.55 s completes the throw.
        Assert.Equal("7", hero.txtShu.text);
    }

    [Fact]
    public void WinAndGameOverPanelsShowOneAtATime()
    {
        GameUI ui = Scenes.UI();
        ui.ShowPanelWin();
        Assert.Equal((true, false), (ui.panelWin.activeSelf, ui.panelOver.activeSelf));
        ui.ShowPanelOver();
        Assert.Equal((false, true), (ui.panelWin.activeSelf, ui.panelOver.activeSelf));
    }

    [Fact]
    public void NavigationLoadsItsScenesAndRestartReloadsUnpaused()
    {
        Scenes.UI().Home();
        Assert.Equal("Menu", Active);
        SceneManager.LoadScene("Scene7");
        int index = SceneManager.GetActiveScene().buildIndex;
        GameUI ui = Scenes.UI();
        ui.Pause();
        ui.Restart();
        // Restart reloads the same scene at the same build index and restores the time scale to 1
        // after Pause set it to 0.
        Assert.Equal(("Scene7", index, 1f), (Active, SceneManager.GetActiveScene().buildIndex, Time.timeScale));
        Scenes.UI().select_lv();
        Assert.Equal("Select_Level", Active);
        Scenes.UI().NextLoading();
        Assert.Equal("Loading", Active);

        Assert.True(Quits(Scenes.UI().ExitGame));
    }

    [Theory]
    [InlineData("Cay1")]
    [InlineData("Cay2")]
    [InlineData("Da1")]
    [InlineData("Da2")]
    [InlineData("Nam")]
    public void CharacterPanelsReplaceTheTypeListAndCloseBackToIt(string character)
    {
        GameUI ui = Scenes.UI();
        // Panel fields and show and close methods share the character suffix, so reflection and
        // SendMessage reach them by name.
        var panel = (GameObject)typeof(GameUI).GetField("Panel" + character).GetValue(ui);
        ui.SendMessage("ShowPanelChosses" + character);
        Assert.Equal((true, false), (panel.activeSelf, ui.PanelSelectType.activeSelf));
        ui.SendMessage("closePanel" + character);
        Assert.Equal((false, true), (panel.activeSelf, ui.PanelSelectType.activeSelf));
    }

    [Fact]
    public void LevelButtonsLoadTheirScenes()
    {
        for (int level = 1; level <= 25; level++)
        {
            // Button N loads the scene named "Scene" followed by N, for levels 1 through 25.
            Scenes.UI().SendMessage("NextScene" + level);
            Assert.Equal("Scene" + level, Active);
        }
    }

    [Fact]
    public void LevelOneRaisesProgressToOneAndKeepsHigherProgress()
    {
        Scenes.UI().NextScene1();
        Assert.Equal(1, PlayerPrefs.GetInt("idlv"));
        PlayerPrefs.SetInt("idlv", 5);
        Scenes.UI().NextScene1();
        // Level one only raises progress, so a stored 5 is not lowered to 1.
        Assert.Equal(5, PlayerPrefs.GetInt("idlv"));
    }

    [Fact]
    public void LevelSelectUnlocksTheNextLevelAsProgressRises()
    {
        SelectLvl select = Scenes.SelectLevel();
        Host.Frame();
        // With no stored progress the level reads 0 and level 2 stays locked.
        Assert.Equal(0, select.getLevel());
        Assert.True(select.khoa2.activeSelf);
        select.NextLevel();
        select.NextLevel();
        Host.Frame();
        Assert.Equal(2, select.getLevel());
        // Two NextLevel calls raise progress to 2, so level 2 unlocks while level 3 stays locked.
        Assert.Equal((false, true), (select.khoa2.activeSelf, select.khoa3.activeSelf));
    }

    [Fact]
    public void LocksHideUpToTheProgressAndCharacterButtonsShowAtTheirThresholds()
    {
        foreach (int progress in new[] { 5, 6, 11, 16, 21, 25 })
        {
            PlayerPrefs.SetInt("idlv", progress);
            SelectLvl select = Scenes.SelectLevel();
            Host.Frame();
            for (int level = 2; level <= 25; level++)
            {
                var khoa = (GameObject)typeof(SelectLvl).GetField("khoa" + level).GetValue(select);
                // A level's lock shows only when the level is above the stored progress.
                Assert.Equal(level > progress, khoa.activeSelf);
            }
            var buttons = (select.btnCay2.activeSelf, select.btnDa1.activeSelf, select.btnDa2.activeSelf, select.btnNam.activeSelf);
            // Character buttons appear from progress 6, 11, 16 and 21, so each sampled progress
            // checks the edges on both sides.
            Assert.Equal((progress >= 6, progress >= 11, progress >= 16, progress >= 21), buttons);
        }
    }
}
