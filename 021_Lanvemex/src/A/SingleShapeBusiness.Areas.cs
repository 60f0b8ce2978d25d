using System;
using System.Collections.Generic;
using System.Linq;
using Lanvemex.Components.ViewModelFactory;

namespace A
{
	/// <summary>
	/// The knitting range area of the single shape business (BNV) and the compiler closures and
	/// lambdas of the knitting range pass (SingleShapeBusiness.KnittingRangePass.cs).
	/// </summary>
	internal sealed partial class SingleShapeBusiness
	{
		/// <summary>
		/// A knitting range placement's stretch of the shape's height: its start (WH) and end (J) in
		/// cm, the placement (VTS), whether it takes part (AXz, SingleShapeBusiness.KnittingRangeConversion.cs keeps only those) and the
		/// knitting ranges of the placement with the segment of each (SRS). SingleShapeBusiness.KnittingRangeConversion.cs lists the areas
		/// by start, bottom to top; the knitting range pass walks their bounds.
		/// </summary>
		internal sealed class BNV
		{
			public double WH { get; set; }

			public double J { get; set; }

			public bool AXz { get; set; }

			public IKnittingRangePlacementDataViewModel Placement { get; set; }

			public Dictionary<ITableItemKnittingRangeViewModel, TRV> Ranges { get; } = new Dictionary<ITableItemKnittingRangeViewModel, TRV>();
		}

		/// <summary>
		/// Whether two stitch densities count as equal for the knitting range pass (merged segments,
		/// the shape's own density left out): the same item, or the same needles and rows.
		/// </summary>
		private bool WH(ITableItemStitchDensityViewModel a, ITableItemStitchDensityViewModel b)
		{
			if (a == b)
			{
				return true;
			}
			return a != null && b != null && a.Needles.Equals(b.Needles) && a.Rows.Equals(b.Rows);
		}

		/// <summary>
		/// The closure of the knitting range pass (WH(bool, bool, bool)): the next boundary (actPos)
		/// and the areas active at it.
		/// </summary>
		private sealed class JEV
		{
			public double actPos;
			public List<BNV> activeKnittingRangeAreas;
			public Func<BNV, bool> eyq;
			public Func<BNV, bool> eyr;
			public Func<BNV, bool> eys;
			public Func<BNV, bool> eyt;
			public Func<BNV, bool> eyu;
			public Func<BNV, bool> eyv;

			/// <summary>The areas entered at the boundary while no area is current.</summary>
			public bool J(BNV area)
			{
				return area.WH <= actPos && !activeKnittingRangeAreas.Contains(area);
			}

			/// <summary>The active area that the boundary lies in, which becomes current.</summary>
			public bool WH(BNV area)
			{
				return area.WH <= actPos && area.J > actPos;
			}

			/// <summary>The active areas that end at the boundary, which are dropped.</summary>
			public bool HH(BNV area)
			{
				return area.J <= actPos;
			}

			/// <summary>The next active area, which becomes current when the current one ends.</summary>
			public bool CH(BNV area)
			{
				return area.J > actPos;
			}

			/// <summary>The areas newly entered at the boundary.</summary>
			public bool PH(BNV area)
			{
				return area.WH <= actPos && !activeKnittingRangeAreas.Contains(area);
			}

			/// <summary>The active area that the boundary lies in, once the new areas are added.</summary>
			public bool AH(BNV area)
			{
				return WH(area);
			}
		}

		/// <summary>The closure of the raster fill per area: the area filled.</summary>
		private sealed class YEV
		{
			public BNV knittingRangeArea;

			/// <summary>A segment of the area's own placement.</summary>
			public bool J(TRV range)
			{
				return UVS.J(range) == VTS.J(knittingRangeArea);
			}
		}

		/// <summary>The closure of the raster fill per area: the raster filled and the area's end.</summary>
		private sealed class REV
		{
			public IKnittingRangePlacementRasterDataViewModel rasterDateViewModel;
			public double linearEndPos;
			public Func<TRV, bool> eyw;

			/// <summary>A segment that overlaps the raster's span, from its start to the area's end.</summary>
			public bool J(TRV range)
			{
				return JHF.WH(range) > HQF.J(rasterDateViewModel) && DHF.WH(range) < linearEndPos;
			}
		}

		/// <summary>The closure of the placement pass: the placement flagged.</summary>
		private sealed class TEV
		{
			public IKnittingRangePlacementDataViewModel knittingRangePlacementData;

			/// <summary>A segment of the placement, which covers it.</summary>
			public bool J(TRV range)
			{
				return UVS.J(range) == knittingRangePlacementData;
			}
		}

		/// <summary>
		/// The closure of the segment list (acvl): the highest line's height and line, and the
		/// density key of the segment being built.
		/// </summary>
		private sealed class XEV
		{
			public double maxY;
			public ITableItemShapeLineViewModel highestShapeLine;
			public Lanvemex.Components.Data.Key16 currentStitchDensityKey;
			public Func<ITableItemStitchDensityViewModel, bool> eyx;
			public Func<ITableItemStitchDensityViewModel, bool> eyy;
			public Func<ITableItemStitchDensityViewModel, bool> eyz;
			public Func<ITableItemStitchDensityViewModel, bool> eza;

			/// <summary>The highest main line.</summary>
			public bool J(ITableItemShapeLineViewModel line)
			{
				return line.IsMainLine && line.AbsolutePositionYInCm == maxY;
			}

			/// <summary>The main lines up to the highest one, which the list walks.</summary>
			public bool WH(ITableItemShapeLineViewModel line)
			{
				return line.IsMainLine && line.AbsolutePositionYInCm <= maxY;
			}

			/// <summary>The density of the current key (the first key met).</summary>
			public bool J(ITableItemStitchDensityViewModel density)
			{
				return NRE.J(density).Key == currentStitchDensityKey.Key;
			}

			/// <summary>The density of the current key (a new segment on a sub line).</summary>
			public bool WH(ITableItemStitchDensityViewModel density)
			{
				return NRE.J(density).Key == currentStitchDensityKey.Key;
			}

			/// <summary>The density of the current key (the first key met on a line).</summary>
			public bool HH(ITableItemStitchDensityViewModel density)
			{
				return NRE.J(density).Key == currentStitchDensityKey.Key;
			}

			/// <summary>The density of the current key (a new segment on a line).</summary>
			public bool CH(ITableItemStitchDensityViewModel density)
			{
				return NRE.J(density).Key == currentStitchDensityKey.Key;
			}
		}

		/// <summary>The closure of the start row query of an area: the area.</summary>
		private sealed class NEV
		{
			public BNV knittingRangeArea;

			/// <summary>The segment that holds the start of the area's raster.</summary>
			public bool J(TRV range)
			{
				double position = HQF.J(WQF.J(VTS.J(knittingRangeArea)));
				return DHF.WH(range) <= position && position < JHF.WH(range);
			}

			/// <summary>The segment that holds the area's own start.</summary>
			public bool WH(TRV range)
			{
				return DHF.WH(range) <= knittingRangeArea.WH && knittingRangeArea.WH < JHF.WH(range);
			}
		}

		/// <summary>The closure of the start row query of a placement: the placement and its raster.</summary>
		private sealed class ZEV
		{
			public IKnittingRangePlacementDataViewModel placementData;
			public IKnittingRangePlacementRasterDataViewModel knittingRangePlacementRasterDataViewModel;

			/// <summary>The segment that holds the start of the placement's raster.</summary>
			public bool J(TRV range)
			{
				double position = HQF.J(knittingRangePlacementRasterDataViewModel);
				return DHF.WH(range) <= position && position < JHF.WH(range);
			}
		}

		/// <summary>The lambdas of the knitting range pass that capture nothing.</summary>
		private sealed partial class bu
		{
			public static Func<BNV, int> evz;
			public static Func<KeyValuePair<ITableItemKnittingRangeViewModel, TRV>, int> ewb;
			public static Func<KeyValuePair<ITableItemKnittingRangeViewModel, TRV>, double> ewc;
			public static Func<ITableItemShapeLineViewModel, bool> ewd;
			public static Func<ITableItemShapeLineViewModel, int> ewe;
			public static Func<ITableItemShapeLineViewModel, bool> ewf;
			public static Func<ITableItemShapeLineViewModel, double> ewg;
			public static Func<ITableItemShapeLineViewModel, int> ewh;
			public static Func<ITableItemShapeLineViewModel, int> ewi;
			public static Func<ITableItemShapeLineViewModel, bool> ewj;
			public static Func<ITableItemShapeLineViewModel, double> ewk;

			/// <summary>An area's end, against which the current area's end is compared.</summary>
			internal int HH(BNV area)
			{
				return (int)area.J;
			}

			/// <summary>A knitting range's rows in its area.</summary>
			internal int J(KeyValuePair<ITableItemKnittingRangeViewModel, TRV> range)
			{
				return CHS.J(range.Value);
			}

			/// <summary>A knitting range's length in its area.</summary>
			internal double adcl(KeyValuePair<ITableItemKnittingRangeViewModel, TRV> range)
			{
				return range.Value.J;
			}

			/// <summary>The lines whose placements the placement pass flags.</summary>
			internal bool HC(ITableItemShapeLineViewModel line)
			{
				return VFE.J(line).Any();
			}

			/// <summary>The lines' sort order.</summary>
			internal int adbx(ITableItemShapeLineViewModel line)
			{
				return line.SortIndex;
			}

			/// <summary>The main lines, whose highest one ends the segment list.</summary>
			internal bool CC(ITableItemShapeLineViewModel line)
			{
				return line.IsMainLine;
			}

			/// <summary>A line's height in cm.</summary>
			internal double adbd(ITableItemShapeLineViewModel line)
			{
				return line.AbsolutePositionYInCm;
			}

			/// <summary>The lines' sort order.</summary>
			internal int adby(ITableItemShapeLineViewModel line)
			{
				return line.SortIndex;
			}

			/// <summary>The sub lines' sort order.</summary>
			internal int adbz(ITableItemShapeLineViewModel line)
			{
				return line.SortIndex;
			}

			/// <summary>The main lines, whose highest end is the shape's top.</summary>
			internal bool PC(ITableItemShapeLineViewModel line)
			{
				return line.IsMainLine;
			}

			/// <summary>A line's height in cm.</summary>
			internal double adbf(ITableItemShapeLineViewModel line)
			{
				return line.AbsolutePositionYInCm;
			}
		}
	}
}
