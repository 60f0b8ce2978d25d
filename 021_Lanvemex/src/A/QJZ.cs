using Lanvemex.Components.Data.PatternData.Shape;

namespace A
{
	/// <summary>
	/// Call proxy of the obfuscator: QJZ.J(source, value) is source.MirrorType = value. Its 10 calls
	/// (SingleShapeBusiness.cs, TelrozoTemplateSetter52.cs, TelrozoTemplateSetter77.cs) pass an IShapeElement; no other
	/// member of that type fits every call's argument and result types.
	/// </summary>
	internal static class QJZ
	{
		public static void J(IShapeElement source, ShapeMirrorType value)
		{
			source.MirrorType = value;
		}
	}
}
