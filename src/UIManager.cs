/*
 * Drives the in-game control overlay: the pause and control-selection panels, the steering-layout
 * choice and the touch buttons. Press and release handlers write flags into PlayerPrefs
 * ("RaceForward", "RaceReverse", "Handbrake" as 1/0, "steerInput" as -1/0/1), so input reaches
 * other scripts through those keys rather than through direct calls. Start applies the saved
 * "Controlls" layout and, on a first run, shows the control panel and sends Checker(false) to the
 * timer object. A later Checker(true) message is relayed from Update to both the player and the
 * timer.
 */
using UnityEngine;
using UnityEngine.UI;

public class UIManager : MonoBehaviour
{
    public GameObject ControllPannel;
    public GameObject[] Image;
    public GameObject ImagePanel;
    float time;
    public GameObject timer;
    public GameObject player;
    public Button[] button;
    bool checker = false;
    public GameObject PausePanel;
    public GameObject leftRightPanel;

    // Use this for initialization
    void Start()
    {

        int controll = PlayerPrefs.GetInt("Controlls");
        if (controll == 1)
        {
            leftRightPanel.SetActive(true);
        }
        else
        {
            leftRightPanel.SetActive(false);
        }
        // GetInt returns 0 when the key was never written, so a fresh install takes this branch
        // until ControllSetting stores 1.
        int first = PlayerPrefs.GetInt("First_Time_Start");
        if (first == 0)
        {
            ControllPannel.SetActive(true);
            timer.SendMessage("Checker", (false));
            checker = false;
        }
    }

    // Update is called once per frame
    void Update()
    {
        // The flag is cleared before relaying, so each Checker(true) reaches the player and the
        // timer once.
        if (checker == true)
        {
            checker = false;
            player.SendMessage("Checker", true);
            timer.SendMessage("Checker", (true));

        }
    }

    void Checker(bool a)
    {
        checker = a;
    }

    public void ForwardDown()
    {
        PlayerPrefs.SetInt("RaceForward", 1);
    }
    public void ForwardUp()
    {
        PlayerPrefs.SetInt("RaceForward", 0);
    }
    public void ReverseDown()
    {
        PlayerPrefs.SetInt("RaceReverse", 1);
    }
    public void ReverseUp()
    {
        PlayerPrefs.SetInt("RaceReverse", 0);
    }
    public void HandbrakeDown()
    {
        PlayerPrefs.SetInt("Handbrake", 1);
    }
    public void HandbrakeUp()
    {
        PlayerPrefs.SetInt("Handbrake", 0);
    }
    public void LeftSteerInputDown()
    {
        PlayerPrefs.SetInt("steerInput", -1);
    }
    public void LeftSteerInputUp()
    {
        PlayerPrefs.SetInt("steerInput", 0);
    }
    public void RightSteerInputDown()
    {
        PlayerPrefs.SetInt("steerInput", 1);
    }
    public void RightSteerInputUp()
    {
        PlayerPrefs.SetInt("steerInput", 0);
    }
    public void ControllSetting(int controll)
    {
        PlayerPrefs.SetInt("Controlls", controll);
        ControllPannel.SetActive(false);
        if (controll == 1)
        {
            leftRightPanel.SetActive(true);
        }
        else
        {
            leftRightPanel.SetActive(false);
        }
        Time.timeScale = 1;
        int first = PlayerPrefs.GetInt("First_Time_Start");
        if (first == 0)
        {
            PlayerPrefs.SetInt("First_Time_Start", 1);
        }
    }
    public void ControllButton()
    {
        // Slows time almost to a stop instead of to zero; ControllSetting restores 1 when a layout
        // is picked, as Resume does for the pause panel.
        Time.timeScale = 0.00001f;
        ControllPannel.SetActive(true);
    }
    public void Pause()
    {
        Time.timeScale = 0.00001F;
        PausePanel.SetActive(true);
    }
    public void Resume()
    {
        Time.timeScale = 1;
        PausePanel.SetActive(false);
    }
    public void MainManu()
    {
        Application.LoadLevel("MainMenu");
    }
}
