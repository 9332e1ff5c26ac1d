/*
 * Spawns the saved vehicle choice at the object tagged "CPos", turned 90 degrees about Y; for
 * vehicle indexes 2 and up it waits one second, then spawns a mission-chosen cargo prefab at the
 * object tagged "Daba".
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class CarScripts : MonoBehaviour
{
    Transform carSpwnPosition;
    Transform CargoThingsPos;
    public GameObject[] Vehicle = new GameObject[5];
    public GameObject[] CargoThings = new GameObject[4];
    public void CarSpawn()
    {


        int Car_Number = PlayerPrefManager.GetSelectedCar();

         carSpwnPosition = GameObject.FindGameObjectWithTag("CPos").transform;
        Instantiate(Vehicle[Car_Number], carSpwnPosition.position, Quaternion.Euler(0f, 90f, 0f));
        if (Car_Number >= 2)
        {
            StartCoroutine(SpwnGalons());
        }


    }


    IEnumerator SpwnGalons()
    {
        yield return new WaitForSeconds(1f);
        int Mission_Number = PlayerPrefManager.GetSelectedMission();
         CargoThingsPos = GameObject.FindGameObjectWithTag("Daba").transform;
        // The mission number minus 2 picks the cargo prefab, so mission 2 uses CargoThings[0] and
        // mission 5 uses CargoThings[3].
        Instantiate(CargoThings[Mission_Number-2], CargoThingsPos.position, Quaternion.identity);
    }




}
