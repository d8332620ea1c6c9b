/*
 * Scrolls the terrain 0.1 units per frame toward negative z while the player's health is above
 * zero.
 */
using UnityEngine;
[System.Serializable]
public class terrianMovement : MonoBehaviour {
	
	// get health of player
	public GameObject playerPlaneObject;
	public healthScript health;

	// Use this for initialization
	public virtual void Start () 
	{
		
		if(playerPlaneObject == null)
			playerPlaneObject = GameObject.FindGameObjectWithTag("Player");
		
		// Falls back to the Player-tagged object when none is assigned.
		health = playerPlaneObject.GetComponent("healthScript") as healthScript;
	}
	
	// Update is called once per frame
	public virtual void Update () 
	{
		if(health.health > 0)
		{
		Vector3 position = transform.position;
		position.z = transform.position.z - 0.1f;
		transform.position = position;
		
			// Past -45 the terrain wraps back to z = 35 and yaws by a random 180 to 199 degrees,
			// since the integer maximum is excluded.
			if(transform.position.z < -45)
			{
				position = transform.position;
				position.z = 35;
				transform.position = position;
				transform.Rotate(0,Random.Range(180,200),0);
			}
		}
	}
}
