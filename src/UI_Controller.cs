/*
 * Handles menu and end-of-level buttons: each handler may show an ad and log a screen name through
 * IntegrationManager.Instance, plays a click through the SoundController found in Start, then
 * opens a panel or loads a scene. The sound controller may be absent, so each click is guarded by
 * a null check, while IntegrationManager.Instance is called without one. Handlers that load a
 * gameplay or menu scene set Time.timeScale back to 1 first, because pausing slows time and that
 * setting is global and carries into the next scene. The chosen level passes between scenes
 * through the static LevelController.SelectedLevel and PlayerPrefs.
 */
using UnityEngine;

public class UI_Controller : MonoBehaviour {
    public GameObject gameOver;
    public GameObject gameComplete;
    public GameObject levelSelection;
    public GameObject settings_click;
    public GameObject exitPanel;

    private SoundController soundController;
    // Use this for initialization
    void OnAwake()
    {
     
    }
	void Start () {
        
        // Searches the loaded objects for a SoundController, which may be the persistent instance
        // carried over from an earlier scene; the field stays null if none is found.
        soundController = FindObjectOfType(typeof(SoundController)) as SoundController;
        if (soundController != null) { 
            soundController.MenuMusicPlay();
        }
	}
	
	// Update is called once per frame
	void Update () {
	}
    public void LevelSelectionPanel()
    {

        IntegrationManager.Instance.Show_Admob_Interstitial();
        IntegrationManager.Instance.UpdateAnalytics("LevelSelection_UI");
        if (soundController != null)
        {
            soundController.ButtonClickPlay();
        }
        levelSelection.SetActive(true);
    }
    public void GameOver()
    {
        IntegrationManager.Instance.ShowUnity_SkipableVideo();
        IntegrationManager.Instance.UpdateAnalytics("GameOver_UI");
        gameOver.SetActive(true);
    }
    public void GameComplete()
    {
        IntegrationManager.Instance.ShowUnity_SkipableVideo();
        IntegrationManager.Instance.UpdateAnalytics("GameComplete_UI");
        gameComplete.SetActive(true);
    }
    public void Play()
    {
        if (soundController != null)
        {
            soundController.ButtonClickPlay();
        }
        Time.timeScale = 1;
        Application.LoadLevel("GamePlay");
    }
    public void Home()
    {
        IntegrationManager.Instance.Show_Admob_Interstitial();
        IntegrationManager.Instance.UpdateAnalytics("MainMenu_UI");
        if (soundController != null)
        {
            soundController.ButtonClickPlay();
        }
        Time.timeScale = 1;
        Application.LoadLevel("MainMenu");
    }
    public void Settings()
    {
        IntegrationManager.Instance.Show_Chartboost_Interstitial();
        IntegrationManager.Instance.UpdateAnalytics("Settings_UI");
        if (soundController != null)
        {
            soundController.ButtonClickPlay();
        }
        settings_click.SetActive(true);
    }
    public void ExitPanel()
    {
        IntegrationManager.Instance.Show_Chartboost_Interstitial();
        IntegrationManager.Instance.UpdateAnalytics("Exit_UI");
        exitPanel.SetActive(true);
        if (soundController != null)
        {
            soundController.ButtonClickPlay();
        }
    }
    public void No()
    {
        Application.LoadLevel("MainMenu");
        if (soundController != null)
        {
            soundController.ButtonClickPlay();
        }
    }
    public void Yes()
    {
        Application.Quit();
        if (soundController != null)
        {
            soundController.ButtonClickPlay();
        }
    }
    public void Restart()
    {
        IntegrationManager.Instance.Show_Admob_Interstitial();
        IntegrationManager.Instance.UpdateAnalytics("GamePlay_UI");
        Time.timeScale = 1;
        // These statics outlive the scene, so they are reset here; otherwise the reloaded level
        // would begin at the last route stage reached.
        checkPoint.time_true = true;
        RayCastTesting.routeStage = 0;
        // PrevLevel from PlayerPrefs becomes the level to load; a key that was never written gives
        // level 0.
        int prevLevel = PlayerPrefs.GetInt("PrevLevel");
        print("restART" + prevLevel);
        LevelController.SelectedLevel = prevLevel;
        Application.LoadLevel("GamePlay");
        if (soundController != null)
        {
            soundController.ButtonClickPlay();
        }
    }
    public void MoreGamesBtn()
    {
        if (soundController != null)
        {
            soundController.ButtonClickPlay();
        }
        Application.OpenURL("https://play.google.com/store/apps/dev?id=0000000000000000000");
    }
    public void RateUsBtn()
    {
        if (soundController != null)
        {
            soundController.ButtonClickPlay();
        }
        // The store page address is built at run time from this app's bundle identifier.
        Application.OpenURL("https://play.google.com/store/apps/details?id="+Application.bundleIdentifier);
    }
    public void NextLevel()
    {
        IntegrationManager.Instance.Show_Admob_Interstitial();
        IntegrationManager.Instance.UpdateAnalytics("GamePlay_UI");
        Time.timeScale = 1;
        // Advances only while below the unlocked count: with SelectedLevel 3 and TotalLevelsUnlock
        // 5 it becomes 4, but at 5 it stays 5 and the same level reloads.
        if (LevelController.SelectedLevel < PlayerPrefs.GetInt("TotalLevelsUnlock"))
        {
            LevelController.SelectedLevel = LevelController.SelectedLevel + 1;
        }
        // Reloads whichever scene is currently open by its name rather than a fixed scene.
        Application.LoadLevel(Application.loadedLevelName);
    }

    public void Retry() {
        IntegrationManager.Instance.Show_Admob_Interstitial();
        IntegrationManager.Instance.UpdateAnalytics("GamePlay_UI");
        if (soundController != null)
        {
            soundController.ButtonClickPlay();
        }
        Time.timeScale = 1;
        Application.LoadLevel("GamePlay");
        checkPoint.time_true = true;
        RayCastTesting.routeStage = 0;
    }
    
}
