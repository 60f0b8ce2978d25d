
namespace A
{
	/// <summary>
	/// Call proxy of the obfuscator: GOS.J(ref value) is value.HasValue for a byte?: the auxiliary take-down
	/// node (TableItemRefNodeTakeDownAuxiliary) writes its speed, pressure and system number only where set and compares them by it, and the
	/// knitting machine speeds (TableItemRefRackingCorrection) test their stored byte? values with it before reading them.
	/// </summary>
	internal static class GOS
	{
		public static bool J(ref byte? value)
		{
			return value.HasValue;
		}
	}
}
