using Lanvemex.Components.Infrastructure;
using System.IO;

namespace A
{
	/// <summary>
	/// Call proxy of the obfuscator: FNT.J() is the templates folder of the user's knitting project,
	/// which the main start creates (App: KnittingProject\Templates under the user's storage) just
	/// before CopyDeployment extracts the bundled templates into it.
	/// </summary>
	internal static class FNT
	{
		public static string J()
		{
			return Path.Combine(ApplicationSettings.Directories.LocalUserStorage, "KnittingProject", "Templates");
		}
	}
}
