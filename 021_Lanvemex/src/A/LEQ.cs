using System;
using Lanvemex.Components.Data.PatternData.Tables;

namespace A
{
	/// <summary>
	/// Call proxy of the obfuscator: LEQ.J(changeType, item) is new EventArgs&lt;MultiStepWideningItemsChangeType,
	/// IMultiStepWideningItemRef&gt;(changeType, item), the arguments of MultiStepWideningRef's
	/// ItemsCollectionChanged event.
	/// </summary>
	internal static class LEQ
	{
		public static EventArgs<MultiStepWideningItemsChangeType, IMultiStepWideningItemRef> J(MultiStepWideningItemsChangeType changeType, IMultiStepWideningItemRef item)
		{
			return new EventArgs<MultiStepWideningItemsChangeType, IMultiStepWideningItemRef>(changeType, item);
		}
	}
}
