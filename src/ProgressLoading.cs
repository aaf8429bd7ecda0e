/*
 * Loads the Gameplay scene in the background while showing progress, and activates it only when
 * the Play button is pressed.
 */
using UnityEngine;
using UnityEngine.UI;
using System.Collections;

public class ProgressLoading : MonoBehaviour 
{
	private AsyncOperation sceneLoadingOperation;
	public Slider missionLoadingProgressBar;
	public Button PlayButton;
	public Text loading_text;

    void Awake()
    {
       
        Heyzap.HeyzapAds.Start("YOUR_HEYZAP_PUBLISHER_ID", Heyzap.HeyzapAds.FLAG_NO_OPTIONS);
    }
    

	void Start () 
	{
        // Resets time scale, since a pause may have left it at 0, and the scaled 0.4 s wait below
        // would then never end.
        Time.timeScale = 1;
        PlayButton.interactable = false;
		StartCoroutine(LoadLevelAsync());
        Heyzap.HZInterstitialAd.Show();
	}


	void Update () 
	{
		if (sceneLoadingOperation == null) 
		{
			return;
		} 
		else if (sceneLoadingOperation.progress >= 0.9f) 
		{
			missionLoadingProgressBar.value = 1f;
			PlayButton.interactable = true;
			loading_text.text = " Press Play Button..";

		} 
		else 
		{
			missionLoadingProgressBar.value = sceneLoadingOperation.progress;
		}
	}


	IEnumerator LoadLevelAsync() 
	{
		yield return new WaitForSeconds(0.4f);
		sceneLoadingOperation = Application.LoadLevelAsync("Gameplay");
		sceneLoadingOperation.allowSceneActivation = false;
		while (!sceneLoadingOperation.isDone || sceneLoadingOperation.progress < 0.9f)
        {
			yield return 0;
		}
	}

	public void ButtonPress(string btn_text)
	{
		if(btn_text == "play")
		{
			// Lets the loaded scene replace this one.
			sceneLoadingOperation.allowSceneActivation = true;
			StartCoroutine(LoadLevelAsync());
		}
		
	}
}
