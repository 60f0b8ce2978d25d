using System;

namespace A
{
	/// <summary>
	/// Call proxy of the obfuscator: OCY.J(message) is new Exception(message). Its calls throw what it
	/// returns with a message of their own (StrongNameValidator's "Public Key mistmatch", the shape line
	/// creation's pool text in ShapeLines.LineRecords.cs), no more specific kind shared by both.
	/// </summary>
	internal static class OCY
	{
		public static Exception J(string message)
		{
			return new Exception(message);
		}
	}
}
