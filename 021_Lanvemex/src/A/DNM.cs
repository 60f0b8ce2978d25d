using Lanvemex.Components.Data;
using Lanvemex.Components.Data.PatternData;
using Lanvemex.Components.Data.PatternData.Shape;
using Lanvemex.Components.Data.PatternData.Tables;

namespace A
{
	/// <summary>
	/// Call proxy of the obfuscator: DNM.J(dataTaskRef) is dataTaskRef.NewValue, the value redo applies:
	/// the shape line item's Process (A/UYD.cs) takes it when the pass is not Undo, its partner VNM.J the
	/// old value, as YNQ/JNQ do for a key.
	/// </summary>
	internal static class DNM
	{
		public static Position<double> J(IDataTaskRef<Position<double>> dataTaskRef)
		{
			return dataTaskRef.NewValue;
		}
	}
}
