using System;
using Lanvemex.Vision;

namespace A
{
	/// <summary>
	/// Call proxy of the obfuscator: UPY.J(source, message) is new LngUnexpectedException(source,
	/// message), thrown by the caller: the readable table item base (Vision/FJD.cs) throws
	/// new LngUnexpectedException("CUSTOM", "The operation is not supported.") in the same form as
	/// TableItemRefRackingCorrection's UPY.J("TableItemRacking::AddNode", "Table item already availbale!").
	/// </summary>
	internal static class UPY
	{
		public static Exception J(string source, string message)
		{
			return new LngUnexpectedException(source, message);
		}
	}
}
