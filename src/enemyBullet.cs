/*
 * Moves an enemy bullet toward negative z at five units per second. It is removed after its
 * lifetime in seconds or once it passes z -13.
 */
using UnityEngine;
 [System.Serializable]
public class enemyBullet : MonoBehaviour {
	public int lifetime = 1;
	public virtual void Start () {
	//destroy after X seconds
	Destroy(gameObject,lifetime);
	}
	
	 public virtual void Update () {
		transform.position = new Vector3(transform.position.x, transform.position.y, transform.position.z -Time.deltaTime*5);	
	//destroys offscreen objects to manage memory
	if(transform.position.z < -13)
		Destroy(this.gameObject);
	}
	public virtual void OnCollisionEnter( Collision collision ){
	}
	public virtual void Main() {}
}
