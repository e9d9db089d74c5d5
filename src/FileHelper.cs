using System;
using System.IO;

namespace RENDARIO.Applications.AIA.AutoFocus.Utility
{
	/// <summary>
	/// Summary description for FileHelper.
	/// </summary>
	public class FileHelper
	{
		
		private FileHelper()
		{
		}

		/// <summary>
		/// Gets the a path without the exstention of the given path.
		/// </summary>
		/// <param name="path">the path that may contain an exention</param>
		/// <returns>the path without exstention</returns>
		public static string GetPathWithoutExtention(string path)
		{		
			// A null extension removes the last extension including its dot. A path without an
			// extension is returned unchanged.
			return System.IO.Path.ChangeExtension(path,null);					
		}


		/// <summary>
		/// Application Path
		/// </summary>
		public static string ApplicationPath
		{
			get
			{			
				// Base directory of the AppDomain, not the current working directory.
				return AppDomain.CurrentDomain.BaseDirectory;
			}
		}
		
	}
}
