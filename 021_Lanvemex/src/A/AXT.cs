using Lanvemex.Components.Infrastructure;

namespace A
{
	/// <summary>
	/// Call proxy of the obfuscator: AXT.J() is ApplicationSettings.Directories.LocalUserStorage, the
	/// user's versioned folder: CopyDeployment cuts its last segment off to list the folders of older
	/// versions beside it and copies their settings into it.
	/// </summary>
	internal static class AXT
	{
		public static string J()
		{
			return ApplicationSettings.Directories.LocalUserStorage;
		}
	}
}
