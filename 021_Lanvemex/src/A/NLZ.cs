namespace A
{
	/// <summary>
	/// Call proxy of the obfuscator: NLZ.J(context) is context.ElementCatalog: RasterizeShapeElement.WideningAndFillOptions looks widenings and
	/// fills up in it (GetRegionizedElement, GetNeedleAction), the range attribute piece its needle
	/// actions and knitting elements, as RasterizeShapeMark does in its floating form's catalog.
	/// </summary>
	internal static class NLZ
	{
		public static ElementCatalog J(OVV context)
		{
			return context.ElementCatalog;
		}
	}
}
