using UnityEngine;
//destroys its object six seconds after creation
//and makes it shake
[System.Serializable]
public class destroyObjectafterxseconds : MonoBehaviour {
		
	// Destroy objects after six seconds
   public virtual void Start () {
   Destroy(gameObject , 6);
   Main();
	}
	//shake is of no physical ground it is just a funn graphical stuff
	public virtual void shake() 	{
        // Each step moves up to 0.025 units per axis and is never undone, so the object drifts.
        Vector3 temp = new Vector3(UnityEngine.Random.Range(-0.5f,0.5f) , UnityEngine.Random.Range(-0.5f , 0.5f) , UnityEngine.Random.Range(-0.5f , 0.5f)) * 0.002f *25;
		transform.position = transform.position - temp;
		}
	public virtual void Main() {
	// Once called, shaking starts at 3 seconds. With removal at 6 seconds this gives about 30
	// steps.
	InvokeRepeating("shake", 3, 0.1f);
	}
}
