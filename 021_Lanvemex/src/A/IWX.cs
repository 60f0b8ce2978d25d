using System.Windows;
using Lanvemex.Components.Data;

namespace A
{
	/// <summary>
	/// Call proxy of the obfuscator: IWX.J(point) is new Position&lt;double&gt;(point.X, point.Y). SingleShapeBusiness.cs
	/// turns a line's position (QWX, a Point) into the position its rotation helpers (XCF, IVF) take.
	/// </summary>
	internal static class IWX
	{
		public static Position<double> J(Point point)
		{
			return new Position<double>(point.X, point.Y);
		}
	}
}
