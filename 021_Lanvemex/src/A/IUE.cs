using Lanvemex.Components.Data.PatternData.Shape;

namespace A
{
	/// <summary>
	/// Call proxy of the obfuscator: IUE.J(element, name) sets element.Name: SingleShapeBusiness.cs names a new element
	/// with the single shape business's name for its kind (QUE, GetShapeElementName).
	/// </summary>
	internal static class IUE
	{
		public static void J(IShapeElement element, string name)
		{
			element.Name = name;
		}
	}
}
