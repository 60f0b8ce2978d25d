using Lanvemex.Components.Data;
using Lanvemex.Vision.Data.PatternData.Tables;

namespace A
{
	/// <summary>
	/// Call proxy of the obfuscator: UNQ.J(dataTaskRef) is dataTaskRef.OldValue, the step that
	/// MultiStepWideningRef.DeleteMultiStepWideningItem recorded as the old value of a remove task.
	/// </summary>
	internal static class UNQ
	{
		public static MultiStepWideningItemRef J(IDataTaskRef<MultiStepWideningItemRef> dataTaskRef)
		{
			return dataTaskRef.OldValue;
		}
	}
}
