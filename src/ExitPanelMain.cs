/*
 * Shows an exit panel when EscapeButtonClick is false and hides it when true; Escape opens it, No
 * closes it, and Yes quits the application.
 */
using UnityEngine;

public class ExitPanelMain : MonoBehaviour {

	public GameObject ExitPanel ;
	bool EscapeButtonClick =true;




	void ExitPanelCall(){
		ExitPanel.SetActive(!EscapeButtonClick);

	}

	public void ExitpanelOnOff(){
		this.EscapeButtonClick = !EscapeButtonClick;

	}

	public void NoButtonClick(){
		ExitPanelCall();
		EscapeButtonClick = false;

	}

	public void YesButtonClick(){
		Application.Quit();

	}
	void Update(){

		if(EscapeButtonClick == false && Input.GetKey (KeyCode.Escape)) {
			ExitPanelCall();
			EscapeButtonClick = true;

		}

	}

}
