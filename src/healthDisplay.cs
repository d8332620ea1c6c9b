/*
 * Polls the player's health every 0.1 seconds and writes it to the attached GUIText. At zero it
 * slows time and, after a delay, shows replay and main menu buttons.
 */
using UnityEngine;
 [System.Serializable]
public class healthDisplay : MonoBehaviour {
	public GameObject playerPlaneObject;
	public healthScript health;
	public bool displayRestart;
	public GUISkin s1;
	// Use this for initialization
	public virtual void Start () {
	displayRestart = false;
	// The time scale stays the same across scene loads, so this clears the slow motion left by a
	// previous death.
	Time.timeScale = 1;
	//find the player plane
		if(playerPlaneObject == null)
			playerPlaneObject = GameObject.FindGameObjectWithTag("Player");
		//get healthScript class referance from that object ;
		health = playerPlaneObject.GetComponent("healthScript") as healthScript;
		Main();
	}

	public virtual void update () {
	if(health.health <=0){
	this.GetComponent<GUIText>().text = "|Health| :: 0 ";
	// Invoke runs on scaled time, so once time drops to 0.1 the 0.3 second delay lasts about three
	// real seconds. It is scheduled again on every poll while health stays at zero.
	Invoke("startAfter1second",0.3f);
	Time.timeScale = 0.1f;
	}
	else
		this.GetComponent<GUIText>().text = "|Health| :: " + health.health;
	}
    public virtual void startAfter1second()
    {
        displayRestart = true;
    }
		public virtual void OnGUI ()
	{
	GUI.skin = s1;
	if(displayRestart) {
	//move item to different place
			transform.parent.position = new Vector3(44,44,44);	
		if(GUI.Button(new Rect(0,0,Screen.width , Screen.height / 2),"Replay Game"))
		{
			Application.LoadLevel(Application.loadedLevelName);
		}
		
		if(GUI.Button(new Rect(0,Screen.height/2 , Screen.width , Screen.height / 2),"GO TO MainMenu"))
		{
		displayRestart = false;
			
		Application.LoadLevel(0);
		}
		
	}
}
	public virtual void Main() {
	InvokeRepeating("update", 0 , 0.1f);
	}
}
