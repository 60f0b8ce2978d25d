namespace Lanvemex
{
	using System.IO;
	using System.Security.AccessControl;
	using Lanvemex.Components.Infrastructure;

	/// <summary>
	///     Folders of the main application's start.
	/// </summary>
	internal static class SystemProperties
	{
		/// <summary>
		///     Gets the folder of the user's knitting project (its templates); a demo start removes it
		///     and deploys it anew.
		/// </summary>
		internal static string KnittingProjectPath
		{
			get { return Path.Combine(ApplicationSettings.Directories.LocalUserStorage, "KnittingProject"); }
		}

		/// <summary>
		///     Gets the folder of the data read and written by the input and output of the machines.
		/// </summary>
		internal static string IoPath
		{
			get { return Path.Combine(ApplicationSettings.Directories.DataDirectory, "IO"); }
		}

		/// <summary>
		///     Gets the access rules the start's folders are created with: those inherited from their parent.
		/// </summary>
		internal static DirectorySecurity DirectorySecurity
		{
			get { return new DirectorySecurity(); }
		}
	}
}
