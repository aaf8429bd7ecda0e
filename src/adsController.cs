/*
 * On wake, resets time scale and starts Heyzap; on start, shows a video ad if one is available,
 * otherwise an interstitial.
 */
using UnityEngine;

public class adsController : MonoBehaviour {

	public adsController ()
	{
	}

	public void Awake ()
	{
		Time.timeScale = 1;

		Heyzap.HeyzapAds.Start ("YOUR_HEYZAP_PUBLISHER_ID", Heyzap.HeyzapAds.FLAG_NO_OPTIONS);
		print ("HeyzAp Started");
		
	}

	void Start () 
	{
		if (Heyzap.HZVideoAd.IsAvailable()) {
			Heyzap.HZVideoAd.Show();
		} else {
			Heyzap.HZInterstitialAd.Show();
		}
	}
	

	void Update () 
	{
	
	}
}
