/*
 * Saves the chosen time of day as Scene (day, night or raining) and opens the level selection; the
 * back buttons close the scene panel or the level selection.
 */
using UnityEngine;
using System.Collections;

public class SceneSelectionManager : MonoBehaviour 
{

	public GameObject LevelSelection;
	public GameObject SceneSelectionPanel;
	public GameObject LevelSelectionPanel;


	void Start () 
	{
       
    }


	void Update () 
	{

	}
	
    /// <summary>
    /// Click sound gated on the sound setting, like the other menu scripts.
    /// </summary>
    public void playSound()
    {
        if (PlayerPrefs.GetInt("sound")==1)
        {
            GetComponent<AudioSource>().Play();
        }
    }


	public void SceneSelection(string scene_name)
	{

		// Any other name plays no sound and changes nothing.
		if(scene_name == "day")
		{
            playSound();
            PlayerPrefs.SetString("Scene", "day");
			LevelSelection.SetActive(true);
            
		}
		if(scene_name == "night")
		{
            playSound();
            PlayerPrefs.SetString("Scene", "night");
            LevelSelection.SetActive(true);
			
		}
		if(scene_name == "raining")
		{
            playSound();
            PlayerPrefs.SetString("Scene", "raining");
            LevelSelection.SetActive(true);
		}
	}

    /// <summary>
    /// Only hides the panel; the saved Scene value stays as it was.
    /// </summary>
    public void Back()
    {
       
       playSound();
       SceneSelectionPanel.SetActive(false);

       

    }

    IEnumerator panelDisable()
    {
        yield return new WaitForSeconds(0.1f);
        
    }

    public void levelSelectionback()
    {
       
       playSound();
       LevelSelection.SetActive(false);
       
    }

    
   
}
