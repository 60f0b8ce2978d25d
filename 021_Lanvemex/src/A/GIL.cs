using System;

namespace A
{
	/// <summary>
	/// Call proxy of the obfuscator: GIL.J(message) is new NotSupportedException(message): BMV's override of the
	/// deserializer part's Serialize without table kinds "always throws" with a pool text, as callers must use
	/// the overload that takes the table kinds.
	/// </summary>
	internal static class GIL
	{
		public static Exception J(string message)
		{
			return new NotSupportedException(message);
		}
	}
}
