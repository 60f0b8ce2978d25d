using Lanvemex.Components.Infrastructure;

namespace A
{
	/// <summary>
	/// Call proxy of the obfuscator: OAY.J() is ApplicationSettings.Directories.ApplicationDirectory:
	/// the program's folder, where CopyDeployment finds the bundled archives and print layouts.
	/// </summary>
	internal static class OAY
	{
		public static string J()
		{
			return ApplicationSettings.Directories.ApplicationDirectory;
		}
	}
}
