using Lanvemex.Components.Infrastructure;

namespace A
{
	/// <summary>
	/// Call proxy of the obfuscator: RXT.J() is ApplicationSettings.Directories.DataDirectory, the
	/// shared data folder: CopyDeployment extracts the knitting element and machine archives there and
	/// keeps their stamps beside them.
	/// </summary>
	internal static class RXT
	{
		public static string J()
		{
			return ApplicationSettings.Directories.DataDirectory;
		}
	}
}
