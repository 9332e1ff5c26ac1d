/*
 * Each frame, places LightV one unit and DirectionalLight eighty units above the camera, at the
 * camera's x and z.
 */
using UnityEngine;

public class VechileLight : MonoBehaviour {

    public Transform Camera;
    public Transform LightV;
    public Transform DirectionalLight;

	
	// Update is called once per frame
	void Update () {

        LightV.position = new Vector3(Camera.position.x, Camera.position.y + 1, Camera.position.z);
        DirectionalLight.position = new Vector3(Camera.position.x, Camera.position.y + 80, Camera.position.z);
	}
}
