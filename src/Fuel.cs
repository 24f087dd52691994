/*
 * Burns fuel each frame and mirrors it on a slider. When the slider hits zero, it shows the
 * game-over panel, stops time and unlocks the cursor.
 */
using UnityEngine;
using UnityEngine.UI;

public class Fuel : MonoBehaviour
{
    [SerializeField] private Slider Fuel_Indicator;

    [SerializeField] private GameObject Game_Over;

    public float Start_fuel = 60f;

    private Cursor cursor_;
    public float timescale;

    // Start is called before the first frame update
    void Start()
    {
        Fuel_Indicator.maxValue = Start_fuel;
        cursor_ = FindObjectOfType<Cursor>();
        timescale = Time.timeScale;
    }

    // Update is called once per frame
    void Update()
    {
        // Burns one unit per second of game time, so the default 60 lasts a minute.
        Start_fuel -= Time.deltaTime;
        Fuel_Indicator.value = Start_fuel;


        if (Fuel_Indicator.value <= 0f)
        {
            Debug.Log("Game över");
            Game_Over.gameObject.SetActive(true);
            Time.timeScale = 0;
            cursor_.UnlockCursor();

        }

    }
}
