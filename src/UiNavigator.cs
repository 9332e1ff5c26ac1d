/*
 * Steps through allUiScreens one at a time, hiding the current screen and showing the next or
 * previous. The index starts at 0, and callers must not step past either end.
 */
using UnityEngine;
using UnityEngine.UI;

public class UiNavigator : MonoBehaviour {

	public GameObject[] allUiScreens = new GameObject[5];
	private int CurrentScreen = 0;
	// Use this for initialization
	void Start () 
	{
		CurrentScreen = 0;

	}
	
	public void NextScreen () 
	{
		allUiScreens [CurrentScreen].SetActive (false);
		CurrentScreen++;
		allUiScreens [CurrentScreen].SetActive (true);

	}

	public void PriviousScreen () 
	{
		allUiScreens [CurrentScreen].SetActive (false);
		CurrentScreen--;
		allUiScreens [CurrentScreen].SetActive (true);

	}

}
