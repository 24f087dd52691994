/*
 * Shows picked-up against needed passengers. The counts are static so other scripts can update
 * them; Start copies the spawn total and resets the pick-up count.
 */
using UnityEngine;
using UnityEngine.UI;

public class PassangersPickedUp : MonoBehaviour
{
    public Text passangersPickedUpText;
    public SpawnPassangers sp;

    public static int pickedUp;
    public static int passangersNeeded;
    void Start()
    {
        passangersNeeded = sp.passangersToSpawn;
        pickedUp = 0;
        passangersPickedUpText.text = $"{pickedUp}/{passangersNeeded}";
    }

    // Update is called once per frame
    void Update()
    {
        passangersPickedUpText.text = $"{pickedUp}/{passangersNeeded}";
    }
}
