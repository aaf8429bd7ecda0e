/*
 * Enables a level button only if its number is below the level count saved for the selected
 * animal, and starts a chosen level through the Loading scene.
 */
using UnityEngine;
using UnityEngine.UI;

public class LevelSelectionManager : MonoBehaviour {

    public int num;
    Button myButton;
	// Use this for initialization
	void Awake () {

        if (gameObject.GetComponent<Button>())
        {

            myButton = GetComponent<Button>();
            // The button's object name must be an integer, or int.Parse throws; e.g. with a saved
            // value of 3, buttons 0 to 2 are enabled.
            num = int.Parse(myButton.name);
        } 
	}


    void OnEnable()
    {
        if (myButton)
        {
            if (num < PlayerPrefs.GetInt("Level" + PlayerPrefs.GetString("selectAnimal")))
            {
                myButton.interactable = true;
            }
            else
            {
                myButton.interactable = false;
            }
        }
    }


	// Update is called once per frame
	void Update () 
    {
       
	}

    public void playSound()
    {
        if (PlayerPrefs.GetInt("sound")==1)
        {
            GetComponent<AudioSource>().Play();
        }
    }
  


   public void BtnControl(int level)
    {
        playSound();
        Application.LoadLevel("Loading");
        // Stores the chosen level under Levelup plus the animal name, where ObjectiveController
        // reads it.
        PlayerPrefs.SetInt("Levelup" + PlayerPrefs.GetString("selectAnimal"), level);

    }
   public void BtnBack(string btnback)
   {
       playSound();
       if (btnback=="back")
       { 
       }
     
   }

  
}
