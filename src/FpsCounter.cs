/*
 * Draws frame time and FPS in the top-left corner, using a smoothed frame time.
 */
using UnityEngine;

public class FpsCounter : MonoBehaviour {

	float deltaTime = 0.0f;

	void Update()
	{
		// Moves 10% toward the latest delta each frame, e.g. 0.020 and a new 0.010 give 0.019.
		deltaTime += (Time.deltaTime - deltaTime) * 0.1f;
	}

	void OnGUI()
	{
		int w = Screen.width, h = Screen.height;

		GUIStyle style = new GUIStyle();

		Rect rect = new Rect(0, 0, w, h * 2 / 100);
		style.alignment = TextAnchor.UpperLeft;
		style.fontSize = 20;
		style.normal.textColor = new Color (0.0f, 0.0f, 0.5f, 1.0f);
		float msec = deltaTime * 1000.0f;
		float fps = 1.0f / deltaTime;
		string text = string.Format("{0:0.0} ms ({1:0.} fps)", msec, fps);
		GUI.Label(rect, text, style);
	}
}
