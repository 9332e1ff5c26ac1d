/*
 * Logs a message each physics step that a collider tagged Daba or SideWals stays inside this
 * trigger.
 */
using UnityEngine;

public class TriggerChacking : MonoBehaviour {

    void OnTriggerStay(Collider other)
    {

        if(other.gameObject.tag == "Daba")
        {
            Debug.Log("Daba");
        }
        if (other.gameObject.tag == "SideWals")
        {
            Debug.Log("Gola");
        }

    }

}
