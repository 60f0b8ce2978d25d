using Lanvemex.Components.Data;
using Lanvemex.Components.Data.PatternData;
using Lanvemex.Components.Data.PatternData.Shape;
using Lanvemex.Components.Data.PatternData.Tables;

namespace A
{
	/// <summary>
	/// Call proxy of the obfuscator: RIQ.J(dataTaskRef) is dataTaskRef.OldValue, the value undo puts back:
	/// the shape line item's Process (A/UYD.cs) takes it when the pass is Undo (processType == 0), its
	/// partner TIQ.J the new value on redo, as JNQ/YNQ do for a key.
	/// </summary>
	internal static class RIQ
	{
		public static double J(IDataTaskRef<double> dataTaskRef)
		{
			return dataTaskRef.OldValue;
		}
	}
}
