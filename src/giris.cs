/*
 * Shows a full-screen background with two buttons, one per language, that each load a menu scene
 * by name, laid out like the menus at one third of the width and a quarter of the height.
 */
using UnityEngine;
 [System.Serializable]
public class giris : MonoBehaviour {
	public GUIStyle stil;
	public Texture menuTex = null;
	public virtual void Update () {
	
	}
	
	public virtual void OnGUI () {
		GUI.DrawTexture(new Rect (0, 0, Screen.width, Screen.height), menuTex, ScaleMode.StretchToFill, true, 0); 
		int i = Screen.width / 3;
		int j = Screen.height / 4;
		if(GUI.Button(new Rect(i, j, 440, 120),"English",stil))
		{
			Application.LoadLevel("menuscene");
		}
		if(GUI.Button(new Rect(i,j + 120, 440, 120) , "Turkish",stil))
		{
		Application.LoadLevel("menuscene 1");
		}
	}
	public virtual void Main() {}
}
