using UnityEngine;
 [System.Serializable]
public class bulletScript : MonoBehaviour {
	//speed and lifetime ofd the bullet
	public float speed = 0.05f;
	/// <summary>
	/// The lifetime is in seconds, passed to Destroy in Start.
	/// </summary>
	public int lifetime =2;
	//smoke object to to  be instantiatedd on colliision
	public GameObject smoke;
	//destroy after X seconds
	public virtual void Start () {
	Destroy(gameObject, lifetime );
	}
	
	
	public virtual void Update () {
		//change position of the bullet
		transform.position = new Vector3(transform.position.x, transform.position.y, transform.position.z + speed);
		// Bullets are removed once they pass z = -4.
		if(transform.position.z > -4)
		Destroy(this.gameObject);
	}
	//destroys on contact with other colliders exception is made for player plane
	public virtual void OnCollisionEnter(Collision collision){
	// Hitting the Player tag does nothing, so the bullet is not removed on the player's own plane.
	if(!(collision.gameObject.tag=="Player"))
	{
	if (smoke != null) 
	{
				Instantiate(smoke, transform.position, transform.rotation); 
			}
		Destroy(this.gameObject);
	}
	}
	
	public virtual void Main() {}
}
