using Lanvemex.Components.Data;
using Lanvemex.Vision.Data.PatternData.Tables;

namespace A
{
	/// <summary>
	/// Call proxy of the obfuscator: BNQ.J(dataTaskRef) is dataTaskRef.NewValue, the step that
	/// MultiStepWideningRef.AddMultiStepWideningItem recorded as the new value of an add task.
	/// </summary>
	internal static class BNQ
	{
		public static MultiStepWideningItemRef J(IDataTaskRef<MultiStepWideningItemRef> dataTaskRef)
		{
			return dataTaskRef.NewValue;
		}
	}
}
