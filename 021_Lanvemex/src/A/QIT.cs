using Lanvemex.Components.Data;

namespace A
{
	/// <summary>
	/// Call proxy of the obfuscator: QIT.J(value) is (Key16)value: SearchAndReplace adds each int value of a
	/// cycles, row range marks or Sintral print search constraint to the control data as a key
	/// (GAX.J, LAX.J, MAX.J).
	/// </summary>
	internal static class QIT
	{
		public static Key16 J(int value)
		{
			return (Key16)value;
		}
	}
}
