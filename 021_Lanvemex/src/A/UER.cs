using System.Windows.Media;

namespace A
{
	/// <summary>
	/// Call proxy of the obfuscator: UER.J(group) is group.Transform: BrushMapping.Recolor gives the new group the source's transform (GER), as the readable copy (TableColorBrushCreator.GetColoredGroup) does.
	/// </summary>
	internal static class UER
	{
		public static Transform J(DrawingGroup group)
		{
			return group.Transform;
		}
	}
}
