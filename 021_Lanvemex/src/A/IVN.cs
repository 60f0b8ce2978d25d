using System.Diagnostics;

namespace A
{
	/// <summary>
	/// Call proxy of the obfuscator: IVN.J(name, description) is new TraceSwitch(name, description): RasterizeShapeElement.cs gives it to its static TraceSwitch, both texts from the string pool (HUJ).
	/// </summary>
	internal static class IVN
	{
		public static TraceSwitch J(string name, string description)
		{
			return new TraceSwitch(name, description);
		}
	}
}
