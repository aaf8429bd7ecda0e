/*
 * Loops a sound forever, one second playing and one second silent, checking the sound setting
 * again on each cycle.
 */
using UnityEngine;
using System.Collections;

public class ObjectivePreviewSound : MonoBehaviour {

	// Use this for initialization
	void Start () 
	{
		sound();
	}
	

	void Update () {
	
	}
	
	public  void   sound()
	{
		Debug.Log("one time play");
		StartCoroutine(roarSound());
	}
	
	IEnumerator  roarSound()
	{
       if (PlayerPrefs.GetInt("sound")==1)
        {
            GetComponent<AudioSource>().Play();
        }
		yield return new WaitForSeconds(1);
		GetComponent<AudioSource>().Stop();
		yield return new WaitForSeconds(1);
		
		// Each cycle starts a fresh coroutine rather than looping in place.
		StartCoroutine(roarSound());
	}
}
