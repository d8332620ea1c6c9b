/*
 * Spins its object by rotateSpeed degrees each frame, not scaled by frame time.
 */
using UnityEngine;
[System.Serializable]
public class rotatePropeller : MonoBehaviour
{
	public Vector3 rotateSpeed;
	
	public virtual void Start ()
	{
	
	}
	

	public virtual void Update ()
	{
		transform.Rotate(rotateSpeed);
	}
}
