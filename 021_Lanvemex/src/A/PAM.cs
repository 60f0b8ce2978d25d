using Lanvemex.Components.Data.PatternData.State;
using System;

namespace A
{
	/// <summary>
	/// Call proxy of the obfuscator: PAM.J(region, id) sets region.Id, the id a redone region takes
	/// back.
	/// </summary>
	internal static class PAM
	{
		public static void J(IRegionDataBase region, Guid id)
		{
			region.Id = id;
		}
	}
}
