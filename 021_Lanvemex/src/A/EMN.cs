using System;
using System.Collections.Generic;
using Lanvemex.Components.Data.PatternData.State;

namespace A
{
	/// <summary>
	/// Call proxy of the obfuscator: EMN.J(list, match) is list.Find(match)?.ControlData: SearchAndReplace casts
	/// the result to the writable cycles, row range marks or Sintral print control data and says
	/// "an existing search constraint of the same kind is reused and extended with the new
	/// values", so the proxy hands on the found constraint's control data, null where none.
	/// </summary>
	internal static class EMN
	{
		public static IControlDataBase J(List<VCV> list, Predicate<VCV> match)
		{
			return list.Find(match)?.ControlData;
		}
	}
}
