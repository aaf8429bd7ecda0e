/*
 * Keeps this object on the terrain surface every frame and enables the switch-player button when
 * it enters any trigger; leaving the trigger does not disable it.
 */
using UnityEngine;
using UnityEngine.UI;

public class PlayerCollision : MonoBehaviour
{

    public Button btn_switch_player;
    

    void Update()
    {
        Vector3 pos = transform.position;
        pos.y = Terrain.activeTerrain.SampleHeight(transform.position) + Terrain.activeTerrain.transform.position.y;
        transform.position = pos;
    }

    void OnTriggerEnter(Collider collisionInfo)
    {

        
        btn_switch_player.enabled = true;
        

    }

    void OnTriggerExit(Collider collisionInfo)
    {

        
    }

}
