using System;
using Lanvemex.Components.Data.PatternData.Machine;

namespace A
{
	/// <summary>
	/// Call proxy of the obfuscator: UCO.J(property) is new EventArgs&lt;CamFunctionProperties&gt;(property), the
	/// arguments the cam functions (A/McAttribCamFunction.cs) raise their DataChanged event with when a cam function is added or removed (through
	/// NNR), as the readable machine attributes do (McAttribSupportedYc's FireEvent).
	/// </summary>
	internal static class UCO
	{
		public static EventArgs<CamFunctionProperties> J(CamFunctionProperties property)
		{
			return new EventArgs<CamFunctionProperties>(property);
		}
	}
}
