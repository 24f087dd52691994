using UnityEngine;

public class IgnoreAudioPause : MonoBehaviour
{
    [SerializeField] private AudioSource Source;



    // Start is called before the first frame update
    void Awake()
    {
        // This keeps the source audible while GameManager pauses the AudioListener.
        Source.ignoreListenerPause = true;
    }
}
