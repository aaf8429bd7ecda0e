/*
 * Plays an intro in which an AI-driven rider follows the waypoints in Points, then dismounts and
 * hands control to the player. Start hides the player, HUD and timer and shows the AI rider and a
 * hint. Update snaps the rider to the terrain and uses the same distance bands as the animal
 * patrol, but stops at the last waypoint instead of looping. Reaching that waypoint plays the
 * dismount once, and after three seconds Delay swaps in the player objects; SkipButton makes the
 * same swap at once.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class PlayerAI : MonoBehaviour
{

    float next;

    private Transform targetobj;
   	public float stop;
	public float moveSpeed = 3f;
	public int rotationSpeed= 120;
	public Transform myTransform;
	public GameObject[] Points;
	public GameObject currentPoint;
	public float range = 100f;
	public float range2 = 100f;
   
	public float deerSpeed;
	public float enemyStopingDistance = 9.8f;
	int index;

	public bool inPlayerInRange;
	/// <summary>
	/// Guards the dismount so it starts only once, even though the last-waypoint branch runs every
	/// frame after arrival.
	/// </summary>
	bool is_off;
	public bool isFound;
	public int tempIndex;
    public GameObject Player;
    public GameObject AiPlayer;
    public GameObject GUI;
	public GameObject Hint;
    public GameObject Timer;
    public Transform myTransformArcher;

	// Use this for initialization
	void Start () 
    {
        if (PlayerPrefs.GetInt("sound") == 1)
        {
            // Rider audio is gated on the sound setting and stopped once the last waypoint is
            // reached.
            this.gameObject.GetComponent<AudioSource>().Play();
        }
		Player.SetActive(false);
		AiPlayer.SetActive(true);
		GUI.SetActive(false);
        Timer.SetActive(false);

        
        myTransform = this.gameObject.transform;
		index = 0;
		currentPoint = Points [index];
		targetobj = currentPoint.transform;

		
		Hint.SetActive(true);
		is_off = false;

		
	
	}
	
	// Update is called once per frame
	void Update ()
    {

        Vector3 pos = transform.position;
        pos.y = Terrain.activeTerrain.SampleHeight(transform.position) + Terrain.activeTerrain.transform.position.y;
        transform.position = pos;

		float distance = Vector3.Distance (myTransform.position, targetobj.position);
		float Ai2playerDistance = Vector3.Distance (myTransform.position, GameObject.FindWithTag ("Player").transform.position);


		if (distance <= range2 && distance >= range) {

			myTransform.rotation = Quaternion.Slerp (myTransform.rotation, Quaternion.LookRotation (
				targetobj.position - myTransform.position), rotationSpeed * Time.deltaTime);
		} else if (distance <= range && distance > stop && !isFound) {
			myTransform.rotation = Quaternion.Slerp (myTransform.rotation, Quaternion.LookRotation (
				targetobj.position - myTransform.position), rotationSpeed * Time.deltaTime);
			myTransform.position += myTransform.forward * moveSpeed * Time.deltaTime;
		} else if (distance <= stop) {
			if (index < Points.Length-1) {
				
				index++;
				tempIndex = index;
				currentPoint = Points [index];
				targetobj = currentPoint.transform;

				myTransform.rotation = Quaternion.Slerp (myTransform.rotation, Quaternion.LookRotation (
					targetobj.position - myTransform.position), rotationSpeed * Time.deltaTime);
			} else {

                // These two calls repeat every frame while the rider waits at the last waypoint.
                myTransform.GetComponent<Animation>().Play("horseIdle");
                this.gameObject.GetComponent<AudioSource>().Stop();
                if (is_off == false)
                {
                    is_off = true;
                    // WrapMode.Once lets the dismount clip play through a single time.
                    myTransformArcher.GetComponent<Animation>().wrapMode = WrapMode.Once;
                    myTransformArcher.GetComponent<Animation>().Play("archerHorseGetOff");                   
                   
                    Wait();
                    
                }
       
			}
		}
	}
    public void Wait()
    {
        StartCoroutine(Delay());
    }

    IEnumerator Delay()
    {
        yield return new WaitForSeconds(3);
        Hint.SetActive(false);
        Player.SetActive(true);
        GUI.SetActive(true);
        AiPlayer.SetActive(false);
        Timer.SetActive(true);
    }

    /// <summary>
    /// Same end state as Delay; if Delay is still pending, it later repeats these assignments with
    /// no further change.
    /// </summary>
    public void SkipButton()
    {
        Hint.SetActive(false);
        Player.SetActive(true);
        GUI.SetActive(true);
        AiPlayer.SetActive(false);
        Timer.SetActive(true);
    }
}
