namespace A
{
	/// <summary>
	/// The standard lengths that the single shape business's mark and line placement (SingleShapeBusiness.LinePlacement.cs)
	/// measures with: in the unit of length, the cm: one unit, a quarter of it, and one
	/// metre (its scale without a stitch density is one unit per metre).
	/// </summary>
	internal static class StandardLength
	{
		public const double One = 1.0;

		public const double Quarter = 0.25;

		public const double OneMeter = 100.0;
	}
}
