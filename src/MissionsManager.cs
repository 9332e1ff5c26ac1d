/*
 * Reveals a mission's stops and drop points one at a time as the car clears them. Awake shows the
 * panel for the saved mission. StopReached, called when a stop is cleared, sets walker speeds,
 * toggles engines through the car controllers, then activates the current drop and the next stop.
 * index counts cleared stops and is shared by both missions.
 */
using UnityEngine;
using UnityEngine.UI;

public class MissionsManager : MonoBehaviour
{
    public GameObject[] ShowMission = new GameObject[2];


    public GameObject[] Mission1Stops = new GameObject[4];
    public GameObject[] Mission1Drops = new GameObject[4];
    public GameObject[] Mission2Stops = new GameObject[4];
    public GameObject[] Mission2Drops = new GameObject[4];

    private int index;
    private GameObject[] PickPeople;
    private UnityEngine.AI.NavMeshAgent agent;
    private int selectedMission;
     RCC_CarControllerV3[] carControllers;


    void Awake()
    {
        selectedMission = PlayerPrefManager.GetSelectedMission();
        // The saved mission must be 0 or 1, within the size of ShowMission.
        ShowMission[selectedMission].SetActive(true);

    }

    public void NextJobBtnClick()
    {
        int SelectMission = PlayerPrefManager.GetSelectedMission();
        // Only stores the next mission number; Awake reads it when the scene next loads.
        SelectMission += 1;
        PlayerPrefManager.SetSelectedMission(SelectMission);
    }


    //******************Agent Control******************

    void EngineOnOff()
    {
        carControllers = GameObject.FindObjectsOfType(typeof(RCC_CarControllerV3)) as RCC_CarControllerV3[];
        for(int car = 0; car < carControllers.Length; car++)
        {
            if (carControllers[car].canControl)
			    carControllers[car].KillOrStartEngine();
        }
    }
    void ActivateAgent()
    {
        for (int i = 0; i < PickPeople.Length; i++)
            {
                agent = PickPeople[i].GetComponent<UnityEngine.AI.NavMeshAgent>();

                // Each tagged object must carry a NavMeshAgent, or GetComponent returns null and
                // this line throws.
                agent.speed = 1;
            }
    }

    void AgentsActivation()
    {
        EngineOnOff();
         PickPeople = GameObject.FindGameObjectsWithTag("People");
            ActivateAgent();
        PickPeople = GameObject.FindGameObjectsWithTag("LastPeople");
            ActivateAgent();
    }

    //**************** Data collecting*********************

    void Mission1Data()
    {
        AgentsActivation();

            // E.g. first clear: index 0 shows Mission1Drops[0], becomes 1, and shows
            // Mission1Stops[1]. After the fourth clear no stop is left, and index must stay below
            // the Drops length.
            Mission1Drops[index].SetActive(true);
            index++;
        
        if (index < Mission1Stops.Length)
        {
            Mission1Stops[index].SetActive(true);
        }
    }

    
    void Mission2Data()
    {
        AgentsActivation();

        Mission2Drops[index].SetActive(true);
        index++;

        if (index < Mission2Stops.Length)
        {
            Mission2Stops[index].SetActive(true);
        }
    }
    

    public void StopReached()
    {       

        // Selected missions other than 0 and 1 reveal nothing here.
        if(selectedMission == 0)
        {
            Mission1Data();           
           
        }
        else if(selectedMission == 1)
        {
            Mission2Data();
        }

    }
}
