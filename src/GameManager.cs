/*
 * Sets up and runs one round in Unity. At scene start it reads the chosen animal and that animal's
 * stored level from PlayerPrefs, then sets the starting health, the target count in the
 * TotalAnimal and RemainingAnimal labels, the skybox and which player model is active. During
 * play, other objects report animals through AnimalCounter and damage through PlayerDie.
 * AnimalCounter counts the remaining label down and pays 30 cash per call. When the level's target
 * is hit exactly, it bumps the stored Level value and opens Menus[0] three seconds later. Both
 * menu paths go through LoadMenu, which shows a Heyzap ad, hides ActionPreset and freezes time 1.5
 * seconds later; UnloadMenu cancels a freeze that is still pending.
 */
using Heyzap;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Every PlayerPrefs lookup rebuilds its key from "Levelup" or "Level" plus the stored selectAnimal
/// string, so selectAnimal "fox" reads "Levelupfox". Nothing is cached, so a change to selectAnimal
/// mid-round changes which level every later check reads.
/// </summary>
public class GameManager : MonoBehaviour {

	public Text playerHealth;
	public Text RemainingAnimal;
	/// <summary>
	/// Holds the level's target count as text; AllAnimal writes it and Start parses it back into
	/// RemainingAnimal.
	/// </summary>
	public Text TotalAnimal;
	/// <summary>
	/// Indexed by selected animal in the order pig, bear, boar, fox, lion, rahino (0 to 5),
	/// matching the branches in Start, which only ever sets one entry active.
	/// </summary>
	public GameObject[] ActiveCurrentSelectAnimal;
	/// <summary>
	/// Menus[0] is opened by LoadComplete and Menus[1] by PlayerDie; LoadMenu and UnloadMenu index
	/// this array directly, so the index must lie inside it.
	/// </summary>
	public GameObject[] Menus;
	/// <summary>
	/// Start overwrites player_health from the stored level, so the 100 here only holds until then.
	/// </summary>
	public int player_health=100,farm_animal_health=100;
	/// <summary>
	/// Running total of animals reported to AnimalCounter this round, compared by exact equality
	/// against the level target.
	/// </summary>
	int animal_count = 0;
	/// <summary>
	/// Start uses index 0, 1 or 2 for the Scene values day, night and raining; any other value
	/// leaves RenderSettings.skybox as it was.
	/// </summary>
	public Material[] skybox;
	/// <summary>
	/// Enabled only for the raining scene; Start never disables it.
	/// </summary>
	public GameObject RaningObj;
	/// <summary>
	/// Disabled by LoadMenu while a menu is open and re-enabled by UnloadMenu.
	/// </summary>
	public GameObject ActionPreset;
	public Text FarmAnimalDisplayedHelath;
	/// <summary>
	/// Started in Start only when the sound preference equals 1.
	/// </summary>
	public AudioSource music;
	/// <summary>
	/// Active only when the stored level is above 4; Start sets it either way.
	/// </summary>
	public GameObject HideMovement;

    /// <summary>
    /// Must run before any AnimalCounter call, because it fills TotalAnimal through AllAnimal and
    /// copies that value into RemainingAnimal, which RAnimal later parses. The level value is
    /// fetched again in every branch rather than kept in a local.
    /// </summary>
    public void Start () {

        // Level 0, which is also what GetInt returns for a missing key, gives 90. Level 1 gives
        // 120, levels 2 through 4 give 150, and any other value, including 5 and above, gives 100.
        if (PlayerPrefs.GetInt( ("Levelup")+ (PlayerPrefs.GetString("selectAnimal")) ) == 0)
        {
            player_health = 90;
        }else if(PlayerPrefs.GetInt(("Levelup") + (PlayerPrefs.GetString("selectAnimal"))) == 1){
            player_health = 120;
        }else if (PlayerPrefs.GetInt(("Levelup") + (PlayerPrefs.GetString("selectAnimal"))) == 2)
        {
            player_health =150;
        }else if (PlayerPrefs.GetInt(("Levelup") + (PlayerPrefs.GetString("selectAnimal"))) == 3)
        {
            player_health = 150;
        }else if (PlayerPrefs.GetInt(("Levelup") + (PlayerPrefs.GetString("selectAnimal"))) == 4)
        {
            player_health = 150;
        }else
        {
            player_health = 100;
        }
        playerHealth.text = player_health.ToString();

        if (PlayerPrefs.GetInt(("Levelup") + (PlayerPrefs.GetString("selectAnimal"))) > 4)
        {
            HideMovement.SetActive(true);
        }else
        {
            HideMovement.SetActive(false);

        }

        // AllAnimal only writes TotalAnimal for the six known animals at levels 0 to 9. Otherwise
        // the label keeps whatever text it already had, and the int.Parse on the next line needs
        // that text to be an integer or it throws a FormatException.
        AllAnimal();

        // RAnimal counts down from this value; for example, level 1 puts "4" in both labels.
        RemainingAnimal.text = int.Parse(TotalAnimal.text).ToString();
		if(PlayerPrefs.GetInt("sound")==1){
			music.Play();
		}
		// Logs the two per-animal level values; of the code here, only SetLevelPreferance writes
		// the Level key.
		Debug.Log(PlayerPrefs.GetInt(("Levelup")+ (PlayerPrefs.GetString("selectAnimal"))));
		Debug.Log(PlayerPrefs.GetInt(("Level")+(PlayerPrefs.GetString("selectAnimal"))));
		if(PlayerPrefs.GetString("Scene")=="day"){
			RenderSettings.skybox= skybox[0];
		}else if(PlayerPrefs.GetString("Scene")== "night"){
			RenderSettings.skybox=skybox[1];
		}else if(PlayerPrefs.GetString("Scene")== "raining"){
			RenderSettings.skybox=skybox[2];
			RaningObj.SetActive(true);
		}
		// The comparisons are exact and case-sensitive, so a value such as "Pig" activates no
		// model.
		if(PlayerPrefs.GetString("selectAnimal")=="pig"){
			ActiveCurrentSelectAnimal[0].SetActive(true);
		}else if(PlayerPrefs.GetString("selectAnimal")=="bear"){
			ActiveCurrentSelectAnimal[1].SetActive(true);
		}else if(PlayerPrefs.GetString("selectAnimal")=="boar"){
			ActiveCurrentSelectAnimal[2].SetActive(true);
		}else if(PlayerPrefs.GetString("selectAnimal")=="fox"){
			ActiveCurrentSelectAnimal[3].SetActive(true);
		}else if(PlayerPrefs.GetString("selectAnimal")=="lion"){
			ActiveCurrentSelectAnimal[4].SetActive(true);
		}else if(PlayerPrefs.GetString("selectAnimal")=="rahino"){
			ActiveCurrentSelectAnimal[5].SetActive(true);
		}
	}
	/// <summary>
	/// Plays the AudioSource on this same GameObject, which need not be the one in the music field;
	/// the component is looked up on every call.
	/// </summary>
	public void playSound(){
		if(PlayerPrefs.GetInt("sound")==1){
			gameObject.GetComponent<AudioSource>().Play();
		}
	}
	/// <summary>
	/// Empty; state changes only through Start, the coroutines and the public methods.
	/// </summary>
	void Update () {
	}
	/// <summary>
	/// Subtracts the incoming damage from player_health and writes the result into the
	/// playerHealth label. At zero or below it opens Menus[1] as the failed menu. Once another menu
	/// is up, the guard in LoadMenu ignores this.
	/// </summary>
	public void PlayerDie(int damage){
		// A negative damage value raises health, with no upper cap.
		player_health-=damage;
		// The label is written before the check below, so it can show a value such as -10.
		playerHealth.text=player_health.ToString();
		if(player_health<=0){
			LoadMenu(1);
		}
	}
	/// <summary>
	/// Called with the number of animals just taken. It first counts RemainingAnimal down, then
	/// pays a flat 30 cash per call whatever animal_counter is, then adds to animal_count and
	/// compares it with the level target. Targets are the same for all six animals: level 0 needs
	/// 3, level 1 needs 4, levels 2 to 5 need 5, level 6 needs 6, level 7 needs 10, and levels 8
	/// and 9 need 12, matching the totals AllAnimal writes.
	/// </summary>
	public void AnimalCounter(int animal_counter){
        RAnimal(animal_counter);
		PurchaseManager.Instance.add_cash(30);
		animal_count+=animal_counter;
		// There is no branch for unknown animals or for levels above 9, so in those cases the
		// round never reaches completion here.
		if(PlayerPrefs.GetString("selectAnimal")=="pig"){
			if(PlayerPrefs.GetInt(("Levelup")+(PlayerPrefs.GetString("selectAnimal")))==0){
				// Because the test is ==, completion fires once, when the total lands on the
				// target; later calls move past it and don't fire again. At level 0, three calls
				// of 1 reach 3 and trigger it, but a call of 4 from a total of 2 gives 6 and
				// misses it.
				if(animal_count==3){
					// LoadComplete waits three seconds before opening Menus[0], while
					// SetLevelPreferance updates PlayerPrefs right away, so the stored level
					// changes even if that menu is later blocked by LoadMenu's guard.
					StartCoroutine(LoadComplete());
					SetLevelPreferance();
				}
			}
			else if(PlayerPrefs.GetInt(("Levelup")+(PlayerPrefs.GetString("selectAnimal")))==1){
				if(animal_count==4){
					StartCoroutine(LoadComplete());
					SetLevelPreferance();
				}
			}
			else if(PlayerPrefs.GetInt(("Levelup")+(PlayerPrefs.GetString("selectAnimal")))==2){
				if(animal_count==5){
					StartCoroutine(LoadComplete());
					SetLevelPreferance();
				}
			}
			else if(PlayerPrefs.GetInt(("Levelup")+(PlayerPrefs.GetString("selectAnimal")))==3){
				if(animal_count==5){
					StartCoroutine(LoadComplete());
					SetLevelPreferance();
				}
			}
			else if(PlayerPrefs.GetInt(("Levelup")+(PlayerPrefs.GetString("selectAnimal")))==4){
				if(animal_count==5){
					StartCoroutine(LoadComplete());
					SetLevelPreferance();
				}
			}
			else if(PlayerPrefs.GetInt(("Levelup")+(PlayerPrefs.GetString("selectAnimal")))==5){
				if(animal_count==5){
					StartCoroutine(LoadComplete());
					SetLevelPreferance();
				}
			}
			else if(PlayerPrefs.GetInt(("Levelup")+(PlayerPrefs.GetString("selectAnimal")))==6){
				if(animal_count==6){
					StartCoroutine(LoadComplete());
					SetLevelPreferance();
				}
			}
			else if(PlayerPrefs.GetInt(("Levelup")+(PlayerPrefs.GetString("selectAnimal")))==7){
				if(animal_count==10){
					StartCoroutine(LoadComplete());
					SetLevelPreferance();
				}
			}
			else if(PlayerPrefs.GetInt(("Levelup")+(PlayerPrefs.GetString("selectAnimal")))==8){
				if(animal_count==12){
					StartCoroutine(LoadComplete());
					SetLevelPreferance();
				}
			}
			else if(PlayerPrefs.GetInt(("Levelup")+(PlayerPrefs.GetString("selectAnimal")))==9){
				if(animal_count==12){
					StartCoroutine(LoadComplete());
					SetLevelPreferance();
				}
			}
		}else if(PlayerPrefs.GetString("selectAnimal")=="bear"){
			if(PlayerPrefs.GetInt(("Levelup")+(PlayerPrefs.GetString("selectAnimal")))==0){
				if(animal_count==3){
					StartCoroutine(LoadComplete());
					SetLevelPreferance();
				}
			}
			else if(PlayerPrefs.GetInt(("Levelup")+(PlayerPrefs.GetString("selectAnimal")))==1){
				if(animal_count==4){
					StartCoroutine(LoadComplete());
					SetLevelPreferance();
				}
			}
			else if(PlayerPrefs.GetInt(("Levelup")+(PlayerPrefs.GetString("selectAnimal")))==2){
				if(animal_count==5){
					StartCoroutine(LoadComplete());
					SetLevelPreferance();
				}
			}
			else if(PlayerPrefs.GetInt(("Levelup")+(PlayerPrefs.GetString("selectAnimal")))==3){
				if(animal_count==5){
					StartCoroutine(LoadComplete());
					SetLevelPreferance();
				}
			}
			else if(PlayerPrefs.GetInt(("Levelup")+(PlayerPrefs.GetString("selectAnimal")))==4){
				if(animal_count==5){
					StartCoroutine(LoadComplete());
					SetLevelPreferance();
				}
			}
			else if(PlayerPrefs.GetInt(("Levelup")+(PlayerPrefs.GetString("selectAnimal")))==5){
				if(animal_count==5){
					StartCoroutine(LoadComplete());
					SetLevelPreferance();
				}
			}
			else if(PlayerPrefs.GetInt(("Levelup")+(PlayerPrefs.GetString("selectAnimal")))==6){
				if(animal_count==6){
					StartCoroutine(LoadComplete());
					SetLevelPreferance();
				}
			}
			else if(PlayerPrefs.GetInt(("Levelup")+(PlayerPrefs.GetString("selectAnimal")))==7){
				if(animal_count==10){
					StartCoroutine(LoadComplete());
					SetLevelPreferance();
				}
			}
			else if(PlayerPrefs.GetInt(("Levelup")+(PlayerPrefs.GetString("selectAnimal")))==8){
				if(animal_count==12){
					StartCoroutine(LoadComplete());
					SetLevelPreferance();
				}
			}
			else if(PlayerPrefs.GetInt(("Levelup")+(PlayerPrefs.GetString("selectAnimal")))==9){
				if(animal_count==12){
					StartCoroutine(LoadComplete());
					SetLevelPreferance();
				}
			}
		}else if(PlayerPrefs.GetString("selectAnimal")=="boar"){
			if(PlayerPrefs.GetInt(("Levelup")+(PlayerPrefs.GetString("selectAnimal")))==0){
				if(animal_count==3){
					StartCoroutine(LoadComplete());
					SetLevelPreferance();
				}
			}
			else if(PlayerPrefs.GetInt(("Levelup")+(PlayerPrefs.GetString("selectAnimal")))==1){
				if(animal_count==4){
					StartCoroutine(LoadComplete());
					SetLevelPreferance();
				}
			}
			else if(PlayerPrefs.GetInt(("Levelup")+(PlayerPrefs.GetString("selectAnimal")))==2){
				if(animal_count==5){
					StartCoroutine(LoadComplete());
					SetLevelPreferance();
				}
			}
			else if(PlayerPrefs.GetInt(("Levelup")+(PlayerPrefs.GetString("selectAnimal")))==3){
				if(animal_count==5){
					StartCoroutine(LoadComplete());
					SetLevelPreferance();
				}
			}
			else if(PlayerPrefs.GetInt(("Levelup")+(PlayerPrefs.GetString("selectAnimal")))==4){
				if(animal_count==5){
					StartCoroutine(LoadComplete());
					SetLevelPreferance();
				}
			}
			else if(PlayerPrefs.GetInt(("Levelup")+(PlayerPrefs.GetString("selectAnimal")))==5){
				if(animal_count==5){
					StartCoroutine(LoadComplete());
					SetLevelPreferance();
				}
			}
			else if(PlayerPrefs.GetInt(("Levelup")+(PlayerPrefs.GetString("selectAnimal")))==6){
				if(animal_count==6){
					StartCoroutine(LoadComplete());
					SetLevelPreferance();
				}
			}
			else if(PlayerPrefs.GetInt(("Levelup")+(PlayerPrefs.GetString("selectAnimal")))==7){
				if(animal_count==10){
					StartCoroutine(LoadComplete());
					SetLevelPreferance();
				}
			}
			else if(PlayerPrefs.GetInt(("Levelup")+(PlayerPrefs.GetString("selectAnimal")))==8){
				if(animal_count==12){
					StartCoroutine(LoadComplete());
					SetLevelPreferance();
				}
			}
			else if(PlayerPrefs.GetInt(("Levelup")+(PlayerPrefs.GetString("selectAnimal")))==9){
				if(animal_count==12){
					StartCoroutine(LoadComplete());
					SetLevelPreferance();
				}
			}
		}else if(PlayerPrefs.GetString("selectAnimal")=="fox"){
			if(PlayerPrefs.GetInt(("Levelup")+(PlayerPrefs.GetString("selectAnimal")))==0){
				if(animal_count==3){
					StartCoroutine(LoadComplete());
					SetLevelPreferance();
				}
			}
			else if(PlayerPrefs.GetInt(("Levelup")+(PlayerPrefs.GetString("selectAnimal")))==1){
				if(animal_count==4){
					StartCoroutine(LoadComplete());
					SetLevelPreferance();
				}
			}
			else if(PlayerPrefs.GetInt(("Levelup")+(PlayerPrefs.GetString("selectAnimal")))==2){
				if(animal_count==5){
					StartCoroutine(LoadComplete());
					SetLevelPreferance();
				}
			}
			else if(PlayerPrefs.GetInt(("Levelup")+(PlayerPrefs.GetString("selectAnimal")))==3){
				if(animal_count==5){
					StartCoroutine(LoadComplete());
					SetLevelPreferance();
				}
			}
			else if(PlayerPrefs.GetInt(("Levelup")+(PlayerPrefs.GetString("selectAnimal")))==4){
				if(animal_count==5){
					StartCoroutine(LoadComplete());
					SetLevelPreferance();
				}
			}
			else if(PlayerPrefs.GetInt(("Levelup")+(PlayerPrefs.GetString("selectAnimal")))==5){
				if(animal_count==5){
					StartCoroutine(LoadComplete());
					SetLevelPreferance();
				}
			}
			else if(PlayerPrefs.GetInt(("Levelup")+(PlayerPrefs.GetString("selectAnimal")))==6){
				if(animal_count==6){
					StartCoroutine(LoadComplete());
					SetLevelPreferance();
				}
			}
			else if(PlayerPrefs.GetInt(("Levelup")+(PlayerPrefs.GetString("selectAnimal")))==7){
				if(animal_count==10){
					StartCoroutine(LoadComplete());
					SetLevelPreferance();
				}
			}
			else if(PlayerPrefs.GetInt(("Levelup")+(PlayerPrefs.GetString("selectAnimal")))==8){
				if(animal_count==12){
					StartCoroutine(LoadComplete());
					SetLevelPreferance();
				}
			}
			else if(PlayerPrefs.GetInt(("Levelup")+(PlayerPrefs.GetString("selectAnimal")))==9){
				if(animal_count==12){
					StartCoroutine(LoadComplete());
					SetLevelPreferance();
				}
			}
		}else if(PlayerPrefs.GetString("selectAnimal")=="lion"){
			if(PlayerPrefs.GetInt(("Levelup")+(PlayerPrefs.GetString("selectAnimal")))==0){
				if(animal_count==3){
					StartCoroutine(LoadComplete());
					SetLevelPreferance();
				}
			}
			else if(PlayerPrefs.GetInt(("Levelup")+(PlayerPrefs.GetString("selectAnimal")))==1){
				if(animal_count==4){
					StartCoroutine(LoadComplete());
					SetLevelPreferance();
				}
			}
			else if(PlayerPrefs.GetInt(("Levelup")+(PlayerPrefs.GetString("selectAnimal")))==2){
				if(animal_count==5){
					StartCoroutine(LoadComplete());
					SetLevelPreferance();
				}
			}
			else if(PlayerPrefs.GetInt(("Levelup")+(PlayerPrefs.GetString("selectAnimal")))==3){
				if(animal_count==5){
					StartCoroutine(LoadComplete());
					SetLevelPreferance();
				}
			}
			else if(PlayerPrefs.GetInt(("Levelup")+(PlayerPrefs.GetString("selectAnimal")))==4){
				if(animal_count==5){
					StartCoroutine(LoadComplete());
					SetLevelPreferance();
				}
			}
			else if(PlayerPrefs.GetInt(("Levelup")+(PlayerPrefs.GetString("selectAnimal")))==5){
				if(animal_count==5){
					StartCoroutine(LoadComplete());
					SetLevelPreferance();
				}
			}
			else if(PlayerPrefs.GetInt(("Levelup")+(PlayerPrefs.GetString("selectAnimal")))==6){
				if(animal_count==6){
					StartCoroutine(LoadComplete());
					SetLevelPreferance();
				}
			}
			else if(PlayerPrefs.GetInt(("Levelup")+(PlayerPrefs.GetString("selectAnimal")))==7){
				if(animal_count==10){
					StartCoroutine(LoadComplete());
					SetLevelPreferance();
				}
			}
			else if(PlayerPrefs.GetInt(("Levelup")+(PlayerPrefs.GetString("selectAnimal")))==8){
				if(animal_count==12){
					StartCoroutine(LoadComplete());
					SetLevelPreferance();
				}
			}
			else if(PlayerPrefs.GetInt(("Levelup")+(PlayerPrefs.GetString("selectAnimal")))==9){
				if(animal_count==12){
					StartCoroutine(LoadComplete());
					SetLevelPreferance();
				}
			}
		}else if(PlayerPrefs.GetString("selectAnimal")=="rahino"){
			if(PlayerPrefs.GetInt(("Levelup")+(PlayerPrefs.GetString("selectAnimal")))==0){
				if(animal_count==3){
					StartCoroutine(LoadComplete());
					SetLevelPreferance();
				}
			}
			else if(PlayerPrefs.GetInt(("Levelup")+(PlayerPrefs.GetString("selectAnimal")))==1){
				if(animal_count==4){
					StartCoroutine(LoadComplete());
					SetLevelPreferance();
				}
			}
			else if(PlayerPrefs.GetInt(("Levelup")+(PlayerPrefs.GetString("selectAnimal")))==2){
				if(animal_count==5){
					StartCoroutine(LoadComplete());
					SetLevelPreferance();
				}
			}
			else if(PlayerPrefs.GetInt(("Levelup")+(PlayerPrefs.GetString("selectAnimal")))==3){
				if(animal_count==5){
					StartCoroutine(LoadComplete());
					SetLevelPreferance();
				}
			}
			else if(PlayerPrefs.GetInt(("Levelup")+(PlayerPrefs.GetString("selectAnimal")))==4){
				if(animal_count==5){
					StartCoroutine(LoadComplete());
					SetLevelPreferance();
				}
			}
			else if(PlayerPrefs.GetInt(("Levelup")+(PlayerPrefs.GetString("selectAnimal")))==5){
				if(animal_count==5){
					StartCoroutine(LoadComplete());
					SetLevelPreferance();
				}
			}
			else if(PlayerPrefs.GetInt(("Levelup")+(PlayerPrefs.GetString("selectAnimal")))==6){
				if(animal_count==6){
					StartCoroutine(LoadComplete());
					SetLevelPreferance();
				}
			}
			else if(PlayerPrefs.GetInt(("Levelup")+(PlayerPrefs.GetString("selectAnimal")))==7){
				if(animal_count==10){
					StartCoroutine(LoadComplete());
					SetLevelPreferance();
				}
			}
			else if(PlayerPrefs.GetInt(("Levelup")+(PlayerPrefs.GetString("selectAnimal")))==8){
				if(animal_count==12){
					StartCoroutine(LoadComplete());
					SetLevelPreferance();
				}
			}
			else if(PlayerPrefs.GetInt(("Levelup")+(PlayerPrefs.GetString("selectAnimal")))==9){
				if(animal_count==12){
					StartCoroutine(LoadComplete());
					SetLevelPreferance();
				}
			}
		}
	}
	/// <summary>
	/// GameObject.Find only returns active objects, so the guard stops another menu from opening
	/// while any object named PauseMenu, LevelComplete or LevelFailed is active; the first menu to
	/// open wins. Past the guard, an ad is shown every time a menu opens: a video ad when Heyzap
	/// reports one available, otherwise an interstitial.
	/// </summary>
	public void LoadMenu(int index){
		if(GameObject.Find("PauseMenu") || GameObject.Find("LevelComplete") || GameObject.Find("LevelFailed")){
			return;
		}
		if(HZVideoAd.IsAvailable()){
			HZVideoAd.Show();
		}else{
			HZInterstitialAd.Show();
		}
		Menus[index].SetActive(true);
		ActionPreset.SetActive(false);
		// Started by name so that UnloadMenu can cancel it with StopCoroutine(string), which only
		// stops coroutines that were started with the string overload.
		StartCoroutine("timescale");
	}
	/// <summary>
	/// Undoes LoadMenu in reverse order. It only cancels a freeze that is still waiting out its 1.5
	/// seconds; once timescale has set Time.timeScale to 0, this method leaves it at 0.
	/// </summary>
	public void UnloadMenu(int index){
		StopCoroutine("timescale");
		ActionPreset.SetActive(true);
		Menus[index].SetActive(false);
	}
	/// <summary>
	/// Delays the freeze by 1.5 seconds of scaled time, so the game keeps running for that long
	/// after a menu opens.
	/// </summary>
	IEnumerator timescale(){
		yield return new WaitForSeconds(1.5f);
		// Freezes scaled time for everything on this timescale, including WaitForSeconds in other
		// coroutines.
		Time.timeScale=0;
	}
	/// <summary>
	/// This also waits in scaled time. If time is frozen before the three seconds pass, for
	/// instance after PlayerDie opens Menus[1], it never reaches LoadMenu(0).
	/// </summary>
	IEnumerator LoadComplete(){
		yield return new WaitForSeconds(3f);
		LoadMenu(0);

    }
	/// <summary>
	/// Raises the stored Level for the selected animal by one only when Level is exactly two above
	/// Levelup. For example, Levelup 3 and Level 5 make Level 6, while Level 4 or 6 stays
	/// unchanged. Levelup itself isn't written here.
	/// </summary>
	public void SetLevelPreferance(){
		if(PlayerPrefs.GetInt (("Levelup")+(PlayerPrefs.GetString("selectAnimal")))< PlayerPrefs.GetInt (("Level")+(PlayerPrefs.GetString("selectAnimal")))
			&& PlayerPrefs.GetInt (("Level")+(PlayerPrefs.GetString("selectAnimal"))) - PlayerPrefs.GetInt (("Levelup")+(PlayerPrefs.GetString("selectAnimal")))==2) {

			PlayerPrefs.SetInt(("Level")+(PlayerPrefs.GetString("selectAnimal")),PlayerPrefs.GetInt (("Level")+(PlayerPrefs.GetString("selectAnimal")))+1);
		}
	}
	/// <summary>
	/// Writes the level's target count into TotalAnimal as text; the table is identical for the six
	/// animals. It must stay in step with the targets in AnimalCounter, because RemainingAnimal is
	/// derived from this label while completion is decided by animal_count.
	/// </summary>
	public void AllAnimal(){
		if(PlayerPrefs.GetString("selectAnimal")=="pig"){
			if(PlayerPrefs.GetInt(("Levelup")+(PlayerPrefs.GetString("selectAnimal")))==0){
				TotalAnimal.text="3";
			}
			else if(PlayerPrefs.GetInt(("Levelup")+(PlayerPrefs.GetString("selectAnimal")))==1){
				TotalAnimal.text="4";
			}
			else if(PlayerPrefs.GetInt(("Levelup")+(PlayerPrefs.GetString("selectAnimal")))==2){
				TotalAnimal.text="5";
			}
			else if(PlayerPrefs.GetInt(("Levelup")+(PlayerPrefs.GetString("selectAnimal")))==3){
				TotalAnimal.text="5";
			}
			else if(PlayerPrefs.GetInt(("Levelup")+(PlayerPrefs.GetString("selectAnimal")))==4){
				TotalAnimal.text="5";
			}
			else if(PlayerPrefs.GetInt(("Levelup")+(PlayerPrefs.GetString("selectAnimal")))==5){
				TotalAnimal.text="5";
			}
			else if(PlayerPrefs.GetInt(("Levelup")+(PlayerPrefs.GetString("selectAnimal")))==6){
				TotalAnimal.text="6";
			}
			else if(PlayerPrefs.GetInt(("Levelup")+(PlayerPrefs.GetString("selectAnimal")))==7){
				TotalAnimal.text="10";
			}
			else if(PlayerPrefs.GetInt(("Levelup")+(PlayerPrefs.GetString("selectAnimal")))==8){
				TotalAnimal.text="12";
			}
			else if(PlayerPrefs.GetInt(("Levelup")+(PlayerPrefs.GetString("selectAnimal")))==9){
				TotalAnimal.text="12";
			}
		}else if(PlayerPrefs.GetString("selectAnimal")=="bear"){
			if(PlayerPrefs.GetInt(("Levelup")+(PlayerPrefs.GetString("selectAnimal")))==0){
				TotalAnimal.text="3";
			}
			else if(PlayerPrefs.GetInt(("Levelup")+(PlayerPrefs.GetString("selectAnimal")))==1){
				TotalAnimal.text="4";
			}
			else if(PlayerPrefs.GetInt(("Levelup")+(PlayerPrefs.GetString("selectAnimal")))==2){
				TotalAnimal.text="5";
			}
			else if(PlayerPrefs.GetInt(("Levelup")+(PlayerPrefs.GetString("selectAnimal")))==3){
				TotalAnimal.text="5";
			}
			else if(PlayerPrefs.GetInt(("Levelup")+(PlayerPrefs.GetString("selectAnimal")))==4){
				TotalAnimal.text="5";
			}
			else if(PlayerPrefs.GetInt(("Levelup")+(PlayerPrefs.GetString("selectAnimal")))==5){
				TotalAnimal.text="5";
			}
			else if(PlayerPrefs.GetInt(("Levelup")+(PlayerPrefs.GetString("selectAnimal")))==6){
				TotalAnimal.text="6";
			}
			else if(PlayerPrefs.GetInt(("Levelup")+(PlayerPrefs.GetString("selectAnimal")))==7){
				TotalAnimal.text="10";
			}
			else if(PlayerPrefs.GetInt(("Levelup")+(PlayerPrefs.GetString("selectAnimal")))==8){
				TotalAnimal.text="12";
			}
			else if(PlayerPrefs.GetInt(("Levelup")+(PlayerPrefs.GetString("selectAnimal")))==9){
				TotalAnimal.text="12";
			}
		}else if(PlayerPrefs.GetString("selectAnimal")=="boar"){
			if(PlayerPrefs.GetInt(("Levelup")+(PlayerPrefs.GetString("selectAnimal")))==0){
				TotalAnimal.text="3";
			}
			else if(PlayerPrefs.GetInt(("Levelup")+(PlayerPrefs.GetString("selectAnimal")))==1){
				TotalAnimal.text="4";
			}
			else if(PlayerPrefs.GetInt(("Levelup")+(PlayerPrefs.GetString("selectAnimal")))==2){
				TotalAnimal.text="5";
			}
			else if(PlayerPrefs.GetInt(("Levelup")+(PlayerPrefs.GetString("selectAnimal")))==3){
				TotalAnimal.text="5";
			}
			else if(PlayerPrefs.GetInt(("Levelup")+(PlayerPrefs.GetString("selectAnimal")))==4){
				TotalAnimal.text="5";
			}
			else if(PlayerPrefs.GetInt(("Levelup")+(PlayerPrefs.GetString("selectAnimal")))==5){
				TotalAnimal.text="5";
			}
			else if(PlayerPrefs.GetInt(("Levelup")+(PlayerPrefs.GetString("selectAnimal")))==6){
				TotalAnimal.text="6";
			}
			else if(PlayerPrefs.GetInt(("Levelup")+(PlayerPrefs.GetString("selectAnimal")))==7){
				TotalAnimal.text="10";
			}
			else if(PlayerPrefs.GetInt(("Levelup")+(PlayerPrefs.GetString("selectAnimal")))==8){
				TotalAnimal.text="12";
			}
			else if(PlayerPrefs.GetInt(("Levelup")+(PlayerPrefs.GetString("selectAnimal")))==9){
				TotalAnimal.text="12";
			}
		}else if(PlayerPrefs.GetString("selectAnimal")=="fox"){
			if(PlayerPrefs.GetInt(("Levelup")+(PlayerPrefs.GetString("selectAnimal")))==0){
				TotalAnimal.text="3";
			}
			else if(PlayerPrefs.GetInt(("Levelup")+(PlayerPrefs.GetString("selectAnimal")))==1){
				TotalAnimal.text="4";
			}
			else if(PlayerPrefs.GetInt(("Levelup")+(PlayerPrefs.GetString("selectAnimal")))==2){
				TotalAnimal.text="5";
			}
			else if(PlayerPrefs.GetInt(("Levelup")+(PlayerPrefs.GetString("selectAnimal")))==3){
				TotalAnimal.text="5";
			}
			else if(PlayerPrefs.GetInt(("Levelup")+(PlayerPrefs.GetString("selectAnimal")))==4){
				TotalAnimal.text="5";
			}
			else if(PlayerPrefs.GetInt(("Levelup")+(PlayerPrefs.GetString("selectAnimal")))==5){
				TotalAnimal.text="5";
			}
			else if(PlayerPrefs.GetInt(("Levelup")+(PlayerPrefs.GetString("selectAnimal")))==6){
				TotalAnimal.text="6";
			}
			else if(PlayerPrefs.GetInt(("Levelup")+(PlayerPrefs.GetString("selectAnimal")))==7){
				TotalAnimal.text="10";
			}
			else if(PlayerPrefs.GetInt(("Levelup")+(PlayerPrefs.GetString("selectAnimal")))==8){
				TotalAnimal.text="12";
			}
			else if(PlayerPrefs.GetInt(("Levelup")+(PlayerPrefs.GetString("selectAnimal")))==9){
				TotalAnimal.text="12";
			}
		}else if(PlayerPrefs.GetString("selectAnimal")=="lion"){
			if(PlayerPrefs.GetInt(("Levelup")+(PlayerPrefs.GetString("selectAnimal")))==0){
				TotalAnimal.text="3";
			}
			else if(PlayerPrefs.GetInt(("Levelup")+(PlayerPrefs.GetString("selectAnimal")))==1){
				TotalAnimal.text="4";
			}
			else if(PlayerPrefs.GetInt(("Levelup")+(PlayerPrefs.GetString("selectAnimal")))==2){
				TotalAnimal.text="5";
			}
			else if(PlayerPrefs.GetInt(("Levelup")+(PlayerPrefs.GetString("selectAnimal")))==3){
				TotalAnimal.text="5";
			}
			else if(PlayerPrefs.GetInt(("Levelup")+(PlayerPrefs.GetString("selectAnimal")))==4){
				TotalAnimal.text="5";
			}
			else if(PlayerPrefs.GetInt(("Levelup")+(PlayerPrefs.GetString("selectAnimal")))==5){
				TotalAnimal.text="5";
			}
			else if(PlayerPrefs.GetInt(("Levelup")+(PlayerPrefs.GetString("selectAnimal")))==6){
				TotalAnimal.text="6";
			}
			else if(PlayerPrefs.GetInt(("Levelup")+(PlayerPrefs.GetString("selectAnimal")))==7){
				TotalAnimal.text="10";
			}
			else if(PlayerPrefs.GetInt(("Levelup")+(PlayerPrefs.GetString("selectAnimal")))==8){
				TotalAnimal.text="12";
			}
			else if(PlayerPrefs.GetInt(("Levelup")+(PlayerPrefs.GetString("selectAnimal")))==9){
				TotalAnimal.text="12";
			}
		}else if(PlayerPrefs.GetString("selectAnimal")=="rahino"){
			if(PlayerPrefs.GetInt(("Levelup")+(PlayerPrefs.GetString("selectAnimal")))==0){
				TotalAnimal.text="3";
			}
			else if(PlayerPrefs.GetInt(("Levelup")+(PlayerPrefs.GetString("selectAnimal")))==1){
				TotalAnimal.text="4";
			}
			else if(PlayerPrefs.GetInt(("Levelup")+(PlayerPrefs.GetString("selectAnimal")))==2){
				TotalAnimal.text="5";
			}
			else if(PlayerPrefs.GetInt(("Levelup")+(PlayerPrefs.GetString("selectAnimal")))==3){
				TotalAnimal.text="5";
			}
			else if(PlayerPrefs.GetInt(("Levelup")+(PlayerPrefs.GetString("selectAnimal")))==4){
				TotalAnimal.text="5";
			}
			else if(PlayerPrefs.GetInt(("Levelup")+(PlayerPrefs.GetString("selectAnimal")))==5){
				TotalAnimal.text="5";
			}
			else if(PlayerPrefs.GetInt(("Levelup")+(PlayerPrefs.GetString("selectAnimal")))==6){
				TotalAnimal.text="6";
			}
			else if(PlayerPrefs.GetInt(("Levelup")+(PlayerPrefs.GetString("selectAnimal")))==7){
				TotalAnimal.text="10";
			}
			else if(PlayerPrefs.GetInt(("Levelup")+(PlayerPrefs.GetString("selectAnimal")))==8){
				TotalAnimal.text="12";
			}
			else if(PlayerPrefs.GetInt(("Levelup")+(PlayerPrefs.GetString("selectAnimal")))==9){
				TotalAnimal.text="12";
			}
		}
	}
	/// <summary>
	/// Counts the shown remaining value down by parsing the label's text, so the label is the only
	/// store of that count. For example, "5" with killed 2 becomes "3". Nothing stops it going
	/// below zero, and text that isn't an integer makes int.Parse throw.
	/// </summary>
	public void RAnimal(int killed){
		int count = int.Parse(RemainingAnimal.text) - killed ;
		Debug.Log( count );
		RemainingAnimal.text= count.ToString();
	}
}
