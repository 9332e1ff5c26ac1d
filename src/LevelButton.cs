/*
 * Holds a mission button's number text and its three star objects.
 */
using UnityEngine;
using UnityEngine.UI;

public class LevelButton : MonoBehaviour {

	public Text MissionNumber;
	public GameObject[] stars = new GameObject[3];
}
