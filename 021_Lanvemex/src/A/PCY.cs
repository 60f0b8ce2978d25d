using System.IO;

namespace A
{
	/// <summary>
	/// Call proxy of the obfuscator: PCY.J(stream) is stream.Close(). DirectoryLocks.ReleaseAndDelete:
	/// "the stream is closed before the folder is deleted, because an open handle would block the
	/// delete"; VectorItem closes the geometry stream it has read.
	/// </summary>
	internal static class PCY
	{
		public static void J(Stream stream)
		{
			stream.Close();
		}
	}
}
