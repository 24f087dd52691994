/*
 * Scene-loading handlers: Restart resets timeScale to 1 and reloads the active scene; Play and
 * Menu load named scenes.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class ButtonManager : MonoBehaviour
{

    public void Restart()
    {
        Time.timeScale = 1f;
        SceneManager.LoadScene(SceneManager.GetActiveScene().buildIndex);
    }

    public void Play()
    {
        SceneManager.LoadScene("GAME");
    }
    public void Menu()
    {
        SceneManager.LoadScene("MainMenu");
    }
}
