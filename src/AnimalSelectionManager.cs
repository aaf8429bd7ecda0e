/*
 * Handles the animal-choice menu. AnimalSelecton receives a name from a button. For each of six
 * recognised names it plays this object's AudioSource when the "sound" preference is 1, saves the
 * name under "selectAnimal" and shows SceneSelection. It then gives that animal a starting "Level"
 * value if none is saved yet. BackBtn plays the same click and hides AnimalSelectionPanel.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class AnimalSelectionManager : MonoBehaviour
{
    // Start is called before the first frame update



    public GameObject SceneSelection;
    public GameObject AnimalSelectionPanel;
    void Start()
    {
       
    }

    // Update is called once per frame
    void Update()
    {
        
    }

    /// <summary>
    /// An unrecognised name matches no branch, so nothing is saved or shown, and the level check
    /// below still runs on whichever animal was saved earlier.
    /// </summary>
    public void AnimalSelecton(string name)
    {
        if (name == "pig")
        {
           
            if (PlayerPrefs.GetInt("sound") == 1)
            {

                // The click is played from an AudioSource that must sit on this same object, as
                // each branch and BackBtn look it up with GetComponent.
                GetComponent<AudioSource>().Play();
            }
            PlayerPrefs.SetString("selectAnimal", "pig");
            SceneSelection.SetActive(true);

            

            

        }
        else if(name=="bear")
        {

            if (PlayerPrefs.GetInt("sound") == 1)
            {

                GetComponent<AudioSource>().Play();
            }
            SceneSelection.SetActive(true);
            PlayerPrefs.SetString("selectAnimal", "bear");

        }
        else if(name=="boar")
        {

            if (PlayerPrefs.GetInt("sound") == 1)
            {

                GetComponent<AudioSource>().Play();
            }
            SceneSelection.SetActive(true);
            PlayerPrefs.SetString("selectAnimal", "boar");

        }
        else if(name=="fox")
        {

            if (PlayerPrefs.GetInt("sound") == 1)
            {

                GetComponent<AudioSource>().Play();
            }
            SceneSelection.SetActive(true);
            PlayerPrefs.SetString("selectAnimal", "fox");
        }
        else if(name=="lion")
        {

            if (PlayerPrefs.GetInt("sound") == 1)
            {

                GetComponent<AudioSource>().Play();
            }
            SceneSelection.SetActive(true);
            PlayerPrefs.SetString("selectAnimal", "lion");
        }
        else if(name=="rahino")
        {

            if (PlayerPrefs.GetInt("sound") == 1)
            {

                GetComponent<AudioSource>().Play();
            }
            SceneSelection.SetActive(true);
            PlayerPrefs.SetString("selectAnimal", "rahino");

        }

        Debug.Log(PlayerPrefs.GetString("selectAnimal"));

        // The key is "Level" plus the saved name, e.g. "pig" gives "Levelpig"; an unset key reads
        // as 0, so the first pick of an animal stores 2 and later picks keep whatever value was
        // saved.
        if(PlayerPrefs.GetInt("Level"+PlayerPrefs.GetString("selectAnimal"))==0)
        {
            PlayerPrefs.SetInt("Level" + PlayerPrefs.GetString("selectAnimal"), 2);
            Debug.Log(PlayerPrefs.GetInt("Level" + PlayerPrefs.GetString("selectAnimal")));
        }
        

        

      
    }

    public void BackBtn()
    {
        if (PlayerPrefs.GetInt("sound") == 1)
        {

            GetComponent<AudioSource>().Play();
        }

        AnimalSelectionPanel.SetActive(false);
    }

    IEnumerator panelDisable()
    {
        yield return new WaitForSeconds(0.2f);
        Debug.Log("animal panel click");

    }

    

   
}
