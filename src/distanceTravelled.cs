using UnityEngine;
 [System.Serializable]
public class distanceTravelled : MonoBehaviour {
	//distance travelled as the time spent will be refered from this script
	//script that controls health
	public healthScript health;
	//playerplaneObject to have acess to health script
	public GameObject playerPlaneObject;
	public virtual void Start () {
	//find the player plane
		if(playerPlaneObject == null)
			playerPlaneObject = GameObject.FindGameObjectWithTag("Player");
		//get healthScript class referance from that object ;
		health = playerPlaneObject.GetComponent("healthScript") as healthScript;
		Main();
	}
	
	// Update function will be referancedd as 
	//after every x seconds rather than being called every frame
	public virtual void update() 
	{
		//if player is still alive increment distance travelled
		if(health.health >0)
			this.GetComponent<GUIText>().text = "|DISTANCE| :: " + Mathf.RoundToInt(Time.timeSinceLevelLoad);// seconds to distance travelled
	}
	public virtual void Main() {
	InvokeRepeating("update", 0 , 0.1f);
	}
}
