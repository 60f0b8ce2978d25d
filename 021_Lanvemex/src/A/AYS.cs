using Lanvemex.Components.Data.PatternData.Start;

namespace A
{
	/// <summary>
	/// Call proxy of the obfuscator: AYS.J(startData, value) sets startData.UseInverseDoubling:
	/// SingleShapeBusiness.DirectionAndLineErrors.cs sets it where either half of the start narrows beyond its limit (the inverse doubling),
	/// the twin of WKF.
	/// </summary>
	internal static class AYS
	{
		public static void J(IStartDataRef startData, bool value)
		{
			startData.UseInverseDoubling = value;
		}
	}
}
