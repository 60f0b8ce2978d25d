// Stand-in for the Windows API Code Pack shell objects (Microsoft.WindowsAPICodePack.Shell): a shell
// folder, named by its path.
using System;

namespace Microsoft.WindowsAPICodePack.Shell
{
	/// <summary>A shell folder.</summary>
	public class ShellContainer
	{
		internal ShellContainer(string parsingName)
		{
			ParsingName = parsingName;
		}

		internal string ParsingName { get; }
	}

	/// <summary>The known shell folders.</summary>
	public static class KnownFolders
	{
		public static ShellContainer Desktop => new ShellContainer(Environment.GetFolderPath(Environment.SpecialFolder.DesktopDirectory));
	}
}
