using Lanvemex.Components.ViewModelFactory;

namespace A
{
	/// <summary>
	/// A segment of a single shape's height that is knitted in one stitch density: its start and end
	/// position, the density (none: the shape's table density), the number that a segment cut from
	/// it keeps, the knitting range placement it comes from (none for a gap between placements) and
	/// the rows it holds. The single shape business builds them along the shape (QPS's lists in
	/// SingleShapeBusiness.KnittingRangePass.cs), fills the gaps between them (SingleShapeBusiness.DirectionAndLineErrors.cs: new TRV(start, end, density,
	/// number, null)) and cuts them at the grading points (SingleShapeBusiness.KnittingRangeConversion.cs, which passes on the density,
	/// number and placement of the segment it cuts); a new segment of the running pass is made
	/// empty and given its start, end, density and rows.
	/// </summary>
	internal sealed class TRV
	{
		public TRV()
		{
		}

		public TRV(double start, double end, ITableItemStitchDensityViewModel density, int number, IKnittingRangePlacementDataViewModel placement)
		{
			Start = start;
			End = end;
			Density = density;
			Number = number;
			Placement = placement;
		}

		public double Start { get; set; }

		public double End { get; set; }

		public ITableItemStitchDensityViewModel Density { get; set; }

		public int Number { get; set; }

		public IKnittingRangePlacementDataViewModel Placement { get; set; }

		public int RowCount { get; set; }

		/// <summary>The first row of the segment (DRS, CXS): SingleShapeBusiness.KnittingRangeConversion.cs gives a cut segment the running row.</summary>
		public int FirstRow { get; set; }

		/// <summary>
		/// The last row of the segment (VRS, PTS): its first row and its stitches less one in SingleShapeBusiness.KnittingRangeConversion.cs;
		/// a segment merged into the one before it hands that one its last row.
		/// </summary>
		public int LastRow { get; set; }

		/// <summary>The segment's second stitch density (PRS, LRS), passed on to the segments cut from it.</summary>
		public ITableItemStitchDensityViewModel SecondDensity { get; set; }

		/// <summary>
		/// Whether the segment counts (NJS): SingleShapeBusiness.KnittingRangeConversion.cs sets it on each segment it cuts, the single
		/// shape business's area group reads it of its first area (FirstAreaIsValid).
		/// </summary>
		public bool IsValid { get; set; }

		/// <summary>The segment's length, from its start to its end (SingleShapeBusiness.KnittingRangeConversion.cs: start + J is the end).</summary>
		public double J
		{
			get { return End - Start; }
		}
	}
}
