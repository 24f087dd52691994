/*
 * Shows the Player-tagged object's rounded x and z each frame; the label named Ypos carries z, the
 * horizontal depth axis.
 */
using UnityEngine;
using UnityEngine.UI;

public class coordinates : MonoBehaviour
{
    public Text Xpos;
    public Text Ypos;

    private GameObject helicopter;

    private void Start()
    {
        helicopter = GameObject.FindGameObjectWithTag("Player");
    }

    // Update is called once per frame
    void Update()
    {
        Xpos.text = $"X: {Mathf.RoundToInt(helicopter.transform.position.x)}";
        Ypos.text = $"Y: {Mathf.RoundToInt(helicopter.transform.position.z)}";
    }
}
