using Lanvemex.Components.Data.PatternData.Shape;
using Lanvemex.Components.Data.PatternData.Tables;
using System;

namespace A
{
	/// <summary>
	/// Call proxy of the obfuscator: EWS.J(singleShape, copy) is singleShape.PasteForDuplicate(copy):
	/// SingleShapeBusiness.cs pastes a copied element with its line references (a Tuple<IShapeElement,
	/// ITableItemRefShapeLine[]>) into the target shape.
	/// </summary>
	internal static class EWS
	{
		public static void J(ISingleShape singleShape, Tuple<IShapeElement, ITableItemRefShapeLine[]> copy)
		{
			singleShape.PasteForDuplicate(copy);
		}
	}
}
