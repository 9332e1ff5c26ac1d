/*
 * Unlocks and labels mission buttons and lights stars from saved progress. A click stores a
 * mission only if its index does not exceed the completed count.
 */
using UnityEngine;
using UnityEngine.UI;

public class ObjectiveSelection : MonoBehaviour {

	public Button[] Objectives= new Button[6];
	public GameObject[] Stars= new GameObject[6];
	public GameObject[] LockPanel= new GameObject[6];
	int jobsDone ;
	LevelButton StarsOnEachStage;



	// Use this for initialization
	void Start () {
		jobsDone = PlayerPrefManager.GetTotalMissionDone ();
		Debug.Log("1st jobdone"+jobsDone);
		// Index 0 is left as the scene sets it. Indices 1 to jobsDone are unlocked, up to the
		// array length.
		for (int i=1; i <= jobsDone; i++) {
			
		if (i < Objectives.Length) {
				StarsOnEachStage = Stars [i].GetComponent<LevelButton> ();
			if (i <=1) {
				StarsOnEachStage.MissionNumber.text = "" + (i + 1);
			} else {
				StarsOnEachStage.MissionNumber.text = "" + (i - 1);
			}
				LockPanel [i].SetActive (false);
				Objectives [i].interactable = true;

			}
	}

		for (int i=0; i < jobsDone; i++) {
		
			StarsOnEachStage = Stars[i].GetComponent<LevelButton> ();
			// Turns on the first k star objects, e.g. 2 saved stars light stars[0] and stars[1].
			for (int k = PlayerPrefManager.GetStarsOnCrntMission (i), j = 0; k > j; j++) {
				
				StarsOnEachStage.stars [j].SetActive (true);
			
		
			}
		}
	}

	void buttonClicked(int jobSelected){
		if (jobSelected <= jobsDone) {
			PlayerPrefManager.SetSelectedMission (jobSelected);
        }
	}

	public void Objective(int index){
		buttonClicked (index);
	}

}
