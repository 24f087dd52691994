/*
 * Toggles a pause menu with the Cancel button. Pausing shows the menu, stops time, frees the
 * cursor and pauses audio; unpausing undoes each step.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class GameManager : MonoBehaviour
{
    [SerializeField] private GameObject PauseMenu;

    

    private bool isPaused;

    private void Start()
    {

    }

    public void Pause()
    {
        PauseMenu.SetActive(true);
        isPaused = true;
        Time.timeScale = 0;
        UnityEngine.Cursor.lockState = CursorLockMode.None;
        // Sources with ignoreListenerPause set keep playing.
        AudioListener.pause = true;
    }

    public void UnPause()
    {
        PauseMenu.SetActive(false);
        isPaused = false;
        Time.timeScale = 1;
        UnityEngine.Cursor.lockState = CursorLockMode.Locked;
        AudioListener.pause = false;
    }



    private void Awake()
    {

    }


    private void Update()
    {


        // isPaused picks the branch, so each Cancel press flips the state exactly once.
        if (Input.GetButtonDown("Cancel") && !isPaused)
        {
            Pause();
            isPaused = true;

        }
        else if (Input.GetButtonDown("Cancel") && isPaused)
        {
            UnPause();
            isPaused = false;

        }

        


    }

}
