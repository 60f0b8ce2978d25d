using System.Collections.Generic;
using Lanvemex.Components.Data.PatternData.Tables;
using Lanvemex.Components.ViewModelFactory;

namespace A
{
	/// <summary>
	/// Call proxy of the obfuscator: JEE.J(element) is element.ShapeLinesRef: SingleShapeBusiness.cs filters the shape
	/// element's line items (the one member of the element view model giving ITableItemRefShapeLine)
	/// for the mirror axis and the copy.
	/// </summary>
	internal static class JEE
	{
		public static IEnumerable<ITableItemRefShapeLine> J(IShapeElementViewModel element)
		{
			return element.ShapeLinesRef;
		}
	}
}
