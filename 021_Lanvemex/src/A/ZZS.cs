using System.Windows;

namespace A
{
	/// <summary>
	/// Call proxy of the obfuscator: ZZS.J(ref area, other) is area.IntersectsWith(other): SingleShapeBusiness.DependentGradingPoints.cs
	/// returns true "as soon as the area of any concrete dimensioning ... meets b according to ZZS";
	/// the Rect comes by reference as the obfuscator passes a struct's receiver.
	/// </summary>
	internal static class ZZS
	{
		public static bool J(ref Rect area, Rect other)
		{
			return area.IntersectsWith(other);
		}
	}
}
