/*
 * Runs a gun shop screen that shows one gun at a time from gunSwipe, chosen by arrayIndexer, and
 * fills four stat sliders from parallel float arrays at the same index. Ownership and the equipped
 * choice are kept in PlayerPrefs under BuyGun_<index>, EquipeGun and CurrentGun, so they survive
 * between sessions and are shared with any other code reading those keys. Start restores the last
 * current gun. UI buttons call BtnController with a command string to move, buy, equip or leave,
 * and every call ends by refreshing the next and previous buttons. The cash total comes from
 * PurchaseManager, which also decides whether a purchase succeeds.
 */
using UnityEngine;
using UnityEngine.UI;

public class GunStore_manage : MonoBehaviour {
	/// <summary>
	/// One object per gun; each of the four arr_ arrays must have at least as many entries as this,
	/// since each is read at arrayIndexer.
	/// </summary>
	public GameObject[] gunSwipe;
	/// <summary>
	/// Buy, equip and equipped buttons; in each branch below exactly one of the three is switched
	/// on.
	/// </summary>
	public GameObject buy_button;
	public GameObject equipe_button;
	public GameObject equiped_button;
	/// <summary>
	/// Index of the gun on show; the inspector value is replaced in Start.
	/// </summary>
	public int arrayIndexer;
	public Slider Sl_Power;
	public Slider Sl_MagzineSize;
	public Slider Sl_FireRate;
	public Slider Sl_Stability;
	public float[] arr_power;
	public float[] arr_magzine_size;
	public float[] arr_fire_rate;
	public float[] arr_stability;
	public Button next_button;
	public Button prev_button;
	public GameObject Sucessdialog;
	public GameObject FailedDialog;

	public Text displayScore;


	// Use this for initialization
	void Start () {

		// Gun 0 is marked owned on every start, so the first gun never needs buying.
		PlayerPrefs.SetInt ("BuyGun_0",1);

		// GetInt gives 0 when the key was never saved, so a first run opens on gun 0.
		arrayIndexer = PlayerPrefs.GetInt ("CurrentGun");

		// Only the current gun is switched on here; the other entries keep whatever active state
		// they have in the scene.
		gunSwipe [arrayIndexer].SetActive (true);

		Sl_Power.value = arr_power [arrayIndexer];
		Sl_MagzineSize.value = arr_magzine_size [arrayIndexer];
		Sl_FireRate.value = arr_fire_rate [arrayIndexer];
		Sl_Stability.value = arr_stability [arrayIndexer];

		// An owned gun shows Equipped if it matches EquipeGun and Equip otherwise; for an unowned
		// gun this block changes nothing, so the buttons keep their scene state.
		if (PlayerPrefs.GetInt ("BuyGun_" + arrayIndexer) == 1) {
			if(PlayerPrefs.GetInt("EquipeGun") == arrayIndexer){
				buy_button.SetActive (false);
				equipe_button.SetActive (false);
				equiped_button.SetActive (true);
			}else{
			buy_button.SetActive (false);
			equipe_button.SetActive (true);
			equiped_button.SetActive (false);
			}
		}
		// With 4 guns, index 3 disables Next and index 0 disables Previous.
		if (arrayIndexer == gunSwipe.Length - 1) {
			next_button.interactable = false;
		} else {
			next_button.interactable = true;
		}

		if (arrayIndexer == 0) {
			prev_button.interactable = false;
		} else {
			prev_button.interactable = true;
		}
	}
	
	// Update is called once per frame
	void Update () {
		// Reads the cash total every frame so the label follows changes made anywhere.
		displayScore.text =  PurchaseManager.Instance.getTotalCash ().ToString();
	}

	/// <summary>
	/// Dispatches on exact, case-sensitive command strings; any other string only reaches the
	/// button refresh at the end.
	/// </summary>
	public void BtnController(string name){
		if (name == "Next") {
			// At the last index Next does nothing.
			if (arrayIndexer < gunSwipe.Length - 1) {/// Index < n-1
				arrayIndexer++;

				Debug.Log (arrayIndexer);

				/// Update the slider value
				Sl_Power.value = arr_power [arrayIndexer];
				Sl_MagzineSize.value = arr_magzine_size [arrayIndexer];
				Sl_FireRate.value = arr_fire_rate [arrayIndexer];
				Sl_Stability.value = arr_stability [arrayIndexer];
				
				
				
				/// iterate through gun array.
				for (int i = 0; i <= gunSwipe.Length - 1; i++) {
					// The loop shows the selected gun and hides every other, then sets buy, equip
					// or equipped from the gun's saved state, as in Start.
					if (i == arrayIndexer) {/// the right gun.				
						
						
						gunSwipe [i].SetActive (true);
						
						if (PlayerPrefs.GetInt ("BuyGun_" + arrayIndexer) == 1) {
							if(PlayerPrefs.GetInt("EquipeGun") == arrayIndexer){
								buy_button.SetActive (false);
								equipe_button.SetActive (false);
								equiped_button.SetActive (true);
							}else{
								buy_button.SetActive (false);
								equipe_button.SetActive (true);
								equiped_button.SetActive (false);
							}
						} else {
							buy_button.SetActive (true);
							equipe_button.SetActive (false);
							equiped_button.SetActive (false);
						}
					} else {				
						
						gunSwipe [i].SetActive (false);						
					}
				}
			}				
		}
		
		/// prev button
		if (name == "Previous") {
			// Mirrors Next: at index 0 nothing changes.
			if (arrayIndexer > 0) {/// Index > 0
				arrayIndexer--;
				Debug.Log (arrayIndexer);
				
				/// Update the slider value
				Sl_Power.value = arr_power [arrayIndexer];
				Sl_MagzineSize.value = arr_magzine_size [arrayIndexer];
				Sl_FireRate.value = arr_fire_rate [arrayIndexer];
				Sl_Stability.value = arr_stability [arrayIndexer];
				
				
				
				/// iterate through gun array.
				for (int i = 0; i <= gunSwipe.Length - 1; i++) {
					if (i == arrayIndexer) {/// the right gun.
						
						
						
						gunSwipe [i].SetActive (true);
						
						if (PlayerPrefs.GetInt ("BuyGun_" + arrayIndexer) == 1) {
							if(PlayerPrefs.GetInt("EquipeGun") == arrayIndexer){
								buy_button.SetActive (false);
								equipe_button.SetActive (false);
								equiped_button.SetActive (true);
							}else{
								buy_button.SetActive (false);
								equipe_button.SetActive (true);
								equiped_button.SetActive (false);
							}
						} else {
							buy_button.SetActive (true);
							equipe_button.SetActive (false);
							equiped_button.SetActive (false);
						}
					} else {/// not the selected gun.
						
						gunSwipe [i].SetActive (false);						
					}
				}
			}
		}		
		/// Buy button
		if (name == "Buy") {
			Debug.Log(this.gameObject.name);

			// GameObject.Find returns only active objects, so the price is chosen by which gun
			// image is currently shown: 600, 1200, 1500 or 2500, checked in that order. If none of
			// these names is active, nothing is bought and no dialog opens.
			if(GameObject.Find("L11A3_image")){			

				// PurchaseArrow gets the current total and the price; only a true result saves
				// ownership and swaps Buy for Equip, while false opens the failure dialog.
				if(PurchaseManager.Instance.PurchaseArrow(PurchaseManager.Instance.getTotalCash(),600)){

				PlayerPrefs.SetInt ("BuyGun_" + arrayIndexer,1);///gun bought.
				
				/// display success message.
				Sucessdialog.SetActive(true);
				
				buy_button.SetActive (false);
				equipe_button.SetActive (true);
				equiped_button.SetActive (false);
				}else{
					FailedDialog.SetActive(true);
				}
			}
			
			else if(GameObject.Find("M24-3D_image")){
				
				
				
				if(PurchaseManager.Instance.PurchaseArrow(PurchaseManager.Instance.getTotalCash(),1200)){
					
					
					
					/// display success message.
					Sucessdialog.SetActive(true);
					
					
					
					PlayerPrefs.SetInt ("BuyGun_" + arrayIndexer,1);///gun bought.				
					
					buy_button.SetActive (false);
					equipe_button.SetActive (true);
					equiped_button.SetActive (false);
				}else{
					FailedDialog.SetActive(true);
				}
			}
			else if(GameObject.Find("M14EBR_image")){
				
				
				
				if(PurchaseManager.Instance.PurchaseArrow(PurchaseManager.Instance.getTotalCash(),1500)){
					
					
					
					/// display success message.
					Sucessdialog.SetActive(true);
					
					
					
					PlayerPrefs.SetInt ("BuyGun_" + arrayIndexer,1);///gun bought.				
					
					buy_button.SetActive (false);
					equipe_button.SetActive (true);
					equiped_button.SetActive (false);
				}else{
					FailedDialog.SetActive(true);
				}
			}
			else if(GameObject.Find("M24_image")){
				
				
				
				if(PurchaseManager.Instance.PurchaseArrow(PurchaseManager.Instance.getTotalCash(),2500)){
					
					
					
					/// display success message.
					Sucessdialog.SetActive(true);
					
					
					
					PlayerPrefs.SetInt ("BuyGun_" + arrayIndexer,1);///gun bought.				
					
					buy_button.SetActive (false);
					equipe_button.SetActive (true);
					equiped_button.SetActive (false);
				}else{
					FailedDialog.SetActive(true);
				}
			}	
		}
		if (name == "Equipe") {
			// Prefs are written only for an owned gun, while the button state below switches to
			// Equipped either way.
			if (PlayerPrefs.GetInt ("BuyGun_" + arrayIndexer) == 1) {
				// CurrentGun is set as well, so the next Start opens on the equipped gun.
				PlayerPrefs.SetInt ("EquipeGun", arrayIndexer);
				PlayerPrefs.SetInt ("CurrentGun", arrayIndexer);			
			}
			buy_button.SetActive (false);
			equipe_button.SetActive (false);
			equiped_button.SetActive (true);		
			
		}
		if (name == "back") {
			// Loads the scene at build index 0.
			Application.LoadLevel(0); 
		}
		
		
		// Runs after every command, keeping Next and Previous in step with arrayIndexer.
		if (arrayIndexer == gunSwipe.Length - 1) {
			next_button.interactable = false;
		} else {
			next_button.interactable = true;
		}
		
		if (arrayIndexer == 0) {
			prev_button.interactable = false;
		} else {
			prev_button.interactable = true;
		}
	}


	/// <summary>
	/// Only hides the dialog; ownership was already saved by the Buy branch.
	/// </summary>
	public void SucessPurchaseOk(){
		Sucessdialog.SetActive (false);
	}

	/// <summary>
	/// Only hides the failure dialog; no saved state changes.
	/// </summary>
	public void FailedPurchaseOk(){
		FailedDialog.SetActive (false);
	}
}
