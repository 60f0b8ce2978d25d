using System.IO;

namespace A
{
	/// <summary>
	/// Call proxy of the obfuscator: XNL.J(path) is new StreamReader(path): McJacImportExport's entry count takes a
	/// StreamReader of the file path it is given and reads its lines.
	/// </summary>
	internal static class XNL
	{
		public static StreamReader J(string path)
		{
			return new StreamReader(path);
		}
	}
}
