using Lanvemex.Components.Data.PatternData.Shape;

namespace A
{
	/// <summary>
	/// Call proxy of the obfuscator: LWS.J(fillOptions, behaviour) sets fillOptions.BorderBehaviour:
	/// SingleShapeBusiness.cs gives a new shape element's fill options (BMX) a border behaviour unless its raster type
	/// is the compared one.
	/// </summary>
	internal static class LWS
	{
		public static void J(IShapeElementFillOptionsRef fillOptions, BorderBehaviour behaviour)
		{
			fillOptions.BorderBehaviour = behaviour;
		}
	}
}
