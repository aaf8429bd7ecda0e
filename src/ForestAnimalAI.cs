/*
 * Moves a predator over the active terrain toward the object tagged "farmAnimal", switching
 * between chasing, roaring, retreating and biting. The private flag is_busy gates all movement in
 * Update: AttackEnemy clears it after a short start delay, and the roar and bite set it until
 * BacktoPoint or waitforwhile clear it again. The first close approach roars, then BacktoPoint
 * sends the animal to a nearby spot before it closes in again; later close contacts play the bite
 * and a pause. GotHit freezes this loop through hit until OnHit restores the earlier animation.
 * When no farm animal remains, GameManager.LoadMenu(2) is called.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;
public class ForestAnimalAI : MonoBehaviour
{
    
    Transform targetobj;
    public Transform myTransform;
    public GameObject[] Points;

    public float moveSpeed = 3.0f;
    public int rotationSpeed = 120;
    public float range = 1000f;
    public float range2= 1000f;
    public float stop = 1f;
    AI ai;
    public GameObject currentPoint;
    public string run_anim;
    public  string walk_anim;
    public string bit_anim;
    public string roar_anim;
    public string idle_anim;
    public string  hit_anim;
    public bool hit;
    int index;
    /// <summary>
    /// Starts true so the animal stays idle until AttackEnemy clears it after its random delay.
    /// </summary>
    bool is_busy = true;
    Transform TargetTransform;
    public bool isFound;
    public int tempIndex;

    /// <summary>
    /// Set only by LionRoar and never cleared in this class, so each instance roars only on its
    /// first approach within 10 units.
    /// </summary>
    bool is_roar_finish;
    public AudioClip Roar_clip;
    public AudioClip Attack_clip;
    public AudioClip hit_sound;

    string last_anim;
    /// <summary>
    /// True while targetobj is a retreat point made by BacktoPoint; reaching that point switches
    /// the target back to the farm animal instead of biting.
    /// </summary>
    bool is_point;

    void Start()

    {

       

        myTransform = this.gameObject.transform;
        index = 0;


        GetComponent<Animation>().Play(idle_anim, PlayMode.StopAll);
        StartCoroutine(AttackEnemy());

        ai = FindObjectOfType<AI>();

        // A farmAnimal-tagged object must exist when Start runs, because FindGameObjectWithTag
        // returns null otherwise and reading .transform then throws.
        TargetTransform = GameObject.FindGameObjectWithTag("farmAnimal").transform;
        targetobj = TargetTransform;

      
}

    void Update()
    {


        // While hit is true, OnHit owns the animation and Update does nothing at all, including
        // the menu check below.
        if (!hit)
        {


            //If the farm animal is gone, back to main menu

            if (GameObject.FindGameObjectWithTag("farmAnimal") == null)
            {

                FindObjectOfType<GameManager>().LoadMenu(2);
                return;

            }


            // A destroyed farm animal's Transform compares equal to null under Unity's ==, so the
            // chase retargets to the next tagged animal.
            if (TargetTransform == null)
            {
                TargetTransform = GameObject.FindGameObjectWithTag("farmAnimal").transform;

                targetobj = TargetTransform;
            }





            // The roar, the bite and the waits before a chase all set is_busy, and movement
            // resumes only when a coroutine clears it.
            if (!is_busy)
            {
                Vector3 constantpos = transform.position;
                // SampleHeight is measured from the terrain's own origin, so the terrain's world y
                // is added to stand the animal on the ground.
                constantpos.y = Terrain.activeTerrain.SampleHeight(transform.position) +
                                Terrain.activeTerrain.transform.position.y;

                transform.position = constantpos;


                float dist = Vector3.Distance(myTransform.position, targetobj.position);
                float dist2 = Vector3.Distance(myTransform.position, GameObject.FindWithTag("farmAnimal").transform.position);

                // This band only turns the animal toward its target; it does not move it.
                if (dist <= range2 && dist >= range)
                {

                    Debug.Log("running first");
                    myTransform.rotation = Quaternion.Slerp(myTransform.rotation,
                                                      Quaternion.LookRotation(targetobj.position - myTransform.position), rotationSpeed * Time.deltaTime);

                }


                else if (dist <= range && dist > stop && !isFound)
                {



                    // Inside 10 units, the first approach starts the roar; after that, coming
                    // within 2 units either ends a retreat or starts a bite.
                    if (dist <= 10)
                    {

                       ai.RanfarmAnial();

                        if (!is_roar_finish)
                        {
                            StartCoroutine(LionRoar());
                            is_busy = true;

                        }
                        else if (dist <= 2)
                        {


                            if (is_point)
                            {

                                // Points must hold at least one element here, since index stays 0.
                                currentPoint = Points[index];
                                targetobj = TargetTransform;
                                is_point = false;
                                GetComponent<Animation>().Play(run_anim, PlayMode.StopAll);
                                last_anim = run_anim;

                            }
                            else
                            if (!is_point)
                            {

                                GetComponent<Animation>().Play(bit_anim, PlayMode.StopAll);
                                last_anim = bit_anim;
                                if (PlayerPrefs.GetInt("sound") == 1)
                                {

                                    GetComponent<AudioSource>().PlayOneShot(Attack_clip);
                                }


                                // waitforwhile keeps is_busy set for the 2 s bite plus an idle
                                // pause of 0 to 3 s, because Random.Range with ints excludes the
                                // upper bound.
                                StartCoroutine(waitforwhile());
                                is_busy = true;

                            }

                        }
                    }

                    // With rotationSpeed 120 at 60 fps, the Slerp factor is 120 × 1/60 = 2, which
                    // is clamped to 1, so the animal faces its target at once.
                    myTransform.rotation = Quaternion.Slerp(myTransform.rotation,
                                                  Quaternion.LookRotation(targetobj.position - myTransform.position), rotationSpeed * Time.deltaTime);
                    myTransform.position += myTransform.forward * moveSpeed * Time.deltaTime;

                }


            }

        }


    }
   
    


    IEnumerator LionRoar()
    {


        is_roar_finish = true;
        GetComponent<Animation>().Play(roar_anim, PlayMode.StopAll);
        last_anim = roar_anim;

        if (PlayerPrefs.GetInt("sound") == 1)
        {

            GetComponent<AudioSource>().PlayOneShot(Roar_clip);
        }
        // The roar keeps is_busy set for 2 s, and the retreat in BacktoPoint then clears it.
        yield return new WaitForSeconds(2);

        StartCoroutine(BacktoPoint());
    }

    IEnumerator BacktoPoint()
    {
        GetComponent<Animation>().Play(walk_anim, PlayMode.StopAll);


        last_anim = walk_anim;

        moveSpeed = 3;
        yield return new WaitForSeconds(0);
        // Each retreat creates three new empty objects 5 units west, east and north of the animal,
        // 0.5 units up, and one is picked at random as the target.
        GameObject back_point = new GameObject("point_back");
        back_point.transform.position = new Vector3(transform.position.x -5, transform.position.y + 0.5f, transform.position.z);
        GameObject back_point1 = new GameObject("point_back1");
        back_point1.transform.position = new Vector3(transform.position.x + 5, transform.position.y + 0.5f, transform.position.z);
        GameObject back_point2 = new GameObject("point_back2");
        back_point2.transform.position = new Vector3(transform.position.x, transform.position.y + 0.5f, transform.position.z + 5);


        int ran_point = Random.Range(0, 3);

        if (ran_point == 0)
            {
            targetobj = back_point.transform;
            is_busy = false;
            is_point = true;
            
            
            }
        else if (ran_point == 1)
             {
            targetobj = back_point1.transform;
            is_busy = false;
            is_point = true;
        }

        else if (ran_point == 2)
             {
            targetobj = back_point2.transform;
            is_busy = false;
            is_point = true;
        }

        else
        {
            targetobj = back_point.transform;
            is_busy = false;
            is_point = true;
            moveSpeed = 6;
        }

    }
    IEnumerator waitforwhile()

    {

        yield return new WaitForSeconds(2);
        GetComponent<Animation>().Play(idle_anim, PlayMode.StopAll);

        last_anim = idle_anim;  
        int random_number = Random.Range(0, 4);
        yield return new WaitForSeconds(random_number);
        
        
        is_busy = false;

        GetComponent<Animation>().Play(run_anim, PlayMode.StopAll);
        last_anim = run_anim;

    }

    IEnumerator AttackEnemy()
    {

       // Random.Range(0, 3) gives a whole-second delay of 0, 1 or 2 before the first chase.
       int random_num = Random.Range(0, 3);

        yield return new WaitForSeconds(random_num);
        is_busy = false;

        GetComponent<Animation>().Play(run_anim, PlayMode.StopAll);
        last_anim = run_anim;


    }


    public void GotHit()

    {
        // hit is set before OnHit starts, so Update stops moving the animal from this frame on.
        hit = true;

        StartCoroutine(OnHit());

    }

    IEnumerator OnHit()
    {

        GetComponent<Animation>().Play(hit_anim, PlayMode.StopAll);
        if (PlayerPrefs.GetInt("sound") == 1)
        {
            GetComponent<AudioSource>().PlayOneShot(hit_sound);
            yield return new WaitForSeconds(0.1f);
            // The attack clip follows the hit sound after 0.1 s, and only when sound is on.
            GetComponent<AudioSource>().PlayOneShot(Attack_clip);
        }
        yield return new WaitForSeconds(1);
        // Replaying last_anim resumes whatever the animal was doing when struck, since each Play
        // call in this class records its clip name there.
        GetComponent<Animation>().Play(last_anim, PlayMode.StopAll);

        hit = false;

    }
}
