using UnityEngine;

/// <summary>
/// Marker only. LineScript collects these from its children, in hierarchy order, as the line's
/// points.
/// </summary>
public class LinePointScript : MonoBehaviour {

	// Use this for initialization
	void Start () 
	{
	}
	
}
