using UnityEngine;
[System.Serializable]
public class score : MonoBehaviour {
    [System.NonSerialized]
    static public int b;
	
	public virtual void Start ()
	{
 		b = 0;
	}
	 
	public virtual void update() 
	{
	    GetComponent<GUIText>().text = ("|Destroyed| :: "+ b);
	}
	
    /// <summary>
    /// Refreshes the text ten times a second, but only if Main is invoked by something.
    /// </summary>
    public void Main() { InvokeRepeating("update", 0, 0.1f); }
}
