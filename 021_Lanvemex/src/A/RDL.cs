using System.IO;

namespace A
{
	/// <summary>
	/// Call proxy of the obfuscator: RDL.J(stream) is new StreamReader(stream): VectorItem reads a geometry
	/// line from a resource stream, the dampening import its text from the stream it is given.
	/// </summary>
	internal static class RDL
	{
		public static StreamReader J(Stream stream)
		{
			return new StreamReader(stream);
		}
	}
}
