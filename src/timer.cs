/*
 * Counts down a level time limit and shows it in a UI Text as minutes, seconds and a running
 * hundredths field. Start picks the starting time from the selected animal and that animal's
 * level, both read from PlayerPrefs. Update subtracts frame time and redraws the label every
 * frame. When the time reaches zero the label reads Time's UP and the object named GameManager is
 * sent LoadMenu with the argument 1.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
public class timer : MonoBehaviour {

	/// <summary>
	/// Label that receives the formatted time or the expiry text.
	/// </summary>
	public Text myTime;					
	/// <summary>
	/// Seconds remaining; the inspector value stays in use when Start finds no matching animal or
	/// level.
	/// </summary>
	public float timeLeft;
	/// <summary>
	/// Display-only counter between 0 and about 99, not derived from timeLeft.
	/// </summary>
	private float hundredths;		

	void Start () {
	
		// Each animal branch holds the same table keyed by Levelup<animal>: level 0 gives 55 s, 1
		// gives 72, 2 to 4 give 90, 5 gives 120, 6 gives 110, 7 gives 180, 8 and 9 give 210. For
		// example, with selectAnimal fox and Levelupfox 5 the countdown starts at 120 s, shown as
		// 02:00. A level outside 0 to 9 or an animal not listed leaves timeLeft unchanged.
		if (PlayerPrefs.GetString("selectAnimal") == "pig") {
			// A missing Levelup key reads as 0, so an animal with no saved level starts at 55 s.
			if (PlayerPrefs.GetInt ("Levelup" + PlayerPrefs.GetString ("selectAnimal")) == 0) {
				timeLeft = 55f;					
			} else if (PlayerPrefs.GetInt ("Levelup" + PlayerPrefs.GetString ("selectAnimal")) == 1) {
				timeLeft = 72f;					
			} else if (PlayerPrefs.GetInt ("Levelup" + PlayerPrefs.GetString ("selectAnimal")) == 2) {
				timeLeft = 90f;					
			} else if (PlayerPrefs.GetInt ("Levelup" + PlayerPrefs.GetString ("selectAnimal")) == 3) {
				timeLeft = 90f;					
			} else if (PlayerPrefs.GetInt ("Levelup" + PlayerPrefs.GetString ("selectAnimal")) == 4) {
				timeLeft = 90f;					
			} else if (PlayerPrefs.GetInt ("Levelup" + PlayerPrefs.GetString ("selectAnimal")) == 5) {
				timeLeft = 120f;					
			} else if (PlayerPrefs.GetInt ("Levelup" + PlayerPrefs.GetString ("selectAnimal")) == 6) {
				timeLeft = 110f;					
			} else if (PlayerPrefs.GetInt ("Levelup" + PlayerPrefs.GetString ("selectAnimal")) == 7) {
				timeLeft = 180f;					
			} else if (PlayerPrefs.GetInt ("Levelup" + PlayerPrefs.GetString ("selectAnimal")) == 8) {
				timeLeft = 210f;					
			} else if (PlayerPrefs.GetInt ("Levelup" + PlayerPrefs.GetString ("selectAnimal")) == 9) {
				timeLeft = 210f;					
			}
		} else if (PlayerPrefs.GetString("selectAnimal") == "bear") {
			if (PlayerPrefs.GetInt ("Levelup" + PlayerPrefs.GetString ("selectAnimal")) == 0) {
				timeLeft = 55f;					
			} else if (PlayerPrefs.GetInt ("Levelup" + PlayerPrefs.GetString ("selectAnimal")) == 1) {
				timeLeft = 72f;					
			} else if (PlayerPrefs.GetInt ("Levelup" + PlayerPrefs.GetString ("selectAnimal")) == 2) {
				timeLeft = 90f;					
			} else if (PlayerPrefs.GetInt ("Levelup" + PlayerPrefs.GetString ("selectAnimal")) == 3) {
				timeLeft = 90f;					
			} else if (PlayerPrefs.GetInt ("Levelup" + PlayerPrefs.GetString ("selectAnimal")) == 4) {
				timeLeft = 90f;					
			} else if (PlayerPrefs.GetInt ("Levelup" + PlayerPrefs.GetString ("selectAnimal")) == 5) {
				timeLeft = 120f;					
			} else if (PlayerPrefs.GetInt ("Levelup" + PlayerPrefs.GetString ("selectAnimal")) == 6) {
				timeLeft = 110f;					
			} else if (PlayerPrefs.GetInt ("Levelup" + PlayerPrefs.GetString ("selectAnimal")) == 7) {
				timeLeft = 180f;					
			} else if (PlayerPrefs.GetInt ("Levelup" + PlayerPrefs.GetString ("selectAnimal")) == 8) {
				timeLeft = 210f;					
			} else if (PlayerPrefs.GetInt ("Levelup" + PlayerPrefs.GetString ("selectAnimal")) == 9) {
				timeLeft = 210f;					
			}
		}else if (PlayerPrefs.GetString("selectAnimal") == "boar") {
			if (PlayerPrefs.GetInt ("Levelup" + PlayerPrefs.GetString ("selectAnimal")) == 0) {
				timeLeft = 55f;					
			} else if (PlayerPrefs.GetInt ("Levelup" + PlayerPrefs.GetString ("selectAnimal")) == 1) {
				timeLeft = 72f;					
			} else if (PlayerPrefs.GetInt ("Levelup" + PlayerPrefs.GetString ("selectAnimal")) == 2) {
				timeLeft = 90f;					
			} else if (PlayerPrefs.GetInt ("Levelup" + PlayerPrefs.GetString ("selectAnimal")) == 3) {
				timeLeft = 90f;					
			} else if (PlayerPrefs.GetInt ("Levelup" + PlayerPrefs.GetString ("selectAnimal")) == 4) {
				timeLeft = 90f;					
			} else if (PlayerPrefs.GetInt ("Levelup" + PlayerPrefs.GetString ("selectAnimal")) == 5) {
				timeLeft = 120f;					
			} else if (PlayerPrefs.GetInt ("Levelup" + PlayerPrefs.GetString ("selectAnimal")) == 6) {
				timeLeft = 110f;					
			} else if (PlayerPrefs.GetInt ("Levelup" + PlayerPrefs.GetString ("selectAnimal")) == 7) {
				timeLeft = 180f;					
			} else if (PlayerPrefs.GetInt ("Levelup" + PlayerPrefs.GetString ("selectAnimal")) == 8) {
				timeLeft = 210f;					
			} else if (PlayerPrefs.GetInt ("Levelup" + PlayerPrefs.GetString ("selectAnimal")) == 9) {
				timeLeft = 210f;					
			}
		}else if (PlayerPrefs.GetString("selectAnimal") == "fox") {
			if (PlayerPrefs.GetInt ("Levelup" + PlayerPrefs.GetString ("selectAnimal")) == 0) {
				timeLeft = 55f;					
			} else if (PlayerPrefs.GetInt ("Levelup" + PlayerPrefs.GetString ("selectAnimal")) == 1) {
				timeLeft = 72f;					
			} else if (PlayerPrefs.GetInt ("Levelup" + PlayerPrefs.GetString ("selectAnimal")) == 2) {
				timeLeft = 90f;					
			} else if (PlayerPrefs.GetInt ("Levelup" + PlayerPrefs.GetString ("selectAnimal")) == 3) {
				timeLeft = 90f;					
			} else if (PlayerPrefs.GetInt ("Levelup" + PlayerPrefs.GetString ("selectAnimal")) == 4) {
				timeLeft = 90f;					
			} else if (PlayerPrefs.GetInt ("Levelup" + PlayerPrefs.GetString ("selectAnimal")) == 5) {
				timeLeft = 120f;					
			} else if (PlayerPrefs.GetInt ("Levelup" + PlayerPrefs.GetString ("selectAnimal")) == 6) {
				timeLeft = 110f;					
			} else if (PlayerPrefs.GetInt ("Levelup" + PlayerPrefs.GetString ("selectAnimal")) == 7) {
				timeLeft = 180f;					
			} else if (PlayerPrefs.GetInt ("Levelup" + PlayerPrefs.GetString ("selectAnimal")) == 8) {
				timeLeft = 210f;					
			} else if (PlayerPrefs.GetInt ("Levelup" + PlayerPrefs.GetString ("selectAnimal")) == 9) {
				timeLeft = 210f;					
			}
		}else if (PlayerPrefs.GetString("selectAnimal") == "lion") {
			if (PlayerPrefs.GetInt ("Levelup" + PlayerPrefs.GetString ("selectAnimal")) == 0) {
				timeLeft = 55f;					
			} else if (PlayerPrefs.GetInt ("Levelup" + PlayerPrefs.GetString ("selectAnimal")) == 1) {
				timeLeft = 72f;					
			} else if (PlayerPrefs.GetInt ("Levelup" + PlayerPrefs.GetString ("selectAnimal")) == 2) {
				timeLeft = 90f;					
			} else if (PlayerPrefs.GetInt ("Levelup" + PlayerPrefs.GetString ("selectAnimal")) == 3) {
				timeLeft = 90f;					
			} else if (PlayerPrefs.GetInt ("Levelup" + PlayerPrefs.GetString ("selectAnimal")) == 4) {
				timeLeft = 90f;					
			} else if (PlayerPrefs.GetInt ("Levelup" + PlayerPrefs.GetString ("selectAnimal")) == 5) {
				timeLeft = 120f;					
			} else if (PlayerPrefs.GetInt ("Levelup" + PlayerPrefs.GetString ("selectAnimal")) == 6) {
				timeLeft = 110f;					
			} else if (PlayerPrefs.GetInt ("Levelup" + PlayerPrefs.GetString ("selectAnimal")) == 7) {
				timeLeft = 180f;					
			} else if (PlayerPrefs.GetInt ("Levelup" + PlayerPrefs.GetString ("selectAnimal")) == 8) {
				timeLeft = 210f;					
			} else if (PlayerPrefs.GetInt ("Levelup" + PlayerPrefs.GetString ("selectAnimal")) == 9) {
				timeLeft = 210f;					
			}
		}else if (PlayerPrefs.GetString("selectAnimal") == "rahino") {
			if (PlayerPrefs.GetInt ("Levelup" + PlayerPrefs.GetString ("selectAnimal")) == 0) {
				timeLeft = 55f;					
			} else if (PlayerPrefs.GetInt ("Levelup" + PlayerPrefs.GetString ("selectAnimal")) == 1) {
				timeLeft = 72f;					
			} else if (PlayerPrefs.GetInt ("Levelup" + PlayerPrefs.GetString ("selectAnimal")) == 2) {
				timeLeft = 90f;					
			} else if (PlayerPrefs.GetInt ("Levelup" + PlayerPrefs.GetString ("selectAnimal")) == 3) {
				timeLeft = 90f;					
			} else if (PlayerPrefs.GetInt ("Levelup" + PlayerPrefs.GetString ("selectAnimal")) == 4) {
				timeLeft = 90f;					
			} else if (PlayerPrefs.GetInt ("Levelup" + PlayerPrefs.GetString ("selectAnimal")) == 5) {
				timeLeft = 120f;					
			} else if (PlayerPrefs.GetInt ("Levelup" + PlayerPrefs.GetString ("selectAnimal")) == 6) {
				timeLeft = 110f;					
			} else if (PlayerPrefs.GetInt ("Levelup" + PlayerPrefs.GetString ("selectAnimal")) == 7) {
				timeLeft = 180f;					
			} else if (PlayerPrefs.GetInt ("Levelup" + PlayerPrefs.GetString ("selectAnimal")) == 8) {
				timeLeft = 210f;					
			} else if (PlayerPrefs.GetInt ("Levelup" + PlayerPrefs.GetString ("selectAnimal")) == 9) {
				timeLeft = 210f;					
			}
		}

	}

	void Update () {

		// Time.deltaTime is scaled by Time.timeScale, so the countdown stops while timeScale is 0.
		timeLeft -= Time.deltaTime;							

		// For 125.7 s left, minutes = floor(2.095) = 2 and seconds = floor(125.7 - 120) = 5, shown
		// as 02:05 before the hundredths.
		float minutes = Mathf.Floor(timeLeft / 60);			
		float seconds = Mathf.Floor(timeLeft - minutes * 60);

		// hundredths runs on its own rather than being taken from timeLeft; after passing 99 it
		// snaps back to 0, not to the remainder.
		hundredths += Time.deltaTime * 100;							
		if(hundredths > 99) {
			hundredths = 0;											
		}
		
		// Each placeholder uses the custom format 00, so every field is zero-padded to at least
		// two digits and the float is rounded to a whole number; hundredths of 45.6 shows as 46.
		myTime.text = string.Format("{00:00}:{01:00}:{02:00}", minutes, seconds, hundredths);
		
		// The formatted text is replaced in the same frame, so a negative time is not left on the
		// label. This branch runs again on every later frame while the component stays enabled,
		// sending LoadMenu each time.
		if (timeLeft <= 0) {
			myTime.text = "Time's UP";

			// SendMessage calls a method named LoadMenu on every component of the object found by
			// the name GameManager; if no active object has that name, Find returns null and this
			// call throws.
			GameObject.Find("GameManager").SendMessage("LoadMenu", 1);
		}
	}
}
