using UnityEngine;
 [System.Serializable]
public class enemyGenerator : MonoBehaviour {
	public GameObject enemyprefab;
	// Use this for initialization
	public virtual void Start () {
	// The spawner is hidden so only the planes it creates are seen.
	GetComponent<Renderer>().enabled = false;
	Main();
	}
	public virtual void generateNewEnemy() {
	//instantiate a new enemy
	GameObject go = (GameObject)Instantiate(enemyprefab , transform.position ,transform.rotation);
	//slightly change positionn of x axis by arabdom amount
	Vector3 posi = go.transform.position;
	posi.x += UnityEngine.Random.Range(-0.1f , 0.1f);
	go.transform.position = posi;
	}
	//change position and instantiate new enemy every 
	public virtual void Main() {
	// The first spawn comes after 7 seconds. The interval is drawn once here, not for each spawn.
	InvokeRepeating("generateNewEnemy", 7, UnityEngine.Random.Range(3f,4f));
	}
}
