using UnityEngine;
[System.Serializable]
public class score : MonoBehaviour {
    [System.NonSerialized]
    static public int destroyed;
	
	public virtual void Start ()
	{
 		destroyed = 0;
 		Main();
	}
	 
	public virtual void update() 
	{
	    GetComponent<GUIText>().text = ("|Destroyed| :: "+ destroyed);
	}
	
    /// <summary>
    /// Refreshes the text ten times a second; Start calls it.
    /// </summary>
    public void Main() { InvokeRepeating("update", 0, 0.1f); }
}
