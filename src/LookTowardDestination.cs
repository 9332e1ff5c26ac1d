/*
 * Turns this object every frame to face a target tagged "Destination". While no target is held, it
 * looks first for "Destination" and then for "FDestination", and starts facing from the next
 * frame.
 */
using UnityEngine;

public class LookTowardDestination : MonoBehaviour {
    public GameObject Target;

    // Use this for initialization
    void Start () {
        Target = GameObject.FindGameObjectWithTag("Destination");
	
	}
	
	// Update is called once per frame
	void Update () {
        if (Target != null)
        {
            transform.LookAt(Target.transform);
        }else if(GameObject.FindGameObjectWithTag("Destination"))
        {
            Target = GameObject.FindGameObjectWithTag("Destination");
        }else if (GameObject.FindGameObjectWithTag("FDestination"))
        {
            Target = GameObject.FindGameObjectWithTag("FDestination");
        }
    
	}
}
