using UnityEngine;
 [System.Serializable]
public class enemyPlaneTextureChange : MonoBehaviour {
	public Texture[] texture;
	// Use this for initialization
	public virtual void Start () {
		//assign a random texture from the array of provided textures
	GetComponent<Renderer>().material.mainTexture = texture[Random.Range(0 , texture.Length)];
	// Removes only this component. The chosen texture stays on the material.
	Destroy(this);
	}
	public virtual void Main() {}
}
