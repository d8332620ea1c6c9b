/*
 * Tracks hit points for the player and enemies and reacts to collisions by tag. A player bullet
 * takes 100 from an enemy, an enemy bullet takes 10 from the player, and seekers kill outright.
 * Update calls Kill at zero or below, which spawns effects, counts destroyed enemies and shakes
 * the camera.
 */
using UnityEngine;
//sciprr to assign health
//and to perform necessary actions
 [System.Serializable]
public class healthScript : MonoBehaviour {
	public int health = 100;
	public GameObject  explosionPrefab;
	public GameObject  shockwave;
	public GameObject  smoke;
	
	public virtual void OnCollisionEnter(Collision collision ) 
	{
		if(gameObject.tag=="enemy" )
		{
			//Modify tags as required
			if(collision.gameObject.tag=="seeker")
			Kill();
			
			if(collision.gameObject.tag=="PlayerBullet"){
			health -=100;
			Createsmoke();
		}
		
			if(collision.gameObject.tag=="Player")
				Destroy(this.gameObject);
			
		}
			
		if(gameObject.tag=="Player" )
		{
			if(collision.gameObject.tag=="enemy" || collision.gameObject.tag=="seeker")
				Kill();
				
				if(collision.gameObject.tag=="EnemyBullet")
		{
			health-=10;
			Createsmoke();
		}
	
		}
		
		
		}
	public virtual void Createsmoke() {
	if (smoke != null) 
	{
				Instantiate(smoke, transform.position, transform.rotation); 
			}
	
	}
	public virtual void Update () {
	if(health <=0)
	{
	Kill();
	}
	}
	public void Kill(){
	health = 0;
	//the player recognised the colllision and immidentely destroyed the object aand instantiated a particle system
			DestroyObject(this.gameObject);
			if (explosionPrefab != null) 
			{
				Instantiate(explosionPrefab, transform.position, transform.rotation);
				
			}
			if (shockwave != null) 
			{
				Instantiate(shockwave, transform.position, transform.rotation);
				
			}
		// Only enemies add to the destroyed count; the player's own death does not.
		if(gameObject.tag=="enemy")
		score.destroyed ++;
		// Sets the static counter the camera reads, which gives 20 frames of shake.
		cameraScript.shakeAmount = 20;
	}
	public virtual void Main() {}
}
