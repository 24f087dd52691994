/*
 * Locks the cursor in Start, resets timeScale to 1 in Awake, and exposes UnlockCursor for the
 * game-over screen.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class Cursor : MonoBehaviour
{
    public void UnlockCursor()
    {
        UnityEngine.Cursor.lockState = CursorLockMode.None;
    }
    private void Start()
    {
        UnityEngine.Cursor.lockState = CursorLockMode.Locked;
    }
    private void Awake()
    {
        Time.timeScale = 1;
    }

}
