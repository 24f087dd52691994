/*
 * Switches the main menu between title, settings and how-to-play panels by toggling their active
 * state, and resets timeScale to 1 on start.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class MainMenu : MonoBehaviour
{
    [SerializeField] private GameObject titleScreen;
    [SerializeField] private GameObject Settings;
    [SerializeField] private GameObject HowToPlay;



    // Start is called before the first frame update
    void Start()
    {   
        Time.timeScale = 1f;
    }

    public void SettingsButton()
    {
        titleScreen.SetActive(false);
        Settings.SetActive(true);
    }
    /// <summary>
    /// Hides both sub-panels, so it serves as the back action from either one.
    /// </summary>
    public void BackToMenu()
    {
        HowToPlay.SetActive(false);
        titleScreen.SetActive(true);
        Settings.SetActive(false);
    }


    public void TutorialToggle()
    {
        HowToPlay.SetActive(true);
        titleScreen.SetActive(false);
        
    }
    public void Quit()
    {
        Application.Quit();
    }
}
