using UnityEngine;

public class RotateAorrow : MonoBehaviour {
   
    int count ;
  

	// Update is called once per frame
	void Update () {


        Vector3 tempPos = transform.position;
       
        // Frame-based bob. It rises 0.025 per frame on 30 frames and falls on 30, so each 60-frame
        // cycle ends at the height it started from.
        if (count < 30) 
            {
         
                tempPos.y += 0.0250f; 
                count ++;
            }
            else if (count >= 30)
             {
           
                tempPos.y -= 0.0250f;
                count++;
             }
            if (count == 60) {
                count = 0;
            }
        transform.position = tempPos;
        // The spin is time-based, at 8 degrees per second about z.
        transform.Rotate(0, 0, 8* Time.deltaTime);
    }



}
