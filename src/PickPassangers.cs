/*
 * Destroys objects tagged "People" on trigger entry. A "LastPeople" object is destroyed too, and
 * then KillOrStartEngine is called on every RCC_CarControllerV3 in the scene whose canControl is
 * set.
 */
using UnityEngine;

public class PickPassangers: MonoBehaviour {

    RCC_CarControllerV3[] carControllers;

    void EngineOnOff()
    {

        carControllers = FindObjectsOfType(typeof(RCC_CarControllerV3)) as RCC_CarControllerV3[];
        for (int i = 0; i < carControllers.Length; i++)
        {
            if (carControllers[i].canControl)
            {
                carControllers[i].KillOrStartEngine();
            }
        }       

    }

    void OnTriggerEnter(Collider Other)
    {
        if(Other.gameObject.tag =="People")
        { 
        
            Destroy(Other.gameObject);
           

        }

        else if (Other.gameObject.tag == "LastPeople")
        {

            Destroy(Other.gameObject);

            EngineOnOff();

        }

    }
}
