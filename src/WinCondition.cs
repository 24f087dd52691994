using UnityEngine;

public class WinCondition : MonoBehaviour
{
    public GameObject winPanel;
    void Update()
    {
        // If picked up amount is equal to passangers that needs to be picked up, win function is triggered.
        if(PassangersPickedUp.pickedUp == PassangersPickedUp.passangersNeeded)
        {
            // Won runs every frame after winning, since a timeScale of zero does not stop Update.
            Won();
        }

    }
    // Stops game, enables cursor and gives player a win panel.
    void Won()
    {
        Time.timeScale = 0;
        winPanel.SetActive(true);
        UnityEngine.Cursor.lockState = CursorLockMode.None;
    }
}
