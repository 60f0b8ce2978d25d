/*
 * Holds one row's working data: visual row number, knit-row flag, optional carriage direction, and
 * control-data accessors for row number, knitting out and CA. It also carries knit-out infos,
 * racking data, and needle-data accessors for colors, actions, flags, KeInstanz keys and offsets,
 * stitch length and jacquard keys. The row's shape spans, YcRangeInfo ranges and pattern span
 * units complete it. No constructor is defined, so every field starts null, zero or false until
 * callers set it.
 */
using System.Collections.Generic;
using Lanvemex.Components.Data;
using Lanvemex.Components.Data.PatternData.State;
using CarriageDirection = Lanvemex.Components.Data.PatternData.State.IControlDataEnums.CarriageDirection;

namespace Lanvemex.Components.Technic {

	// erweitertes Muster mit zusätzlichen Infos
	public class SortRowsPatternData {

		public int visualRowNumber;
		public bool isKnitRow;
		public CarriageDirection? cdCarDir;
		public IControlDataRowNumberVisual cdRowNumberVisual;
		public IControlDataKnittingOut cdKnitOut;
		public IControlDataCA cdCA;

		public KnitInAndOutInfo[] knitOutInfo;
		public SortRowsRackingData rackingData;

		public INeedleDataColorIndexFront ndCiFront;
		public INeedleDataNeedleActionFront ndNaFront;
		public INeedleDataNeedleActionRear ndNaRear;
		public INeedleDataShapeFlags ndShapeFlags;
		public INeedleDataExpandFlag ndExpandFlags;
		public INeedleDataKeKey ndKeKey;
		public INeedleDataKeOffsetX ndKeOffsetX;
		public INeedleDataKeOffsetY ndKeOffsetY;
		public INeedleDataStitchLengthIndexFront ndStichLengthFront;
		public INeedleDataJacquardKey ndJacKey;


		public IEnumerable<Span<int>> shapeSpans;
		public IEnumerable<YcRangeInfo> ycRangesOfRow;

		public IEnumerable<PatternSpanUnit> patternSpanUnits;
	};


}
