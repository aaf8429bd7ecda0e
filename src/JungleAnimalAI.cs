/*
 * Drives an animal that patrols a loop of waypoints, chases the object tagged Player once it comes
 * within enemyStopingDistance, and attacks at under 2 units. Each frame, Update first snaps the
 * animal to the terrain. It then takes one waypoint step, chosen by the distance to the current
 * target. Last, it runs the player check, which can swap the target and the speed. index,
 * tempIndex and targetobj hold the shared patrol state, and Start also serves as the reset to the
 * first waypoint.
 */
using UnityEngine;

public class JungleAnimalAI : MonoBehaviour
{

 

    float next;

    private Transform targetobj;
    public float stop;
    public float moveSpeed = 3f;
    public int rotationSpeed = 120;
    public Transform myTransform;
    public GameObject[] Points;
    public GameObject currentPoint;
    public float range = 100f;
    public float range2 = 100f;
    public float deerSpeed;
    public float enemyStopingDistance = 9.8f;
    int index;

    /// <summary>
    /// Set while the player is inside the detection radius, so the attack clip plays once per entry
    /// rather than every frame.
    /// </summary>
    public bool inPlayerInRange;
    public bool isFound;
    /// <summary>
    /// Waypoint to resume after a chase, because a chase overwrites index.
    /// </summary>
    public int tempIndex;
    public string attack;
    public string walk;
    public string run;
    public AudioClip Attack;
    

	// Use this for initialization
	void Start () {
        myTransform = this.gameObject.transform;
        index = 0;
        currentPoint = Points[index];
        targetobj = currentPoint.transform;
    }
	
	// Update is called once per frame
    void Update()
    {

        Vector3 pos = transform.position;
        // SampleHeight is relative to the terrain's origin, so the terrain's own y is added to get
        // a world height.
        pos.y = Terrain.activeTerrain.SampleHeight(transform.position) + Terrain.activeTerrain.transform.position.y;
        transform.position = pos;


        float distance = Vector3.Distance(myTransform.position, targetobj.position);
        float Ai2playerDistance = Vector3.Distance(myTransform.position, GameObject.FindWithTag("Player").transform.position);


        // With the defaults range = range2 = 100, this band only matches a distance of exactly
        // 100, and it turns without moving.
        if (distance <= range2 && distance >= range)
        {

            // The Slerp factor is rotationSpeed times frame time, e.g. 120 × 0.0167 ≈ 2, clamped
            // to 1, so the turn completes within one frame.
            myTransform.rotation = Quaternion.Slerp(myTransform.rotation, Quaternion.LookRotation(
                targetobj.position - myTransform.position), rotationSpeed * Time.deltaTime);
        }
        else if (distance <= range && distance > stop && !isFound)
        {
            myTransform.rotation = Quaternion.Slerp(myTransform.rotation, Quaternion.LookRotation(
                targetobj.position - myTransform.position), rotationSpeed * Time.deltaTime);
            myTransform.position += myTransform.forward * moveSpeed * Time.deltaTime;
        }
        else if (distance <= stop && !isFound)
        {
            if (index < Points.Length - 1)
            {


                index++;
                tempIndex = index;
                currentPoint = Points[index];
                targetobj = currentPoint.transform;


                myTransform.rotation = Quaternion.Slerp(myTransform.rotation, Quaternion.LookRotation(
                    targetobj.position - myTransform.position), rotationSpeed * Time.deltaTime);



            }
            else
            {

                index = 0;
                tempIndex = index;
                // Start resets the target to Points[0], closing the patrol loop.
                Start();

            }


        }
        if (Ai2playerDistance < enemyStopingDistance)
        {
            Debug.Log("running");
            // With index on the last slot, reaching stop distance from the player falls into the
            // reset branch instead of advancing the patrol.
            index = Points.Length - 1;
            currentPoint = GameObject.FindWithTag("Player");
            targetobj = currentPoint.transform;

            if (PlayerPrefs.GetInt("sound") == 1 && !inPlayerInRange)
            {
                GetComponent<AudioSource>().PlayOneShot(Attack,1f);
            }
            inPlayerInRange = true;
           
            if (Ai2playerDistance < 2f)
            {  
              
                GetComponent<Animation>().clip = GetComponent<Animation>()[attack].clip;
                GetComponent<Animation>().CrossFade(attack, 0.2f, PlayMode.StopAll);
              
                    GameObject.Find("GameManager").SendMessage("PlayerDie", 7);
                    // isFound keeps the waypoint step from moving or advancing while the player
                    // stays within 2 units.
                    isFound = true;
              
                
            }
            else
            {
                moveSpeed = 4f;
                
                GetComponent<Animation>().clip = GetComponent<Animation>()[run].clip;
                GetComponent<Animation>().CrossFade(run, 0.2f, PlayMode.StopAll);

                

                isFound = false;
                return;

            }


        }
        else
        {
                GetComponent<Animation>().Play(walk);
            
            moveSpeed = 1f;
            inPlayerInRange = false;
            // Resumes the waypoint held before the chase; the move below is added to any step
            // taken earlier this frame.
            index = tempIndex;
            currentPoint = Points[index];
            targetobj = currentPoint.transform;



            myTransform.position += myTransform.forward * moveSpeed * Time.deltaTime;
            myTransform.rotation = Quaternion.Slerp(myTransform.rotation, Quaternion.LookRotation(
                targetobj.position - myTransform.position), rotationSpeed * Time.deltaTime);

            isFound = false;
        }


    }



}
