using System.Windows.Media;

namespace A
{
	/// <summary>
	/// Call proxy of the obfuscator: IVE.J() is new StreamGeometry(): the marker polygon of ShapeToForm's shape thumbnail, opened by LVE and
	/// frozen by FHY.
	/// </summary>
	internal static class IVE
	{
		public static StreamGeometry J()
		{
			return new StreamGeometry();
		}
	}
}
