/*
 * After five seconds, runs every 0.1 seconds to put this object at x 22.05 while the player's
 * seeker timer is positive, and back at firstPos once the timer reaches zero.
 */
using UnityEngine;
 [System.Serializable]
public class hideMIssibleGui : MonoBehaviour {
	public float firstPos;
	public virtual void Start () { Main(); }

	public virtual void missileUpdate() 
	{
		if(playerPlaneControl.seekerTime <= 0) 
		{
			Vector3 posi = transform.position; 
			posi.x = firstPos;
			transform.position = posi;
				
		}	
		else
		{
			Vector3 posi = transform.position; 
			posi.x = 22.05f;
			transform.position = posi;
		}
	}
	public virtual void Main() { InvokeRepeating("missileUpdate", 5, 0.1f);}
}
