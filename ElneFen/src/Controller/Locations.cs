using System;
using System.IO;

namespace ElneFen.Controller
{
	public static class Locations
	{
		/// <summary>
		/// The user's settings folder of the program, created when missing.
		/// </summary>
		public static string GetConfigurableSettingsFolderPath()
		{
			string path = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData), "ElneFen");
			Directory.CreateDirectory(path);
			return path;
		}
	}
}
