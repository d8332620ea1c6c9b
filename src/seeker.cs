/*
 * Homing missile that targets the nearest enemy-tagged object when it spawns. Each frame it turns
 * toward that target and moves a fixed step forward. It destroys itself after lifetime seconds or
 * on hitting an enemy.
 */
using UnityEngine;
[System.Serializable]
public class seeker : MonoBehaviour {
	
	public float speed = 0.05f;
	public int lifetime = 2;
	public Transform smoke;

	public GameObject targetPlane;
	

	// Use this for initialization
	public virtual void Start () 
	{
		Destroy(gameObject, lifetime);
		targetPlane = FindClosestEnemy();
	}
	
	// Update is called once per frame
	public virtual void Update () 
	{
		if(targetPlane != null)
		transform.LookAt(targetPlane.transform);
		else
		Debug.Log("No enemy found ");
		
		// The step is per frame, not scaled by Time.deltaTime.
		transform.Translate(Vector3.forward * speed,Space.Self);	
		// This added roll is reapplied every frame because LookAt resets the orientation.
		transform.Rotate(0, 0, 90);
	}
	
	public virtual GameObject FindClosestEnemy() 
	{
    	GameObject[] gos = GameObject.FindGameObjectsWithTag("enemy");
    	GameObject closest = null;
    	// Squared distances keep the same ordering as true distances without a square root. An
    	// empty enemy list returns null.
    	float distance = Mathf.Infinity;
    	Vector3 position = transform.position + new Vector3(0,0,1.5f);

    	foreach (GameObject go in gos) 
		{
    	    Vector3 diff = go.transform.position - position;
    	    float curDistance = diff.sqrMagnitude;
    	    if (curDistance < distance) 
			{
    	        closest = go;
    	        distance = curDistance;
    	    }
    	}
    	return closest;
	}
	
	public virtual void OnCollisionEnter(Collision collision)
	{
 		// The first contact sets where the smoke appears and turns its up axis along the surface
 		// normal.
 		ContactPoint contact = collision.contacts[0];
  		Quaternion rot = Quaternion.FromToRotation(Vector3.up, contact.normal);
 		Vector3 pos = contact.point;
 		
 		if(smoke != null)
 		Instantiate(smoke, pos, rot);
 
 		// Non-enemy hits leave the missile alive.
 		if(collision.gameObject.tag == "enemy")
 		Destroy(this.gameObject);
	}
}
