using UnityEngine;
[System.Serializable]
public class score : MonoBehaviour {
    [System.NonSerialized]
    static public int b;
	
	public virtual void Start ()
	{
 		b = 0;
 		Main();
	}
	 
	public virtual void update() 
	{
	    GetComponent<GUIText>().text = ("|Destroyed| :: "+ b);
	}
	
    /// <summary>
    /// Refreshes the text ten times a second; Start calls it.
    /// </summary>
    public void Main() { InvokeRepeating("update", 0, 0.1f); }
}
