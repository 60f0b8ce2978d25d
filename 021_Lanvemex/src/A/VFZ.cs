using System.Collections.Generic;
using Lanvemex.Components.Data.PatternData.Tables;

namespace A
{
	/// <summary>
	/// Call proxy of the obfuscator: VFZ.J(enumerator) is enumerator.Current, the source item that
	/// MultiStepWideningRef.CopyTo copies.
	/// </summary>
	internal static class VFZ
	{
		public static IMultiStepWideningItemRef J(IEnumerator<IMultiStepWideningItemRef> enumerator)
		{
			return enumerator.Current;
		}
	}
}
