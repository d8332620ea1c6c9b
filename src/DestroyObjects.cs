using UnityEngine;
//destroys objects that collide with this object
[System.Serializable]
public class DestroyObjects : MonoBehaviour {
	/// <summary>
	/// Removes whatever touches this object, including the player plane. This object itself is
	/// kept.
	/// </summary>
	public virtual void OnCollisionEnter(Collision collision){
		Destroy(collision.gameObject);
	}
	public virtual void Main() {}
}
