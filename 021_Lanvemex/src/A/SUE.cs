using Lanvemex.Components.Data.PatternData.Shape;

namespace A
{
	/// <summary>
	/// Call proxy of the obfuscator: SUE.J(element, rotation) is element.RotationAngle = rotation:
	/// SingleShapeBusiness.cs gives every new or copied element the rotation it is created with (the base element the
	/// hub's default, QQF).
	/// </summary>
	internal static class SUE
	{
		public static void J(IShapeElement element, int rotation)
		{
			element.RotationAngle = rotation;
		}
	}
}
