/*
 * Each GUI pass draws a full-screen background and three stacked buttons that load the game scene,
 * open a web page, or quit.
 */
using UnityEngine;
 [System.Serializable]
public class MainMenu : MonoBehaviour {
	public GUISkin s1;
	public GUIStyle styli;
	public Texture menuTex = null;
	// Update is called once per frame
	public virtual void Update () {
		
	}
	public virtual void OnGUI () {
		GUI.skin = s1;
		GUI.DrawTexture(new Rect (0, 0, Screen.width, Screen.height), menuTex, ScaleMode.StretchToFill, true, 0); 
		// The buttons share a left edge at one third of the screen width. At 1920 by 1080 they
		// start at x 640, with tops at y 270, 390 and 510.
		int i = Screen.width / 3;
		int j = Screen.height / 4;
		if(GUI.Button(new Rect(i, j, 440, 120),"Start Game",styli))
		{
			Application.LoadLevel("gamescene");
		}
		if(GUI.Button(new Rect(i,j + 120, 440, 120) , "Rate Us",styli))
		{
			Application.OpenURL("http://play.google.com/store/apps/details?id=com.qualetro.supremeairattack");
		}
		if(GUI.Button(new Rect(i, j + 240, 440, 100),"Exit",styli))
		{
			Application.Quit();
		}
	}
	public virtual void Main() {}
}
