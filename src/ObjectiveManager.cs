using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;

public class ObjectiveManager : MonoBehaviour 
{
	private int CurrentScreen;
	public GameObject ShowWarningP;

	public GameObject[] WarningShow = new GameObject[2];
	public GameObject[] allMissionsScreens = new GameObject[2];
	public GameObject[] BusTruck = new GameObject[2];

	void Start()
	{
	}

	/// <summary>
	/// Vehicle indices below 2 use the first mission screen and may start only while fewer than two
	/// missions are done. They then always resume at the next unplayed mission. Higher indices
	/// likewise start at the next unplayed mission while two to five missions are done.
	/// </summary>
	public void PlayBtnClicked()
	{
		if(PlayerPrefManager.GetSelectedCar() < 2)
		{
		

			if(PlayerPrefManager.GetTotalMissionDone() < 2)
		

			{   
				PlayerPrefManager.SetSelectedMission(PlayerPrefManager.GetTotalMissionDone());

				StartGame();
			}
			else
			{
				StartCoroutine(ShowWarning());
			}


		}
		

		else if(PlayerPrefManager.GetTotalMissionDone() >= 2 && PlayerPrefManager.GetTotalMissionDone() < 6)
		{	
			PlayerPrefManager.SetSelectedMission(PlayerPrefManager.GetTotalMissionDone());
			StartGame();
		}
		else
		{
			StartCoroutine(ShowWarning());
		}
	}

	/// <summary>
	/// The warning stays up for 1 s of scaled time.
	/// </summary>
	IEnumerator ShowWarning()
	{
		
		ShowWarningP.SetActive(true);
		yield return new WaitForSeconds(1f);
		ShowWarningP.SetActive(false);
		
	}

	/// <summary>
	/// UiNavigator and LoadingScreen must sit on this same object.
	/// </summary>
	void StartGame()
	{
		UiNavigator UN = GetComponent<UiNavigator>();
		LoadingScreen LS = GetComponent<LoadingScreen>();
		UN.NextScreen();
		LS.StartLoading();
	}

	public void StartMissionScreen()
	{   
		// Both screens are hidden first so exactly one ends up active.
		allMissionsScreens[0].SetActive(false);
		allMissionsScreens[1].SetActive(false);
		if(PlayerPrefManager.GetSelectedCar() < 2)
		{
			CurrentScreen = 0;
		}
		else
		{
			CurrentScreen = 1;
		}
		
		allMissionsScreens[CurrentScreen].SetActive(true);
	}
	
	public void TruckMissions()
	{

		Reset();
		// WarningShow[1] flags a vehicle below index 2 opened on the truck screen. WarningShow[0]
		// flags the reverse in BusMissions.
		if(PlayerPrefManager.GetSelectedCar() < 2)
		{
			WarningShow[1].SetActive(true);
		}
		WarningShow[0].SetActive(false);
		allMissionsScreens[0].SetActive(false);
		allMissionsScreens[1].SetActive(true);
	}

	public void BusMissions()
	{
		Reset();
		if(PlayerPrefManager.GetSelectedCar() >= 2)
		{
			WarningShow[0].SetActive(true);
		}
		WarningShow[1].SetActive(false);
		allMissionsScreens[1].SetActive(false);
		allMissionsScreens[0].SetActive(true);
	}

	void Reset()
	{
		WarningShow[1].SetActive(false);
		WarningShow[0].SetActive(false);
	}

	
}
