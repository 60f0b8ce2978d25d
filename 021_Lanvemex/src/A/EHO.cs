using System;
using Lanvemex.Components.Data.PatternData.Machine;

namespace A
{
	/// <summary>
	/// Call proxy of the obfuscator: EHO.J(property) is new EventArgs&lt;CamFunctionProperties&gt;(property), the
	/// arguments the cam functions (A/McAttribCamFunction.cs) raise their DataChanged event with when the "has client data" flag changes (through
	/// NNR), as the readable machine attributes do (McAttribSupportedYc's FireEvent).
	/// </summary>
	internal static class EHO
	{
		public static EventArgs<CamFunctionProperties> J(CamFunctionProperties property)
		{
			return new EventArgs<CamFunctionProperties>(property);
		}
	}
}
