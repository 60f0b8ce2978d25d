using Lanvemex.Components.Infrastructure;
using Lanvemex.Components.Utility;
using System.IO;

namespace A
{
	/// <summary>
	/// Call proxy of the obfuscator: ZXT.J() is the machine database's file, LanvemexDataBase's
	/// configuration database in the shared data folder: CopyDeployment extracts the machine archive
	/// into its folder and reports whether it exists.
	/// </summary>
	internal static class ZXT
	{
		public static string J()
		{
			return Path.Combine(ApplicationSettings.Directories.DataDirectory, LanvemexDataBase.New.FileLanvemexConfig);
		}
	}
}
