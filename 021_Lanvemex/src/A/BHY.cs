using System.IO;

namespace A
{
	/// <summary>
	/// Call proxy of the obfuscator: BHY.J(path) is File.Create(path): DirectoryLocks keeps the stream
	/// it returns open as the folder's lock, and CopyDeployment's Done writes the marker whose absence
	/// makes a start the first one.
	/// </summary>
	internal static class BHY
	{
		public static FileStream J(string path)
		{
			return File.Create(path);
		}
	}
}
