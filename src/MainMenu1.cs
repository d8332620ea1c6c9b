/*
 * Draws the same background and three-button layout as the other menu, with different labels and a
 * separate style field.
 */
using UnityEngine;
 [System.Serializable]
public class MainMenu1 : MonoBehaviour {
	public GUISkin s1;
public Texture menuTex = null;
public GUIStyle style;
	// Update is called once per frame
	
	public virtual void Update () {
		
	}
	
	public virtual void OnGUI () {
	
		GUI.skin = s1;
		GUI.DrawTexture(new Rect (0, 0, Screen.width, Screen.height), menuTex, ScaleMode.StretchToFill, true, 0); 
		int i = Screen.width / 3;
		int j = Screen.height / 4;
		if(GUI.Button(new Rect(i, j, 440, 120),"UÇUŞA BAŞLA",style))
		{
			Application.LoadLevel("gamescene");
		}
		if(GUI.Button(new Rect(i,j + 120, 440, 120) , "BİZE OY VERİN",style))
		{
		Application.OpenURL("http://play.google.com/store/apps/details?id=com.qualetro.supremeairattack");
		}
		// This button is 100 high, not 120, so it ends 340 below the first button's top.
		if(GUI.Button(new Rect(i, j + 240, 440, 100),"ÇIKIŞ",style))
		{
			Application.Quit();
		}
	}
	public virtual void Main() {}
}
