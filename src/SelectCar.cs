/*
 * Runs the garage car browser. count is the index into Vehicle, and Start begins at the stored
 * selected car. The next and previous buttons wrap around, clear the old car, choose between the
 * start and lock UI, and spawn the new car at the object tagged tPos. Car 0 is always treated as
 * unlocked, and only an unlocked car is written back as the selected car. BuyTruck marks a car
 * bought when the cash covers its price and returns that price for the caller to subtract.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.UI;
using UnityEngine.SceneManagement;
public class SelectCar : MonoBehaviour {

    public Text TruckAmount;
    public GameObject LockpanelOnCash;
    public GameObject StartButton;
    public GameObject[] Vehicle = new GameObject[4];
    Transform truckPosition;
    string[] BusesName = new string[4];
    private int count = -1;
    public GameObject LockButton;
    public Text VechileNameShow;



    private void spawn()
    {


       // Each car spawns with a fixed Y rotation of -215 degrees, so every car on the stand faces
       // the same way.
       Instantiate(Vehicle[count], truckPosition.position, Quaternion.Euler(0, -215, 0));
        VechileName(count);
    }


    private void SetTruckPosition()
    {
        truckPosition = GameObject.FindGameObjectWithTag("tPos").transform;
    }
    private void DestoryPreviousCar()
    {
        // DestroyImmediate is what lets this loop end. Destroy is deferred to the end of the
        // frame, so the same object would be found again on every pass.
        while (GameObject.FindGameObjectWithTag("Gerag") != null)
        {
            DestroyImmediate(GameObject.FindGameObjectWithTag("Gerag"));
        }
    }

    int getCurrentCash()
    {
        return PlayerPrefManager.GetCurrentCash();
    }
    private bool checkCarUnlocking()
    {

        if (PlayerPrefManager.GetCarBought(count))
        {

            return true;
        }
        else
        {

            return false;
        }
    }

    void StartOrLock(bool unLoacking)
    {
        if (unLoacking)
        {

            StartButton.SetActive(true);
            LockButton.SetActive(false);
            LockpanelOnCash.SetActive(false);
            // Saving only here means that browsing onto a locked car leaves the last unlocked
            // choice stored.
            PlayerPrefManager.SetSelectedCar(count);
        }
        else
        {

            StartButton.SetActive(false);
            LockButton.SetActive(true);
            LockpanelOnCash.SetActive(true);
            ShowTruckAmount(count);
        }
    }
    void ShowTruckAmount(int truckNumber)
    {

        // These prices match the thresholds in BuyTruck; index 0 has no price because that car is
        // free.
        if (truckNumber == 1)
        {
            TruckAmount.text = "500";
        }
        else if (truckNumber == 2)
        {
            TruckAmount.text = "1000";
        }
        else if (truckNumber == 3)
        {
            TruckAmount.text = "2000";
        }

    }

    private void VechileName(int ind)
    {
        if (ind == 0)
        {
            VechileNameShow.text = "Peshawari Rani";
        }
        else if (ind == 1)
        {
            VechileNameShow.text = "Paharon Ki Shezadi";
        }
        else if (ind == 2)
        {
            VechileNameShow.text = "Quetta Ka Raja";
        }
        else if (ind == 3)
        {
            VechileNameShow.text = "Hazary Da Pappu";
        }
    }


    void Start()
    {
        SetTruckPosition();
        count = PlayerPrefManager.GetSelectedCar();

        if (checkCarUnlocking() || count == 0)
        {

            StartOrLock(true);
        }
        else
        {
            StartOrLock(false);
        }

        spawn();
    }


    IEnumerator WaitForSec()
    {
        yield return new WaitForSeconds(2);

        spawn();
    }

    public void changeCar()
    {
       

        count += 1;

        DestoryPreviousCar();

        // Wraps forward: with four vehicles, 3 becomes 4 and then 0.
        if (count == Vehicle.Length)
        {
            count = 0;
        }

        if (checkCarUnlocking() || count == 0)
        {

            StartOrLock(true);
        }
        else
        {
            StartOrLock(false);
        }
        spawn();
    }

    public void changeCarP()
    {


        count -= 1;
        DestoryPreviousCar();

        // Wraps backward: 0 becomes -1 and then the last index.
        if (count == -1)
        {
            count = Vehicle.Length - 1;
        }

        if (checkCarUnlocking() || count == 0)
        {

            StartOrLock(true);
        }
        else
        {
            StartOrLock(false);
        }
        spawn();

    }

    private void TruckBought()
    {

        PlayerPrefManager.SetCarBought(count);

        if (checkCarUnlocking() || count == 0)
        {

            StartOrLock(true);
        }
        else
        {
            StartOrLock(false);
        }
    }

    public int BuyTruck()
    {

        int bCrnt = getCurrentCash();
        // Returns the price paid, or 0 when the car has no price or the cash is short. At count 2,
        // 1200 cash returns 1000 and 800 cash returns 0.
        if (count == 1 && bCrnt >= 500)
        {
            TruckBought();
            return 500;

        }
        else if (count == 2 && bCrnt >= 1000)
        {
            TruckBought();
            return 1000;
        }
        else if (count == 3 && bCrnt >= 2000)
        {
            TruckBought();
            return 2000;
        }
        return 0;
    }

}
