using UnityEngine;

/// <summary>
/// The archer's weapon on the object named "Player": ButtonShoot calls Shoot, and sends "shooting"
/// to show the shooting pose.
/// </summary>
public class Gun : MonoBehaviour
{
    public GameObject arrow;
    public GameObject ActionCamera;
    public float range = 100f;
    public string shoot_anim;
    public string idle_anim;

    /// <summary>
    /// Spawns an arrow for the action camera to follow, then hits what the gun points at within
    /// range: a hunted animal dies and counts as a kill, a predator plays its hit reaction.
    /// </summary>
    public void Shoot()
    {
        Instantiate(arrow, transform.position, transform.rotation);
        ActionCamera.SetActive(true);
        ActionCamera.GetComponent<CameraScript>().assignTransform();

        RaycastHit hit;
        if (Physics.Raycast(transform.position, transform.forward, out hit, range))
        {
            if (hit.transform.GetComponent<AIObjective>())
            {
                hit.transform.SendMessage("gotHitDie");
                GameObject.Find("GameManager").SendMessage("AnimalCounter", 1);
            }
            if (hit.transform.GetComponent<ForestAnimalAI>())
            {
                hit.transform.GetComponent<ForestAnimalAI>().GotHit();
            }
        }
    }

    public void shooting(bool is_shooting)
    {
        if (is_shooting)
        {
            GetComponent<Animation>().Play(shoot_anim);
        }
        else
        {
            GetComponent<Animation>().Play(idle_anim);
        }
    }
}
