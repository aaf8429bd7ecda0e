/*
 * Holds the player's cash in PlayerPrefs under Cash, and a separate in-memory total for the
 * current session in temp_cash. Other scripts reach it through Instance, which is set in Awake.
 * Instance is null before then and points to the last instance woken.
 */
using UnityEngine;

public class PurchaseManager: MonoBehaviour {

   
    
    int fn_score = 0;
    private static PurchaseManager sc_singlton;
    int temp_cash; 


    public PurchaseManager()
    {
       
        
    }
    public static PurchaseManager Instance
    {
        get
        {
            return sc_singlton;
        }
    }


    protected void Awake()
    {
        sc_singlton = this;




    }


    void OnEnable()
    {
      
        
        

    }

    public void add_cash(int score)
    {
        PlayerPrefs.SetInt("Cash", PlayerPrefs.GetInt("Cash") + score);       
    }

    public int getTotalCash()
    {
      
        return PlayerPrefs.GetInt("Cash");
    }
    // Use this for initialization
    void Start()
    {
        if (PlayerPrefs.GetInt("Cash") == 0)
        {
            PlayerPrefs.SetInt("Cash", 0);
        }




    }

    // Update is called once per frame
    void Update()
    {


    }

    /// <summary>
    /// Checks the caller's total, not the stored one, and on success overwrites Cash with the
    /// remainder. A total of 500 and a cost of 300 save 200 and return true; a total of 200 returns
    /// false and saves nothing.
    /// </summary>
    public bool PurchaseArrow(int total_collected_cash, int unlock_arrow_cash)
    {
        bool arrow_unlock;
        if (total_collected_cash >= unlock_arrow_cash)
        {

            PlayerPrefs.SetInt("Cash", total_collected_cash - unlock_arrow_cash);          

            arrow_unlock = true;

        }
        else
        {

             arrow_unlock = false;
        }
        return arrow_unlock;
    }
    
        




    public void storetempcash(int cash)
    {

        temp_cash = temp_cash + cash;
            
    }
    
    public int gettempScore()
    {
        return temp_cash;
    }
    

    
}
