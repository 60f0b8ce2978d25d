using System.Collections.Generic;
using Lanvemex.Components.Data.PatternData.PatternElement;
using Lanvemex.Components.Data.PatternData.State;

namespace A
{
	/// <summary>
	/// Call proxy of the obfuscator: UET.J(state) is state.NrOfNeedles: SearchAndReplace loops a row's columns
	/// up to it and takes it as an element's width.
	/// </summary>
	internal static class UET
	{
		public static int J(IStateDataBase state)
		{
			return state.NrOfNeedles;
		}
	}
}
