using UnityEngine;
using UnityEngine.UI;

public class InAppPermotion : MonoBehaviour {

	public Button btnIAP;
	public Sprite[] gameIcons;
	public string[] gameLinks;
	int gameIndex;
	int tempIndex;
	// Use this for initialization
	void Start () {
        // Swaps the icon at once and then every 3 seconds.
        InvokeRepeating("UpdateInAppPromtion", 0.0f, 3f);
	}
		


	public void InAppPromotion(){
		// gameIndex picks the link, so gameLinks must line up with gameIcons and be at least as
		// long.
		Application.OpenURL("" + gameLinks[gameIndex]);
	}

	//This method will update In-App-Promotion button's sprite based on sprite array with fix time interval.
	void UpdateInAppPromtion()
	{
		// With fewer than two icons the loop below could never find a different index.
		if (gameIcons.Length < 2) return;
		do {
			tempIndex = Random.Range (0, gameIcons.Length);
		} while(tempIndex == gameIndex);
		gameIndex = tempIndex;
		btnIAP.image.overrideSprite = gameIcons[gameIndex];
	}
}
