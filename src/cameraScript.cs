/*
 * Eases the camera forward to a fixed rest position and shakes both it and the GUI container while
 * the shared shake counter is positive. When the shaking ends, it snaps both back.
 */
using UnityEngine;
 [System.Serializable]
public class cameraScript : MonoBehaviour {
	[System.NonSerialized]
	public static int shakeAmount = 0;
	Vector3 originalPosition;
	public float speed = 0.01f;
	public GameObject guiContainer;
	// Use this for initialization
	public virtual void Start () {
	originalPosition = new Vector3(0 , 1.668984f , -12.3f);
	shakeAmount = 0;
	if(guiContainer == null)
		guiContainer = GameObject.FindGameObjectWithTag("GUI");
	}
	public virtual void animateCamera() 
	{
		if (transform.position.z  <= originalPosition.z )
		{

			
			Vector3 posi = transform.position;
			posi.z += speed;
			transform.position = posi;
		}
	}
	// Update is called once per frame
	public virtual void Update () {
		animateCamera();
		if(shakeAmount >0)
		{
		// The offset shrinks with the remaining count. At 20, x and y move at most 0.02 units.
		Vector3 temp = new Vector3(Random.Range(-0.5f,0.5f) , Random.Range(-0.5f , 0.5f) , Random.Range(-0.1f , 0.1f)) * 0.002f *shakeAmount;
		transform.position = transform.position - temp;
		guiContainer.transform.position= guiContainer.transform.position -temp;
		shakeAmount -- ;
		}
		else
		{
		if(transform.position.z >= originalPosition.z)
		{
		transform.position = originalPosition;
		guiContainer.transform.position = Vector3.zero;
		}
		}
		// Escape brings back normal time after the slow motion set on death.
		if(Input.GetKey (KeyCode.Escape))
	{
	Time.timeScale = 1;
	}
	
	if(Input.GetKeyDown(KeyCode.S)
	)
	{
		shakeAmount = 25;
	}
	}
	public virtual void Main() {}
}
