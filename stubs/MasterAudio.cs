// A plain stand-in for the MasterAudio sound plug-in: it plays nothing and keeps what was asked for.
using System.Collections.Generic;

namespace DarkTonic.MasterAudio
{
	public static class MasterAudio
	{
		/// <summary>The stand-in's own: "name volume pitch" for each sound asked for.</summary>
		public static List<string> played = new List<string>();

		public static void PlaySound(string name, float volume, float pitch = 1)
		{
			played.Add(name + " " + volume + " " + pitch);
		}
	}
}
