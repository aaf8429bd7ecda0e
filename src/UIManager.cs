/*
 * Handles in-game buttons: pausing and resuming, returning to the menu, retrying, and moving to
 * the next level. Each button plays a click sound gated on the sound setting.
 */
using UnityEngine;
using System.Collections;

public class UIManager : MonoBehaviour
{

    private  GameManager gameManager;
    
    void Start () 
    {
        Heyzap.HeyzapAds.Start("YOUR_HEYZAP_PUBLISHER_ID", Heyzap.HeyzapAds.FLAG_NO_OPTIONS);
        // A GameManager must exist in this scene, or pause and resume throw.
        gameManager = GameObject.FindObjectOfType<GameManager>();
	}
	

	void Update () 
    {
	
	}

	/// <summary>
	/// Shows an ad, opens menu 2 and freezes time 2 s later, unless resume comes first.
	/// </summary>
	public  void PauseMenu()
	{
        Heyzap.HZInterstitialAd.Show();
        playSound();
		gameManager.LoadMenu (2);
        // Started by name so the resume branch can cancel it with StopCoroutine using the same
        // name.
        StartCoroutine("pauseMenu");
	}

    IEnumerator pauseMenu()
    {
        yield return new WaitForSeconds(2);
        Time.timeScale = 0;
    }

    
	public void ManageUI(string btn_name)
	{
		
		if (btn_name == "main")
		{
            playSound();
			Application.LoadLevel(0);
		}
		if (btn_name == "retry")
		{ 
            playSound();
			Time.timeScale = 1;
			Application.LoadLevel("Loading");
            

		}
		if (btn_name == "claim")
		{
			 
			
		}
        if (btn_name == "resume")
        {
            playSound();
            // Cancels the freeze if resume comes within 2 seconds; after that, setting timeScale
            // to 1 undoes it.
            StopCoroutine("pauseMenu");
            Time.timeScale = 1;
            gameManager.UnloadMenu(2);
        }
        if (btn_name == "next")
        {
            playSound();
            // Advances the saved level index by one, e.g. 2 to 3, so ObjectiveController activates
            // the next level object after the reload.
            PlayerPrefs.SetInt("Levelup" + PlayerPrefs.GetString("selectAnimal"), PlayerPrefs.GetInt("Levelup" + PlayerPrefs.GetString("selectAnimal")) + 1);
            Debug.Log(PlayerPrefs.GetInt("Levelup" + PlayerPrefs.GetString("selectAnimal")));
            Application.LoadLevel("Loading");
        }
	}

    public void playSound()
    {
        if (PlayerPrefs.GetInt("sound") == 1)
        {
            GetComponent<AudioSource>().Play();
        }
    }
}
