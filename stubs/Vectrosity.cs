// A plain stand-in for the Vectrosity line renderer: it draws nothing and keeps the points last drawn.
using System.Collections.Generic;
using UnityEngine;

namespace Vectrosity
{
	public class VectorLine
	{
		/// <summary>The stand-in's own: every line made.</summary>
		public static List<VectorLine> lines = new List<VectorLine>();
		public Color color;
		public List<Vector3> points3;
		public List<Vector3> drawn;

		public VectorLine(string name, List<Vector3> points, float width)
		{
			points3 = points;
			lines.Add(this);
		}

		public void Draw3D() { drawn = new List<Vector3>(points3); }
	}
}
