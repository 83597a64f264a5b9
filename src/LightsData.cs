/*
 * Stores light settings for a color set, meaning intensities, colors, rotations and the point
 * light range, as a Serializable class. Color and Quaternion values are held in the nested
 * serializer classes as four plain floats, copied in by Fill or by the setters.
 */
using UnityEngine;
using System;

[Serializable]	
public class LightsData
{

	public EColorSet colorSet{ get; set; }
	
	public float extraInnerLightIntensity{ get; set; }
	public ColorSerializer extraInnerLightColor{ get; set; }
	public QuaternionSerializer extraInnerLightRotation{ get; set; }

	public float directionalLightMainIntensity{ get; set; }
	public ColorSerializer directionalLightMainColor{ get; set; }
	public QuaternionSerializer directionalLightMainRotation{ get; set; }
	
	public float movingPointLightIntensity{ get; set; }
	public ColorSerializer movingPointLightMainColor{ get; set; }
	public float movingPointLightRange{ get; set; }
	
	[Serializable]
	public class ColorSerializer
	{
		public float r;
		public float g;
		public float b;
		public float a;
		
		public void Fill(Color color)
		{
			r = color.r;
			g = color.g;
			b = color.b;
			a = color.a;
		}
		
		/// <summary>
		/// Each read builds a new Color from the stored floats, so changing the returned value
		/// leaves the fields untouched; QTR below works the same way.
		/// </summary>
		public Color CLR
		{
			get { return new Color(r,g,b,a); }
			set { Fill(value); }
		}
	}

	[Serializable]
	public class QuaternionSerializer
	{
		public float x;
		public float y;
		public float z;
		public float w;
		
		public void Fill(Quaternion q)
		{
			x = q.x;
			y = q.y;
			z = q.z;
			w = q.w;
		}
		
		public Quaternion QTR
		{
			get { return new Quaternion(x,y,z,w); }
			set { Fill(value); }
		}
	}
}
