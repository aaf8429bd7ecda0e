/*
 * Activates the one level object matching the selected animal and the level index saved for it.
 * For example, animal fox with Levelupfox = 2 activates FoxLevels[2]. An index past the array's
 * end throws, and an animal name matching none of the six strings activates nothing.
 */
using UnityEngine;

public class ObjectiveController : MonoBehaviour
{
    
    public GameObject [] PigLevels;
	public GameObject [] BearLevels;
	public GameObject [] BoarLevels;
	public GameObject [] FoxLevels;
	public GameObject [] LionLevels;
	public GameObject [] RahinoLevels;

	// Use this for initialization
	void Start () 
    {
        Debug.Log(PlayerPrefs.GetInt("Levelup" + PlayerPrefs.GetString("selectAnimal")));

        // Only one of these string comparisons can match, so mixing else-if and plain if changes
        // nothing.
        if (PlayerPrefs.GetString("selectAnimal") == "pig")
        {
         
			PigLevels[PlayerPrefs.GetInt("Levelup"+ PlayerPrefs.GetString("selectAnimal"))].SetActive(true);

        }
		else if(PlayerPrefs.GetString("selectAnimal") == "bear")
		{
			
			BearLevels[PlayerPrefs.GetInt("Levelup"+ PlayerPrefs.GetString("selectAnimal"))].SetActive(true);
		}


		if(PlayerPrefs.GetString("selectAnimal") == "boar")
		{
			BoarLevels[PlayerPrefs.GetInt("Levelup"+ PlayerPrefs.GetString("selectAnimal"))].SetActive(true);

		}

		if(PlayerPrefs.GetString("selectAnimal") == "fox")
		{
			FoxLevels[PlayerPrefs.GetInt("Levelup"+ PlayerPrefs.GetString("selectAnimal"))].SetActive(true);
		
		}

		if(PlayerPrefs.GetString("selectAnimal") == "lion")
		{
			LionLevels[PlayerPrefs.GetInt("Levelup"+ PlayerPrefs.GetString("selectAnimal"))].SetActive(true);
			
		}

		if(PlayerPrefs.GetString("selectAnimal") == "rahino")
		{
			RahinoLevels[PlayerPrefs.GetInt("Levelup"+ PlayerPrefs.GetString("selectAnimal"))].SetActive(true);
			
		}

	}
	

}
