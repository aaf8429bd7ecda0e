using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class ButtonShoot : MonoBehaviour
{
    // Start is called before the first frame update
    public GameObject archer;
    public GameObject joystick;
    public Gun[] CurrentGun;

    public CharacterController[] controller;

    public GameObject Player;
    public AudioClip arrowSound;
    void Start()
    {
        Player.SetActive(true);
        // Disables the first controller only when an object named "humanControll" exists in the
        // scene.
        if (GameObject.Find("humanControll"))
        {
            controller[0].enabled = false;

        }
        // The AudioSource is added only with sound on, so any later GetComponent<AudioSource>()
        // here finds none when sound is off.
        if(PlayerPrefs.GetInt("sound")==1)
        {
            gameObject.AddComponent<AudioSource>();
           GetComponent<AudioSource>().clip = arrowSound;
        }
    }

    // Update is called once per frame
    void Update()
    {
        
    }

    public void ApplyDamage(int damage)
    {
        Debug.Log(damage);
    }
    public void BtnControl(string status)
    {
        if (status == "attack")
        {

            // Firing is ignored unless "humanControll" exists, matching the controller check in
            // Start.
            if (GameObject.Find("humanControll"))
        {

            CurrentGun[0].Shoot();
            // Sets the shooting pose on the object named "Player"; shooting_false clears it 0.5 s
            // after the last press.
            GameObject.Find("Player").SendMessage("shooting", true);
            StopCoroutine("shooting_false");
            StartCoroutine("shooting_false");

        }
        }
    }
    IEnumerator shooting_false()
    {
        yield return new WaitForSeconds(0.5f);
        GameObject.Find("Player").SendMessage("shooting", false);
    }
}
