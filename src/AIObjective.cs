/*
 * Walks an object along the Points waypoints in order, looping back to the first, and keeps it on
 * the active terrain's surface. Each frame Update measures the distance to the current target and
 * then only turns, turns and walks, or advances to the next waypoint. RanfarmAnial starts
 * RunFarmAnimal, which replaces the target with a point 10 units away and plays the run animation.
 * isFound holds off waypoint movement while it does this. gotHitDie plays a hit animation, leaves
 * blood and a body behind and destroys the object.
 */
using UnityEngine;
using System.Collections;


public class AIObjective : MonoBehaviour
{
    private float next;

    private Transform targetobj;

    /// <summary>
    /// Reach distance for a waypoint; once dist drops to this, Update picks the next point.
    /// </summary>
    public float stop;

    public Transform myTransform;
    public GameObject[] Points;
    public GameObject currentPoint;

    public float deerSpeed;

    private int index;

    public float moveSpeed = 3.0f;

    public int rotationSpeed = 120;

    public bool inPlayerInRange;

    /// <summary>
    /// Outer walking limit: movement happens only while dist is at most range and above stop.
    /// </summary>
    public float range = 100f;

    public float range2 = 100f;

    public bool isFound;

    public float enemyStopingDistance = 9.8f;

    public int tempIndex;

    private bool is_reached_hunter;

    public GameObject blood_splash;

    public GameObject Dead_body;

    // Use this for initialization
    void Start()
    {
        // Points needs at least one element here, or indexing throws.
        myTransform = gameObject.transform;
        index = 0;
        currentPoint = Points[index];
        targetobj = currentPoint.transform;
    }

    // Update is called once per frame
    void Update()
    {
        var position = transform.position;
        // Adding the terrain's y turns the terrain-relative sample into a world height.
        position.y = Terrain.activeTerrain.SampleHeight(transform.position) +
                     Terrain.activeTerrain.transform.position.y;
        transform.position = position;

        var dist = Vector3.Distance(myTransform.position, targetobj.position);

        if (dist <= range2 && dist >= range)
        {
            // With defaults range and range2 both 100, this turn-only branch runs only when dist
            // is exactly 100.
            myTransform.rotation = Quaternion.Slerp(myTransform.rotation,
                Quaternion.LookRotation(targetobj.position - myTransform.position), rotationSpeed * Time.deltaTime);
        }

        else if (dist <= range && dist > stop && isFound == false)
        {
            if (inPlayerInRange == true && dist < 3)
            {
                RanfarmAnial();
                inPlayerInRange = false;
            }
            myTransform.rotation = Quaternion.Slerp(myTransform.rotation,
                Quaternion.LookRotation(targetobj.position - myTransform.position), rotationSpeed * Time.deltaTime);
            // Movement follows the facing just set, at moveSpeed units per second regardless of
            // frame rate.
            myTransform.position += myTransform.forward * moveSpeed * Time.deltaTime;
        }
        else if (dist <= stop && isFound == false)
        {
            // With four points, index 3 fails this test, and the else branch restarts from
            // Points[0].
            if (index < Points.Length - 1)
            {
                index++;
                tempIndex = index;
                currentPoint = Points[index];
                targetobj = currentPoint.transform;
                myTransform.rotation = Quaternion.Slerp(myTransform.rotation,
                    Quaternion.LookRotation(targetobj.position - myTransform.position),
                    rotationSpeed * Time.deltaTime);
            }
            else
            {
                index = 0;
                tempIndex = index;
                // Start reloads currentPoint and targetobj from the first waypoint.
                Start();
            }
        }
    }

    public void RanfarmAnial()
    {
        if (!inPlayerInRange)
        {
            StartCoroutine(RunFarmAnimal());
        }
    }

    private IEnumerator RunFarmAnimal()
    {
        inPlayerInRange = true;
        moveSpeed = 3.0f;

        // While true, Update skips its walking and waypoint branches.
        isFound = true;

        Vector3 pos = transform.position;
        // Candidate escape points 10 units along +x, -x and -z; the chosen one replaces the
        // waypoint as the target.
        GameObject ranPoint1 = new GameObject("point_ran1");
        pos = new Vector3(transform.position.x + 10, transform.position.y, transform.position.z);
        ranPoint1.transform.position = pos;

        GameObject ranPoint2 = new GameObject("point_ran2");
        pos = new Vector3(transform.position.x - 10, transform.position.y, transform.position.z);
        ranPoint2.transform.position = pos;

        GameObject ranPoint3 = new GameObject("point_ran3");
        pos = new Vector3(transform.position.x, transform.position.y, transform.position.z - 10);
        ranPoint3.transform.position = pos;

        // Random.Range with ints excludes the maximum, so this gives 0, 1 or 2.
        int ran_point = Random.Range(0, 3);
        if (ran_point == 0)
        {
            currentPoint = ranPoint1; 
            targetobj = currentPoint.transform;
            GetComponent<Animation>().Play("run", PlayMode.StopAll);
            yield return new WaitForSeconds(0f);
            // After the yield Update resumes walking, now toward the escape point.
            isFound = false;
        }

        else if (ran_point == 1)
        {
            currentPoint = ranPoint2;
            targetobj = currentPoint.transform;
            GetComponent<Animation>().Play("run", PlayMode.StopAll);
            yield return new WaitForSeconds(0f);
            isFound = false;
        }

        else if (ran_point == 2)
        {
            currentPoint = ranPoint3;
            targetobj = currentPoint.transform;
            GetComponent<Animation>().Play("run", PlayMode.StopAll);
            yield return new WaitForSeconds(0f);
            isFound = false;
        }
        else
        {
            currentPoint = ranPoint1;
            targetobj = currentPoint.transform;
            GetComponent<Animation>().Play("run", PlayMode.StopAll);
            yield return new WaitForSeconds(0f);
            isFound = false;
        }
    }

    IEnumerator gotHitDie()
    {
        // Set before the first yield, so the flag is already true when the method returns.
        is_reached_hunter = true;
        yield return new WaitForSeconds(0f);
        moveSpeed = 0;
        GetComponent<Animation>().Play("getHit", PlayMode.StopAll);
        // After 0.3 seconds of getHit, three blood effects and a Dead_body appear at the current
        // pose.
        yield return new WaitForSeconds(.3f);

        for (int i = 0; i < 3; i++)
        {
            Instantiate(blood_splash, transform.position, transform.rotation);
        }
        Instantiate(Dead_body, transform.position, transform.rotation);
        Destroy(gameObject);
    }
}
