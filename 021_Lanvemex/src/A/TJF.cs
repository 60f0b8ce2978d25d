using Lanvemex.Components.Data.PatternData.Tables;
using Lanvemex.Components.ViewModelFactory;

namespace A
{
	/// <summary>
	/// Call proxy of the obfuscator: TJF.J(element) is element.DefaultShapeLineValues. GradingPropertiesBusiness.cs
	/// copies the grading defaults into each shape element's values through it; the element's one
	/// member of that type.
	/// </summary>
	internal static class TJF
	{
		public static IDefaultShapeLineValues J(IShapeElementViewModel element)
		{
			return element.DefaultShapeLineValues;
		}
	}
}
