using UnityEngine;

public class DeadBodySound : MonoBehaviour
{
    // Start is called before the first frame update
    void Start()

    {

        playSound();
    }

    // Update is called once per frame
    void Update()
    {
        
    }


    public void playSound()
    {
        // Needs an AudioSource on this object; plays once in Start only if sound is on.
        if(PlayerPrefs.GetInt("sound")==1)
        {
            GetComponent<AudioSource>().Play();
        }
    }

    
}
