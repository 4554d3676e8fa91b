using System;
using System.IO;

namespace Evangeline
{
	/// <summary>
	/// TempFileCollection names the temporary files that downloaded layers and maps are saved to.
	/// </summary>
	class TempFileCollection
	{
		/// <summary>
		/// Returns a new, unique file path in the temp folder, such as
		/// "/tmp/Temp_1b2c....lyr" for the prefix "Temp" and the extension "lyr".
		/// </summary>
		public string CreateTempFile(string Prefix, string Extension)
		{
			string FileName = Prefix + "_" + Guid.NewGuid().ToString("N") + "." + Extension;
			return Path.Combine(Path.GetTempPath(), FileName);
		}
	}
}
