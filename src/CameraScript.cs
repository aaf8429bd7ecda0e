using UnityEngine;

public class CameraScript : MonoBehaviour
{
   
    public Transform target;
    /// <summary>
    /// distance is the horizontal offset behind the target; height is added to the target's y.
    /// </summary>
    public float distance = 10.0f;
    public float height = 3.0f;
    public float heightDamping = 2.0f;
    public float rotationDamping = 3.0f;

    // Use this for initialization
    void Start()
    {

        // Only the camera named "ActionCamera" retargets to the object tagged "arrow"; FindWithTag
        // returns null when none exists, so reading .transform would throw.
        if (gameObject.name == "ActionCamera")
        {
            target = GameObject.FindWithTag("arrow").transform;
        }

    }

    /// <summary>
    /// Call after spawning a new arrow so the action camera follows it.
    /// </summary>
    public void assignTransform()
    {

        if (gameObject.name == "ActionCamera")
        {
            target = GameObject.FindWithTag("arrow").transform;
        }


    }
    void LateUpdate()
    {

        // Skips the frame while no target is set or the target was destroyed.
        if (!target)
        {
            return;
        }

        // Calculate the current rotation angles
        float wantedRotationAngle = target.eulerAngles.y;
        float wantedHeight = target.position.y + height;

        float currentRotationAngle = transform.eulerAngles.y;
        float currentHeight = transform.position.y;

        // Damp the rotation around the y-axis
        currentRotationAngle = Mathf.LerpAngle(currentRotationAngle, wantedRotationAngle, rotationDamping * Time.deltaTime);

        // Damp the height
        currentHeight = Mathf.Lerp(currentHeight, wantedHeight, heightDamping * Time.deltaTime);

        // Convert the angle into a rotation
        Quaternion currentRotation = Quaternion.Euler(0, currentRotationAngle, 0);

        // Set the position of the camera on the x-z plane to:
        // distance meters behind the target
        transform.position = target.position;
        // Offset is taken from the damped angle, not the target's, so the camera swings around
        // gradually; e.g. distance 10 at angle 0 puts it 10 units toward -z from the target.
        transform.position -= currentRotation * Vector3.forward * distance;


        // Set the height of the camera
        Vector3 targetPosition = transform.position;
        // Height is damped separately and overwrites y, so the rotation step never affects
        // vertical position.
        targetPosition.y = currentHeight;
        transform.position = targetPosition;

        // Always look at the target
        transform.LookAt(target);
    }
}
