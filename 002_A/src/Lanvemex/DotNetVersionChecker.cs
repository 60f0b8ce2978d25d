namespace Lanvemex
{
	using System;
	using Microsoft.Win32;

	/// <summary>
	///     The version of the .NET Framework the application runs on, and the version it needs.
	/// </summary>
	internal static class DotNetVersionChecker
	{
		/// <summary>
		///     The release numbers that the framework's setup writes, from the newest, with the
		///     version each stands for.
		/// </summary>
		private static readonly Tuple<int, string>[] Releases =
		{
			Tuple.Create(533320, "4.8.1"), Tuple.Create(528040, "4.8.0"), Tuple.Create(461808, "4.7.2"),
			Tuple.Create(461308, "4.7.1"), Tuple.Create(460798, "4.7.0"), Tuple.Create(394802, "4.6.2"),
			Tuple.Create(394254, "4.6.1"), Tuple.Create(393295, "4.6.0"), Tuple.Create(379893, "4.5.2"),
			Tuple.Create(378675, "4.5.1"), Tuple.Create(378389, "4.5.0"),
		};

		internal static int RequiredMajorVersion
		{
			get { return 4; }
		}

		internal static int RequiredMinorVersion
		{
			get { return 7; }
		}

		/// <summary>
		///     Gets the installed version as major.minor.build, from the release number in the
		///     registry; the runtime's own version where the registry holds none.
		/// </summary>
		internal static string GetDotNetVersion()
		{
			using (var key = Registry.LocalMachine.OpenSubKey(@"SOFTWARE\Microsoft\NET Framework Setup\NDP\v4\Full"))
			{
				if (key?.GetValue("Release") is int release)
				{
					foreach (var entry in Releases)
					{
						if (release >= entry.Item1)
						{
							return entry.Item2;
						}
					}
				}
			}

			return Environment.Version.ToString(3);
		}
	}
}
