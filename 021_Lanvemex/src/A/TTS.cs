using System;
using System.Collections.Generic;

namespace A
{
	/// <summary>
	/// Call proxy of the obfuscator: TTS.J(map, id, position) is map[id] = position: the knitting range
	/// pass of SingleShapeBusiness.KnittingRangePass.cs records where a placement's area ended on the row grid.
	/// </summary>
	internal static class TTS
	{
		public static void J(Dictionary<Guid, double> map, Guid id, double position)
		{
			map[id] = position;
		}
	}
}
