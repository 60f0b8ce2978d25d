using Lanvemex.Components.Data.PatternData.Shape;
using Lanvemex.Components.ViewModelFactory;

namespace A
{
	/// <summary>
	/// Call proxy of the obfuscator: ZRE.J(singleShape) is singleShape.SingleShape, the view model's
	/// data: its calls hand it to the members of ISingleShape (CreateBaseShapeElement through AZZ,
	/// CreateAdditionalShapeElement through MUE, PasteForDuplicate through EWS) and to the form
	/// creation (BXS), which take the ISingleShape.
	/// </summary>
	internal static class ZRE
	{
		public static ISingleShape J(ISingleShapeViewModel singleShape)
		{
			return singleShape.SingleShape;
		}
	}
}
