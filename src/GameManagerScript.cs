using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Shows and hides the pause panel and stops or restores game time.
/// </summary>
public class GameManagerScript : MonoBehaviour {

	public GameObject PausePannel;
	public Button PauseButton;
	public GameObject ActionCam;

	// Use this for initialization
	void Start () {		
		
	}
	
	// Update is called once per frame
	void Update () {
	
	}
			
	/// <summary>
	/// Setting timeScale to 0 freezes scaled time, including the round timer.
	/// </summary>
	public void Pause(){
		PausePannel.SetActive (true);									/// Add pause pannel
		PauseButton.interactable = false;								/// Disable Pause Button
		ActionCam.SetActive(false);										/// Disable Action Camera.
		Time.timeScale = 0;												/// Game time rate is 0
	}
	/// <summary>
	/// Hides the pause panel, re-enables the pause button and lets game time run again.
	/// </summary>
	public void Resume(){
		PausePannel.SetActive (false);									/// Remove pause pannel
		PauseButton.interactable = true;
		Time.timeScale = 1;												/// Game time rate is 1
	}
		
}
