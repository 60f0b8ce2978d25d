using Lanvemex.Components.Data.PatternData.Tables;

namespace A
{
	/// <summary>
	/// Call proxy of the obfuscator: QCHH.J(fadeOut) tells whether the fade-out has its filling element (FillingUnionKeyOrId set): RasterizeShapeElement.PatternWriting's JAV.IsActive, as the readable piece's IsFadeoutActive "determines whether a fade out is assigned" by that element.
	/// </summary>
	internal static class QCHH
	{
		public static bool J(IFadeOutRef fadeOut)
		{
			return fadeOut.FillingUnionKeyOrId.HasValue;
		}
	}
}
