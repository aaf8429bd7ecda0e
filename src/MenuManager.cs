/*
 * Runs the main menu. It sets first-run defaults for sound and sensitivity, keeps the cash label
 * in sync with PurchaseManager, and routes menu buttons by name. It also keeps background music
 * and the sound toggle matched to the saved sound flag.
 */
using UnityEngine;
using UnityEngine.UI;
using System.Collections;

public class MenuManager : MonoBehaviour 
{

	public GameObject SelectAnimalPanel;
	public GameObject MainMenuPanel;
	public Toggle Sounds;
	public AudioSource Musix;
	public Text display_score;
	public GameObject SettingPanel;
	public Text sensivity_text;
	

	void Start () 
    {
        // A missing key reads as 0, so this runs once and turns sound on by default.
        if (PlayerPrefs.GetInt("Start Sound First") == 0) {
            PlayerPrefs.SetInt("sound", 1);
            PlayerPrefs.SetInt("Start Sound First", 1);
        }
       
       
        StartCoroutine(sensivity_text_disappear());

        // A stored sensitivity of 0 is treated as unset and replaced with 5.
        if (PlayerPrefs.GetFloat("sensivity")==0)
        {
            PlayerPrefs.SetFloat("sensivity", 5);
        }


        CheckSoundToggle();
	}


	void Update () 
    {
        // PurchaseManager.Instance must already be assigned, or this throws every frame.
        display_score.text = PurchaseManager.Instance.getTotalCash().ToString();
        if (Input.GetKeyDown(KeyCode.Escape))
        {
            // Escape quits only on the main menu, detected either by a MainMenu object or by the
            // scene name.
            if (GameObject.Find("MainMenu") || Application.loadedLevelName=="MainMenu")
            {
                Application.Quit();

            }
        }
	}


	public void MenuBtnManager(string btn_name)
	{
		if(btn_name == "play")
		{

            if (PlayerPrefs.GetInt("sound") == 1)
            {
                GetComponent<AudioSource>().Play();
            } 

			SelectAnimalPanel.SetActive(true);

		}

		else if(btn_name == "rate")
		{

            if (PlayerPrefs.GetInt("sound") == 1)
            {
                GetComponent<AudioSource>().Play();
            } 

			// Opens the game's store page in the browser.
			Application.OpenURL("https://play.google.com/store/apps/details?id=com.velbeno.archery.hunter2"); 

		}
		else if(btn_name == "more")
		{

            if (PlayerPrefs.GetInt("sound") == 1)
            {
                GetComponent<AudioSource>().Play();
            }  

			Application.OpenURL("https://play.google.com/store/apps/developer?id=VelbeNo");

		}

        else if (btn_name == "store")
        {
            if (PlayerPrefs.GetInt("sound") == 1)
            {
                GetComponent<AudioSource>().Play();
            }

            // The store is scene index 2 in the build list.
            Application.LoadLevel(2);
        }

        else if (btn_name == "setting")
        {
            SettingPanel.SetActive(true);
        }
	}

	private void CheckSoundToggle()
    {
        if (PlayerPrefs.GetInt("sound") == 1)
        {

            // The Sounds toggle is only touched in scene 0; the music follows the flag in any
            // scene.
            if (Application.loadedLevel == 0)
            {
                Sounds.isOn = true;
            }
            
            Musix.Play();
        }
        else
        {
            
            if (Application.loadedLevel == 0)
            {
                Sounds.isOn = false;
            }
            
            Musix.Stop();
        }                             
    }  


    IEnumerator sensivity_text_disappear()
    {
        yield return new WaitForSeconds(9f);
        sensivity_text.enabled = false;
        
    }

	/// <summary>
	/// Saves the toggle state as 1 or 0, the value every sound check in these scripts compares with
	/// 1, and starts or stops the music to match.
	/// </summary>
	public void ToggleSound()
    {
	    if(Sounds.isOn)
	    {
		    PlayerPrefs.SetInt("sound" , 1);
			Musix.Play();
	    }
	    else
	    {
		    PlayerPrefs.SetInt("sound" , 0);
			Musix.Stop();
	    }
    }

   
}
