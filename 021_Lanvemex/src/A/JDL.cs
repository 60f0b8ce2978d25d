using System.IO;

namespace A
{
	/// <summary>
	/// Call proxy of the obfuscator: JDL.J(reader) is reader.ReadLine(): McJacImportExport reads lines until null,
	/// the dampening import reads its first line into a string and VectorItem hands the line on to parse.
	/// </summary>
	internal static class JDL
	{
		public static string J(TextReader reader)
		{
			return reader.ReadLine();
		}
	}
}
