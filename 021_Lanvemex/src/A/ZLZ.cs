namespace A
{
	/// <summary>
	/// Call proxy of the obfuscator: ZLZ.J(state) is state.IsLocalizeKnittingElementKeys: RasterizeShapeElement.WideningAndFillOptions localizes a resolved element's key (RUT, PBX) only where the state asks for it.
	/// </summary>
	internal static class ZLZ
	{
		public static bool J(OVV state)
		{
			return state.IsLocalizeKnittingElementKeys;
		}
	}
}
