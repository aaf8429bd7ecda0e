/*
 * Edits the saved look sensitivity: the slider starts at the stored value, and SensivitySlider
 * writes the slider back to PlayerPrefs.
 */
using UnityEngine;
using UnityEngine.UI;

public class SensivityControl : MonoBehaviour {


    public Slider senssivity_slider;
    public GameObject SettingPanel;

	// Use this for initialization
	void Start ()
    {
        senssivity_slider.value = PlayerPrefs.GetFloat("sensivity");
	}
	
	// Update is called once per frame
	void Update () 
    {

	}

    public void SensivitySlider()
    {
        PlayerPrefs.SetFloat("sensivity", senssivity_slider.value);
    }

    /// <summary>
    /// Back and OK both just close the panel; the value is already saved.
    /// </summary>
    public void Btn_controller(string btn_val)
    {
        if(btn_val == "back")
        {
            SettingPanel.SetActive(false);
        }
        else if (btn_val == "ok")
        {
            SettingPanel.SetActive(false);
        }
    }

}
