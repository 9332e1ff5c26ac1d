/*
 * Cycles a saved control-scheme index (0, 1 or 2) stored in PlayerPrefs under "ControlType" and
 * shows the one matching button out of three in ControlButton. NextControl and Privious step the
 * index with wrap-around, then changeControl calls UIcontrol, AccelrometerControl or
 * SteeringControl, each of which writes the index and toggles the buttons. A count of consecutive
 * NextControl presses grants cash once it reaches 30; Privious, BackToMain and Start reset it.
 */
using UnityEngine;

public class ControlType : MonoBehaviour {
	public GameObject Panel;
	public GameObject[] ControlButton= new GameObject[3];
	int unlock;

	public void NextControl(){
		unlock++;
		// Only exactly 30 matches, so later presses give nothing more until the count is reset.
		if (unlock==30)
		{
			PlayerPrefManager.RemainingCash (1000);
		}
		// Wraps forward: 2 becomes 0, otherwise e.g. 1 becomes 2.
		if (PlayerPrefs.GetInt("ControlType")== 2){
			PlayerPrefs.SetInt("ControlType",0);
	
		}
		else{
			PlayerPrefs.SetInt("ControlType", PlayerPrefs.GetInt("ControlType")+1);

		}
		changeControl ();
	}

	public void Privious(){
		unlock=0;
		// Wraps backward: 0 becomes 2, otherwise e.g. 2 becomes 1.
		if(PlayerPrefs.GetInt("ControlType")== 0){
			PlayerPrefs.SetInt("ControlType",2);

		}
		else{
			PlayerPrefs.SetInt("ControlType", PlayerPrefs.GetInt("ControlType")-1);

		}
		changeControl ();
	}

	void changeControl(){
		if (PlayerPrefs.GetInt ("ControlType") == 0) {
			UIcontrol();
		} else if (PlayerPrefs.GetInt ("ControlType") == 1) {
			AccelrometerControl();
		} else if (PlayerPrefs.GetInt ("ControlType") == 2) {
			SteeringControl();
		}
	}

	void Start () {
		
		unlock=0;
		// Start only turns the matching button on, and a stored value outside 0–2 turns none on.
		if (PlayerPrefs.GetInt ("ControlType") == 0) {
			ControlButton[0].SetActive (true);

		} else if (PlayerPrefs.GetInt ("ControlType") == 1) {
			ControlButton[1].SetActive (true);

		} else if (PlayerPrefs.GetInt ("ControlType") == 2) {
			ControlButton[2].SetActive (true);

		}
	}

	public void UIcontrol(){
		PlayerPrefs.SetInt ("ControlType", 0);
		ControlButton[0].SetActive (true);
		ControlButton[1].SetActive (false);
		ControlButton[2].SetActive (false);
	}

	public void AccelrometerControl(){
		PlayerPrefs.SetInt ("ControlType", 1);
		ControlButton[1].SetActive (true);
		ControlButton[0].SetActive (false);
		ControlButton[2].SetActive (false);
	}

	public void SteeringControl(){
		PlayerPrefs.SetInt ("ControlType", 2);
		ControlButton[2].SetActive (true);
		ControlButton[1].SetActive (false);
		ControlButton[0].SetActive (false);
	}
			
	public void BackToMain(){
		unlock=0;
		Panel.SetActive (false);
	}

	public void ShowSettingPanel(){
		Panel.SetActive (true);
	}
}
