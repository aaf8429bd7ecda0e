/*
 * Drives an animal through the Points waypoints in order, looping back to the first, and kills it
 * when an object tagged Enemy comes within 2 units. Each frame Update snaps the height to the
 * active terrain, measures the distance to the current target and then turns, walks, or advances
 * the waypoint index. RanfarmAnial starts RunFarmAnimal, which replaces the target with a point 5
 * units away and plays the run animation. gotHitDie plays the hit animation, leaves blood and a
 * body, sends PlayerDie to GameManager and destroys the object.
 */
using UnityEngine;
using System.Collections;

/// <summary>
/// Holds no state: the constructor discards its type argument, so the attribute only marks a
/// method.
/// </summary>
public sealed class MonoPInvokeCallbackAttribute : System.Attribute
{
    public MonoPInvokeCallbackAttribute(System.Type type)
    {
    }
}

public class AI : MonoBehaviour
{
    private float next;

    private Transform targetobj;

    /// <summary>
    /// Distance at which the current waypoint counts as reached, so Update moves on to the next
    /// one.
    /// </summary>
    public float stop;

    public Transform myTransform;

    public GameObject[] Points;

    public GameObject currentPoint;

    public float deerSpeed;

    private int index;

    public bool inPlayerInRange;

    public bool isFound;

    public int tempIndex;

    public float moveSpeed = 3.0f;

    public int rotationSpeed = 120;

    /// <summary>
    /// Update walks toward the target only when dist is at most this and greater than stop.
    /// </summary>
    public float range = 100f;

    /// <summary>
    /// Upper bound of the turn-only band; with both defaults at 100 that band is only dist equal to
    /// 100.
    /// </summary>
    public float range2 = 100f;

    public float enemyStopingDistance = 9.8f;

    /// <summary>
    /// Set when gotHitDie begins, so the death sequence starts once.
    /// </summary>
    private bool is_reached_hunter;

    public GameObject blood_splash;

    public GameObject Dead_body;

    private float enemy_distance;

    // Use this for initialization
    private void Start()
    {
        // Points must hold at least one element, or the indexing below throws.
        myTransform = gameObject.transform;
        index = 0;
        currentPoint = Points[index];
        targetobj = currentPoint.transform;
    }

    // Update is called once per frame
    private void Update()
    {
        var position = transform.position;
        // SampleHeight is relative to the terrain, so adding the terrain's own y gives the world
        // height that keeps the animal on the ground.
        position.y = Terrain.activeTerrain.SampleHeight(transform.position) +
                     Terrain.activeTerrain.transform.position.y;
        transform.position = position;

        var dist = Vector3.Distance(myTransform.position, targetobj.position);
        if (GameObject.FindWithTag("Enemy"))
        {
            enemy_distance = Vector3.Distance(myTransform.position, GameObject.FindWithTag("Enemy").transform.position);
        }
        else
        {
            // With no Enemy present, 10 keeps enemy_distance above the 2-unit death distance.
            enemy_distance = 10;
        } 
        if (dist <= range2 && dist >= range)
        {
            // Slerp clamps its factor to 1, so with rotationSpeed 120 and a 0.016 s frame (t about
            // 1.92) the rotation snaps straight to the target.
            myTransform.rotation = Quaternion.Slerp(myTransform.rotation,
                Quaternion.LookRotation(targetobj.position - myTransform.position), rotationSpeed * Time.deltaTime);
        }

        else if (dist <= range && dist > stop && isFound == false)
        {
            if (enemy_distance <= 2 && is_reached_hunter == false)
            {
                StartCoroutine(gotHitDie());
            }
            if (inPlayerInRange == true && dist < 3)
            {
                RanfarmAnial();
                inPlayerInRange = false;
            }
            myTransform.rotation = Quaternion.Slerp(myTransform.rotation,
                Quaternion.LookRotation(targetobj.position - myTransform.position), rotationSpeed * Time.deltaTime);
            myTransform.position += myTransform.forward * moveSpeed * Time.deltaTime;
        }
        else if (dist <= stop && isFound == false)
        {
            // With three points, reaching index 2 fails this test, and the else branch wraps back
            // to index 0.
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
                // Start reloads currentPoint and targetobj from Points[0].
                Start();
            }
        }
    }

    public void RanfarmAnial()
    {
        if (!inPlayerInRange)
        {
            // The coroutine runs up to its first yield before this call returns, so the new target
            // and isFound are already set.
            StartCoroutine(RunFarmAnimal());
        }
    }

    private IEnumerator RunFarmAnimal()
    {
        inPlayerInRange = true;
        moveSpeed = 3.0f;

        isFound = true;

        Vector3 pos = transform.position;

        // Three candidate points 5 units along +x, -x and -z from the current position; one of
        // them replaces the waypoint as the target.
        GameObject ranPoint1 = new GameObject("point_ran1");
        pos = new Vector3(transform.position.x + 5, transform.position.y, transform.position.z);
        ranPoint1.transform.position = pos;

        GameObject ranPoint2 = new GameObject("point_ran2");
        pos = new Vector3(transform.position.x - 5, transform.position.y, transform.position.z);
        ranPoint2.transform.position = pos;

        GameObject ranPoint3 = new GameObject("point_ran3");
        pos = new Vector3(transform.position.x, transform.position.y, transform.position.z - 5);
        ranPoint3.transform.position = pos;

        // The int overload excludes the upper bound, so this gives 0, 1 or 2, each with equal
        // odds.
        int ran_point = Random.Range(0, 3);
        if (ran_point == 0)
        {
            currentPoint = ranPoint1; 
            targetobj = currentPoint.transform;
            GetComponent<Animation>().Play("run", PlayMode.StopAll);
            // Clearing isFound after the yield lets Update's walking branch resume, now toward the
            // chosen point.
            yield return new WaitForSeconds(0f);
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

    private IEnumerator gotHitDie()
    {
        is_reached_hunter = true;
        yield return new WaitForSeconds(0f);
        moveSpeed = 0;
        GetComponent<Animation>().Play("getHit", PlayMode.StopAll);
        // Gives getHit 0.3 seconds to play before three blood effects and a Dead_body are spawned
        // at the same pose.
        yield return new WaitForSeconds(.3f);

        for (int i = 0; i < 3; i++)
        {
            Instantiate(blood_splash, transform.position, transform.rotation);
        }
        Instantiate(Dead_body, transform.position, transform.rotation);
        // GameManager is found by name and receives PlayerDie with 20 before this object is
        // destroyed.
        GameObject.Find("GameManager").SendMessage("PlayerDie", 20);
        Destroy(gameObject);
    }
}
