/*
 * Shows a preview camera with the player controller and HUD hidden. PlayObjective then swaps to
 * the player, enables the enemies and HUD, and moves the player to a set spot.
 */
using UnityEngine;

public class ObjectivePreviewController : MonoBehaviour {

	public GameObject PreviewCamera;
	public GameObject FPSController;
	public GameObject EnemyEnable;
	public GameObject Hud;
	public GameObject PlayerPosition;
	// Use this for initialization
	void Start () 
	{
		 PreviewCamera.SetActive(true);	
		 FPSController.SetActive(false);
		 Hud.SetActive(false);

	}
	
	// Update is called once per frame
	void Update () {
	
	}
	
	
	
	public void PlayObjective(string btn_play)
	{
		if(btn_play == "playobjective")
		{
			FPSController.SetActive(true);
			PreviewCamera.SetActive(false);
			EnemyEnable.SetActive(true);
			Hud.SetActive(true);

			//place the position of player where he remembers
			FPSController.transform.position = PlayerPosition.transform.position;
			// Keeps pitch and roll and adds 200 degrees of yaw, turning the player roughly around.
			FPSController.transform.rotation = Quaternion.Euler(FPSController.transform.eulerAngles.x,
			                                                   FPSController.transform.eulerAngles.y+200,
			                                                   FPSController.transform.eulerAngles.z);
			
		}
	}
}
