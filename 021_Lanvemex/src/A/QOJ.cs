using Lanvemex.Components.Data.PatternData.Shape;
using Lanvemex.Components.ViewModelFactory;

namespace A
{
	/// <summary>
	/// Call proxy of the obfuscator: QOJ.J(factory, shapeData) is factory.GetShapeDataViewModel(shapeData): ShapeToForm walks its size items
	/// (JVE) for the single shape's view model.
	/// </summary>
	internal static class QOJ
	{
		public static IShapeDataViewModel J(IFactory factory, IShapeData shapeData)
		{
			return factory.GetShapeDataViewModel(shapeData);
		}
	}
}
