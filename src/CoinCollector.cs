/*
 * Tracks a vehicle's run: how long it waits inside each stop trigger, how many collisions it can
 * still take, and the stars it earns. Trigger callbacks advance the shared count while the car
 * stays in a Destination or FDestination. At 180 steps the stop is destroyed and
 * MissionsManager.StopReached reveals the next one, and an FDestination stop also calls GameWinn.
 * Update turns count into a wait display and parking materials. rewardCash halts stop and
 * collision handling until ResetHits clears it.
 */
using UnityEngine;
using UnityEngine.AI;

public class CoinCollector : MonoBehaviour
{
    private ScoreUpdater scoreU;
    public GameObject OtherObject;
    private int SelectedMission;
    private int MissionsDone;
    private bool rewardCash;
    private bool GameOver;
    private bool ChangeTexture;
    
    public Material[] ParkingMat = new Material[3];
    private GameObject[] ParkingModel;
    
    /// <summary>
    /// Collision budget: it starts at 6 and maps to 3 lives at 5-6, 2 at 3-4 and 1 at 1-2, and zero
    /// or below ends the run.
    /// </summary>
    private int NumberOfhits = 6;
    private GameObject Mis;
    private MissionsManager MisMan;
    /// <summary>
    /// Stop-wait counter shared by the trigger callbacks and Update; -1 means away from any stop,
    /// which also selects parking material 0.
    /// </summary>
    private int count = -1;

    void Start()
    {   
        OtherObject = GameObject.FindGameObjectWithTag("Canvas");
        scoreU = OtherObject.GetComponent<ScoreUpdater>();
        Mis = GameObject.FindGameObjectWithTag("LM");
        MisMan = Mis.GetComponent<MissionsManager>();
        SelectedMission = PlayerPrefManager.GetSelectedMission();
        MissionsDone = PlayerPrefManager.GetTotalMissionDone();
    }


    void OnTriggerExit(Collider other)
    {
        
        if (other.gameObject.tag == "SideWals")
        {
            ChangeTexture = true;
            count = -1;
        }

        // Leaving a stop early resets progress, so the 180-step wait must be done in one
        // continuous stay.
        if (other.gameObject.tag == "Destination" || other.gameObject.tag == "FDestination")
        {
            ChangeTexture = true;
            count = 0;
        }

     
     }

void OnTriggerStay(Collider other) {


         if (!rewardCash){
                 if(other.gameObject.tag == "SideWals")
        {
            ChangeTexture = true;
            count = 0;

        }
         
         if(other.gameObject.tag == "Destination")
         {
             // Advances once per physics step while inside, and from count > 10 the parking
             // material switches to index 2. E.g., arriving at -1, the stop completes on the step
             // where 179 becomes 180.
             if(count < 180)
             {
                 if(count > 10)
                 {
                     ChangeTexture = true;
                 }

                 count++;
                 Debug.Log(""+count);
             }
  
             if (count == 180)
             {
                 Destroy(other.gameObject);
                 MisMan.StopReached();
                 count = 0;

                 scoreU.CurrntStops();
                 scoreU.TempCashShow();
             }
             
         }
         else if(other.gameObject.tag == "FDestination")
         {
             if(count < 180)
             {

                 if(count > 10)
                 {
                     ChangeTexture = true;
                 }
             
                count++;
                Debug.Log(""+count);
             }
             if (count == 180)
             {
                 Destroy(other.gameObject);
                 MisMan.StopReached();


                 GameWinn();
                 scoreU.CurrntStops();
                
                count=0;
             }
             
         }


     }    
    }


    //========================Texture Changing===================

        void ChangeTextureBusStops(int index)
    {
        // Looks up all Parking-tagged objects on each call; each one needs a Renderer.
        ParkingModel = GameObject.FindGameObjectsWithTag("Parking");
        for(int Pmodels = 0; Pmodels < ParkingModel.Length ; Pmodels++)
        {
            Renderer rendT = ParkingModel[Pmodels].GetComponent<Renderer>();
             
             rendT.sharedMaterial = ParkingMat[index];
        }
    }

        void changeParkingTexture()
        {
            // Maps count to material: -1 gives 0, 0 to 10 gives 1, above 10 gives 2.
            if(count == -1)
            {
                ChangeTextureBusStops(0);
            }
            else if(count >= 0 && count <= 10)

            {
                ChangeTextureBusStops(1);
            }
            else if(count > 0)
            {
                ChangeTextureBusStops(2);

            }
        }
    


//==============Payront===================

    void GameWinn()
    {
        // Missions done advances only when the finished mission equals the saved done count, so
        // replaying an earlier mission leaves progress unchanged.
        if(SelectedMission == MissionsDone)
        {
            PlayerPrefManager.SetTotalMissionsDone();
        }
        // Stars from remaining hits: 6 or 5 give 3, 4 or 3 give 2, anything lower gives 1.
        if (NumberOfhits >= 5)
        {
           scoreU.UpdateScore(3);
            
        }
        else if (NumberOfhits >= 3)
        {
            scoreU.UpdateScore(2);
        }
         else 
        {
            scoreU.UpdateScore(1);
        }

        rewardCash = true;
    }

    void OnCollisionEnter(Collision col)
     {
        if (!rewardCash)
        {


        // Every contact except Ground and Daba costs one hit, e.g. three wall bumps take 6 to 3
        // and the display drops to 2 lives.
        if (col.gameObject.tag != "Ground" && col.gameObject.tag != "Daba")
        {
            NumberOfhits--;
            
        }
        
       if(col.gameObject.tag == "People" || col.gameObject.tag == "LastPeople") 
       {
           scoreU.PersonHit();
           NumberOfhits = -1;
       }

        if (NumberOfhits >= 5)
        {
           scoreU.ShowLifesReamaining(3);
            
        }
        else if (NumberOfhits >= 3)
        {
            scoreU.ShowLifesReamaining(2);
        }
        else if (NumberOfhits > 0)
        {
            scoreU.ShowLifesReamaining(1);
        }


        // Reaching zero reports a zero score and sets rewardCash, so later collisions and stops
        // are ignored.
        if (NumberOfhits <= 0)   
        {
            scoreU.ShowLifesReamaining(0);
            scoreU.UpdateScore(0);
            rewardCash = true;
        }
        
        
        }
     }   

    void Update()
    {
        // Wait display: 11-60 shows 3, 61-120 shows 2, 121-175 shows 1, anything else passes -1.
        if (count > 10 && count <= 60)
        {
            scoreU.ShowWaitCounter(3);
        }
        else if (count > 60 && count <= 120)
        {
            scoreU.ShowWaitCounter(2);
        }
        else if (count > 120 && count <= 175)
        {
            scoreU.ShowWaitCounter(1);
        }
        else
        {
            scoreU.ShowWaitCounter(-1);

        }
        // Materials are applied here, not in the physics callbacks, at most once per frame however
        // many callbacks set the flag.
        if(ChangeTexture == true)
        {
           changeParkingTexture();
            ChangeTexture = false;
        }
        
    }
    
    public void ResetHits()
    {
        NumberOfhits = 6;
        scoreU.RestGame();
        scoreU.ShowLifesReamaining(3);
        rewardCash = false;
    }

    public int GetHits()
    {
        return NumberOfhits;
    }
    
    public void HitsWoods()
    {
        NumberOfhits = -2;
    }

    bool GetGameOver()
    {
        return GameOver;
    }

}
