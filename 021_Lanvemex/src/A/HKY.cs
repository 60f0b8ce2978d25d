using System;
using Lanvemex.Vision;

namespace A
{
	/// <summary>
	/// Call proxy of the obfuscator: HKY.J(source, message) is new LngUnexpectedException(source, message):
	/// the racking correction item (TableItemRefRackingCorrection) throws it in the form UPY.J("TableItemRacking::AddNode", ...)
	/// takes, for a legacy key it can't turn into a position.
	/// </summary>
	internal static class HKY
	{
		public static Exception J(string source, string message)
		{
			return new LngUnexpectedException(source, message);
		}
	}
}
