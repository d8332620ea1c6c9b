/*
 * Starts the object at a random offset above the origin, then pulls it toward the origin each
 * frame until it arrives.
 */
using UnityEngine;

[System.Serializable]
public class scrollGuiContainer : MonoBehaviour 
{
	// Use this for initialization
	public virtual void Start () 
	{		
		float distance = Random.Range(1.0f, 2.0f); 
		
		Vector3 position = transform.position;
		// The integer Random.Range excludes its maximum, so x is either -distance or 0.
		position.x = distance * Random.Range(-1, 1);
		position.y = distance;
		transform.position = position;
	}
	
	// Update is called once per frame
	public virtual void Update () 
	{
		if(transform.position != Vector3.zero)
		{
			Vector3 position = transform.position;
			// Time.time counts from game start, so after two seconds t reaches 1 and the position
			// snaps to zero.
			position.x = Mathf.Lerp(transform.position.x, 0, Time.time/2);
			position.y = Mathf.Lerp(transform.position.y, 0, Time.time/2);
			transform.position = position;
			
		}
		else
		{
		 	// Only this component is destroyed, and the object stays.
		 	Destroy(this);
		}
	}
}
