using Lanvemex.Components.Infrastructure;

namespace A
{
	/// <summary>
	/// Call proxy of the obfuscator: BNT.J() is ApplicationSettings.Directories.LocalUserStorage: the
	/// folder CopyDeployment creates if missing and copies the bundled print layouts into (the tree
	/// names no other folder of the user's layouts).
	/// </summary>
	internal static class BNT
	{
		public static string J()
		{
			return ApplicationSettings.Directories.LocalUserStorage;
		}
	}
}
