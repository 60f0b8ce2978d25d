using Lanvemex.Components.Data.PatternData.Shape;
using Lanvemex.Components.ViewModelFactory;

namespace A
{
	/// <summary>
	/// Call proxy of the obfuscator: SRE.J(element) is element.ShapeElement: SingleShapeBusiness.DependentGradingPoints.cs hands it to
	/// IShapeLines' GetNextLine and GetPreviousLine, which take the IShapeElement.
	/// </summary>
	internal static class SRE
	{
		public static IShapeElement J(IShapeElementViewModel element)
		{
			return element.ShapeElement;
		}
	}
}
