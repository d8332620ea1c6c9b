using UnityEngine;
//on screen stick for touch steering
//read by playerPlaneControl through the static position
[System.Serializable]
public class Joystick : MonoBehaviour {
	// -1..1 on each axis, zero when no finger is on the stick
	[System.NonSerialized]
	public static Vector2 position;
	public virtual void Update () {
		GUITexture stick = GetComponent<GUITexture>();
		position = new Vector2();
		foreach (Touch touch in Input.touches)
		if (stick.HitTest(touch.position) == true)
		{
			// offset of the finger from the centre of the texture over half its size
			Rect inset = stick.pixelInset;
			position.x = (touch.position.x - (transform.position.x * Screen.width + inset.x + inset.width / 2)) / (inset.width / 2);
			position.y = (touch.position.y - (transform.position.y * Screen.height + inset.y + inset.height / 2)) / (inset.height / 2);
		}
	}
}
