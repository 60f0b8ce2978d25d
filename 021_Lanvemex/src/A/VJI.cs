
namespace A
{
	/// <summary>
	/// Call proxy of the obfuscator: VJI.J(ref value) is value.GetValueOrDefault(): the auxiliary take-down node
	/// (TableItemRefNodeTakeDownAuxiliary) widens its byte? values with it to int?, after GOS.J (HasValue), to compare them.
	/// </summary>
	internal static class VJI
	{
		public static byte J(ref byte? value)
		{
			return value.GetValueOrDefault();
		}
	}
}
