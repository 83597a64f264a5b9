/*
 * Builds a black Vectrosity line of width 4 through the world positions of the child
 * LinePointScript objects, then redraws it in 3D every frame.
 */
using UnityEngine;
using Vectrosity;
using System.Collections.Generic;

public class LineScript : MonoBehaviour {

	LinePointScript[] linePoints;
	private VectorLine line;
	
	// Use this for initialization
	void Start () 
	{
		linePoints = GetComponentsInChildren<LinePointScript>();

		List<Vector3> pathPoints = new List<Vector3>();

		for (int i = 0; i < linePoints.Length; i++) 
		{
			pathPoints.Add(linePoints[i].transform.position);
		}

		line = new VectorLine("Line", pathPoints, 4f);

		line.color = Color.black;
		line.Draw3D();
	}
	
	// Update is called once per frame
	void Update () {
		if (line != null)
		{
			// Only the first two points are refreshed each frame; any further points keep the
			// positions read in Start.
			line.points3[0] = linePoints[0].transform.position;
			line.points3[1] = linePoints[1].transform.position;
			line.Draw3D();
		}
	}
}
