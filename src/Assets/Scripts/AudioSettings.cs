/*
 * Keeps music and sound-effect volumes in sync across two audio mixers, two percentage labels, two
 * sliders and PlayerPrefs. Each public handler takes a slider value, converts it to decibels for
 * its mixer, shows it as a whole percentage and stores it. Awake restores the stored values into
 * the sliders and labels.
 */
using System.Linq.Expressions;
using System.Runtime.CompilerServices;
using UnityEngine;
using UnityEngine.Audio;
using UnityEngine.UI;
namespace Assets.Scripts
{
    public class AudioSettings : MonoBehaviour
    {
        [SerializeField] private AudioMixer MusicMixer, SFXMixer;

        [SerializeField] private Text MusicVolTxt, SFXVolTxt;

        [SerializeField] private Slider MusicVolSlider, SFXVolSlider;


        public void MusicVolume(float sliderValue)
        {
            // Converts the linear slider value to decibels: 1 gives 0 dB and 0.1 gives -20 dB.
            MusicMixer.SetFloat("MusicVol", Mathf.Log10(sliderValue) * 20);
            // The cast truncates, so 0.756 shows as 75%.
            MusicVolTxt.text = ((int)(sliderValue * 100f)).ToString() + "%";
            PlayerPrefs.SetFloat("MusicVol", sliderValue);
        }

        public void SFXVolume(float sliderValue)
        {
            SFXMixer.SetFloat("SFXVol", Mathf.Log10(sliderValue) * 20);
            SFXVolTxt.text = ((int)(sliderValue * 100f)).ToString() + "%";
            PlayerPrefs.SetFloat("SFXVol", sliderValue);
        }

        private void Awake()
        {

            // When no value is stored yet, 1 is saved first, so the slider and label start at
            // 100%.
            if (!PlayerPrefs.HasKey("MusicVol"))
            {
                PlayerPrefs.SetFloat("MusicVol", 1);
                MusicVolSlider.value = PlayerPrefs.GetFloat("MusicVol");
                MusicVolTxt.text = ((int)(MusicVolSlider.value * 100f)).ToString() + "%";
            }
            else
            {
                MusicVolSlider.value = PlayerPrefs.GetFloat("MusicVol");
                MusicVolTxt.text = ((int)(MusicVolSlider.value * 100f)).ToString() + "%";
            }

            if(!PlayerPrefs.HasKey("SFXVol"))
            {
                PlayerPrefs.SetFloat("SFXVol", 1);
                SFXVolSlider.value = PlayerPrefs.GetFloat("SFXVol");
                SFXVolTxt.text = ((int)(SFXVolSlider.value * 100f)).ToString() + "%";
            }
            else
            {
                SFXVolSlider.value = PlayerPrefs.GetFloat("SFXVol");
                SFXVolTxt.text = ((int)(SFXVolSlider.value * 100f)).ToString() + "%";
            }
        }
    }
}
