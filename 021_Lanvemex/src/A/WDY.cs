using System;

namespace A
{
	/// <summary>
	/// Call proxy of the obfuscator: WDY.J(name) is new ArgumentNullException(name): SingleShapeBusiness.ShapeUpdate.cs throws
	/// what it returns where UpdateShapeLineGeometry's line, resolved to its main line, is null,
	/// before any other step, as the readable members check their arguments.
	/// </summary>
	internal static class WDY
	{
		public static Exception J(string name)
		{
			return new ArgumentNullException(name);
		}
	}
}
