using System.Windows.Media;

namespace A
{
	/// <summary>
	/// Call proxy of the obfuscator: GER.J(group, transform) sets group.Transform: BrushMapping.Recolor, as the readable copy (TableColorBrushCreator.GetColoredGroup) does.
	/// </summary>
	internal static class GER
	{
		public static void J(DrawingGroup group, Transform transform)
		{
			group.Transform = transform;
		}
	}
}
