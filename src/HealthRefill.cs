/*
 * Each frame, enables the assigned watch-ad button only while the ads manager reports a video
 * ready.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;

public class HealthRefill : MonoBehaviour
{
	public Button WatchAddBtn;
	

	void Update() 
	{
		if(WatchAddBtn != null)
		{
			if (UnityAdsManager.Instance.isVideoReady)
				WatchAddBtn.interactable = true;
			else
				WatchAddBtn.interactable = false;
		}
	}
}
