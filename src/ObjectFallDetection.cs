/*
 * Ends the run the first time this object touches the Ground: it sets the car's hits below zero
 * through CoinCollector.HitsWoods and reports a zero score.
 */
using UnityEngine;

public class ObjectFallDetection : MonoBehaviour
{

     private ScoreUpdater GameOverS;
     public GameObject OtherObject;
    private bool Stop;

    // Use this for initialization
    void Start()
    {
        OtherObject = GameObject.FindGameObjectWithTag("Canvas");
        GameOverS = OtherObject.GetComponent<ScoreUpdater>();
        Stop = false;
    }


    void OnCollisionEnter(Collision other)
    {

        if (!Stop)
        {
            if (other.gameObject.tag == "Ground")
            {
                // Needs a Car-tagged object with a CoinCollector.
                GameObject cCar = GameObject.FindGameObjectWithTag("Car");
                CoinCollector coinCollector = cCar.GetComponent<CoinCollector>();
                coinCollector.HitsWoods();
                GameOverS.UpdateScore(0);
                // Stop keeps later ground contacts from reporting again.
                Stop = true;
                Debug.Log (" Lakriya gir gai han oye :P"); 
            }
        }

    }
}
