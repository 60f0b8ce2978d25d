/*
 * Holds the constants used when inserting data into a state: invalid row and column markers, size
 * limits, option bits for inserting from KA files, and ready-made sets of needle and control data
 * kinds for the insert variants. It also offers static helpers that turn a long bitmask into an
 * array of kinds and back. Control kinds are stored relative to JacquardNumber, so bit i means
 * JacquardNumber + i. Needle kinds are bit values themselves, so each set bit is cast straight
 * back to a kind. Both array helpers return null rather than an empty array for a zero mask.
 */
using System.Collections.Generic;
using Lanvemex.Components.Data.PatternData.State;

namespace Lanvemex.Components.Technic
{
	/// <summary>
	/// Constants for Data Values
	/// </summary>
	public class ConstDataValues
	{
		/// <summary>
		/// Not valid row index
		/// </summary>
		public const int RowNotValid = Invalids.InvalidRow;
		/// <summary>
		/// Unsigned form of the invalid row marker; uint.MaxValue has the same bit pattern as -1
		/// (InvalidRow) reinterpreted as a uint.
		/// </summary>
		public const uint RowNotValidUInt = uint.MaxValue;

		/// <summary>
		/// Not valid column index
		/// </summary>
		public const int ColNotValid = Invalids.InvalidRow;

		/// <summary>
		/// MaxWidth
		/// </summary>
		public const int MaxStateWidth = 5210;

		/// <summary>
		/// Max number of rows for models of type Pattern.
		/// </summary>
		public const int MaxPatNumRows = 10000;

		/// <summary>
		/// max. number of source KA rows to be checked for intersection offset.
		/// </summary>
		public const int MaxKaRowsIntersectionOffset = 1000;

		//---------------------------------------------------------------------
		// Datakinds
		//---------------------------------------------------------------------

		//insert from Ka-Files -> matching mask to KA header information
		public const int InsertfromKaStspdata									= 0;		// set scotch tape thickness and plating yarn position
		/// <summary>
		/// Each option from here on takes its own bit (0x01, 0x02, 0x04, 0x08), so options can be
		/// ORed into one mask and tested with AND; for example 0x01 | 0x08 = 0x09 selects module
		/// colors and the form module.
		/// </summary>
		public const int InsertfromKaModulColor								= 0x01; // set colors from ka file info
		/// <summary>
		/// Takes colors from the Color Interpretation settings rather than from the KA file header,
		/// as InsertfromKaModulColor does.
		/// </summary>
		public const int InsertfromKaSearchcolor							= 0x02; // set colors from information configured in Color Interpretation

		//insert from Ka-File to Form -> matching mask to KA header information
		public const int InsertFormModulRackingTyp							= 0x04; // set rear racking typ
		/// <summary>
		/// Together with InsertFormModulRackingTyp, this is one of the two bits used for inserting
		/// from a KA file into a form.
		/// </summary>
		public const int InsertFormModul											= 0x08; // set form module of origin/aux color
			
		// Data kind combinations for some default action in Ke insert

		public const NeedleDataKind KEInsertAllDataKinds = NeedleDataKind.SymbolId | NeedleDataKind.ColorIndexesFront | NeedleDataKind.ColorIndexesRear | NeedleDataKind.NeedleActionsFront |
			NeedleDataKind.NeedleActionsRear | NeedleDataKind.KeKeys | NeedleDataKind.StitchLengthIndexesFront | NeedleDataKind.StitchLengthIndexesRear | NeedleDataKind.StitchLengthSecondFront |
			NeedleDataKind.StitchLengthSecondRear | NeedleDataKind.KeOffsetsX | NeedleDataKind.KeOffsetsY | NeedleDataKind.NeedleAllocationsFront | NeedleDataKind.FormModuleKey | NeedleDataKind.FormModuleKeyL1 |
			NeedleDataKind.ShapeFlags | NeedleDataKind.ShapeFlagsL1 | NeedleDataKind.TransferBlocking | NeedleDataKind.TechnicInsertion | NeedleDataKind.ModificationFlag | NeedleDataKind.ExpandFlags | NeedleDataKind.VisualSymbol |
			NeedleDataKind.NeedleAllocationsRear | NeedleDataKind.NeedleAllocationsAuxFront | NeedleDataKind.NeedleAllocationsAuxRear | NeedleDataKind.Transparency | NeedleDataKind.ShapeLineKeyLeft |
			NeedleDataKind.ShapeLineKeyRight | NeedleDataKind.ShapeLineKeyTop | NeedleDataKind.ShapeLineKeyBottom | NeedleDataKind.YarnArea | NeedleDataKind.YarnCarrierColor | NeedleDataKind.NeedleRangeMarks |
			NeedleDataKind.ColorAssignmentKeys | NeedleDataKind.RasterReferenceKeys | NeedleDataKind.ProtectionFlags | NeedleDataKind.ChangedFlags | NeedleDataKind.JacquardKey;

		/// <summary>
		/// Subset of KEInsertAllDataKinds: the core symbol, color, action, stitch length, offset,
		/// front allocation, form module and shape flag kinds, plus NeedleRangeMarks. It leaves out
		/// transfer blocking, technic insertion, expand flags, transparency, shape line keys, yarn
		/// and protection data.
		/// </summary>
		public const NeedleDataKind KEInsertAllDefaultDataKinds = NeedleDataKind.SymbolId | NeedleDataKind.ColorIndexesFront | NeedleDataKind.ColorIndexesRear | NeedleDataKind.NeedleActionsFront |
			NeedleDataKind.NeedleActionsRear | NeedleDataKind.KeKeys | NeedleDataKind.StitchLengthIndexesFront | NeedleDataKind.StitchLengthIndexesRear | NeedleDataKind.StitchLengthSecondFront |
			NeedleDataKind.StitchLengthSecondRear | NeedleDataKind.KeOffsetsX | NeedleDataKind.KeOffsetsY | NeedleDataKind.NeedleAllocationsFront | NeedleDataKind.FormModuleKey | NeedleDataKind.FormModuleKeyL1 |
			NeedleDataKind.ShapeFlags | NeedleDataKind.ShapeFlagsL1 | NeedleDataKind.NeedleRangeMarks;

		/// <summary>
		/// Design insert set: the core kinds plus ModificationFlag, VisualSymbol, the rear and aux
		/// allocations, all four shape line keys and ColorAssignmentKeys. Unlike
		/// KEInsertAllDefaultDataKinds, it does not carry NeedleRangeMarks.
		/// </summary>
		public const NeedleDataKind KEDesignInsertDefaultDataKinds = NeedleDataKind.SymbolId | NeedleDataKind.ColorIndexesFront | NeedleDataKind.ColorIndexesRear | NeedleDataKind.NeedleActionsFront |
																																 NeedleDataKind.NeedleActionsRear | NeedleDataKind.KeKeys | NeedleDataKind.StitchLengthIndexesFront | NeedleDataKind.StitchLengthIndexesRear | NeedleDataKind.StitchLengthSecondFront |
																																 NeedleDataKind.StitchLengthSecondRear | NeedleDataKind.KeOffsetsX | NeedleDataKind.KeOffsetsY | NeedleDataKind.NeedleAllocationsFront | NeedleDataKind.FormModuleKey | NeedleDataKind.FormModuleKeyL1 |
																																 NeedleDataKind.ShapeFlags | NeedleDataKind.ShapeFlagsL1 | NeedleDataKind.ModificationFlag | NeedleDataKind.VisualSymbol |
																																 NeedleDataKind.NeedleAllocationsRear | NeedleDataKind.NeedleAllocationsAuxFront | NeedleDataKind.NeedleAllocationsAuxRear | 
																																 NeedleDataKind.ShapeLineKeyLeft |
																																 NeedleDataKind.ShapeLineKeyRight | NeedleDataKind.ShapeLineKeyTop | NeedleDataKind.ShapeLineKeyBottom | NeedleDataKind.ColorAssignmentKeys;

		/// <summary>
		/// Narrowest design set: only SymbolId through KeOffsetsY plus VisualSymbol, without
		/// allocations, form module keys or shape flags.
		/// </summary>
		public const NeedleDataKind KEDesignInsertToKaDefaultDataKinds = NeedleDataKind.SymbolId | NeedleDataKind.ColorIndexesFront | NeedleDataKind.ColorIndexesRear | NeedleDataKind.NeedleActionsFront |
																																 NeedleDataKind.NeedleActionsRear | NeedleDataKind.KeKeys | NeedleDataKind.StitchLengthIndexesFront | NeedleDataKind.StitchLengthIndexesRear | NeedleDataKind.StitchLengthSecondFront |
																																 NeedleDataKind.StitchLengthSecondRear | NeedleDataKind.KeOffsetsX | NeedleDataKind.KeOffsetsY | NeedleDataKind.VisualSymbol;

		/// <summary>
		/// Equals KEInsertAllDataKinds without SymbolId, YarnArea, YarnCarrierColor,
		/// NeedleRangeMarks, RasterReferenceKeys, ProtectionFlags, ChangedFlags and JacquardKey, so
		/// a technic insert keeps the target's symbols.
		/// </summary>
		public const NeedleDataKind KETechnicInsertDefaultDataKinds = NeedleDataKind.ColorIndexesFront | NeedleDataKind.ColorIndexesRear | NeedleDataKind.NeedleActionsFront |
			NeedleDataKind.NeedleActionsRear | NeedleDataKind.KeKeys | NeedleDataKind.StitchLengthIndexesFront | NeedleDataKind.StitchLengthIndexesRear | NeedleDataKind.StitchLengthSecondFront |
			NeedleDataKind.StitchLengthSecondRear | NeedleDataKind.KeOffsetsX | NeedleDataKind.KeOffsetsY | NeedleDataKind.NeedleAllocationsFront | NeedleDataKind.FormModuleKey | NeedleDataKind.FormModuleKeyL1 |
			NeedleDataKind.ShapeFlags | NeedleDataKind.ShapeFlagsL1 | NeedleDataKind.TransferBlocking | NeedleDataKind.TechnicInsertion | NeedleDataKind.ModificationFlag | NeedleDataKind.ExpandFlags | NeedleDataKind.VisualSymbol |
			NeedleDataKind.NeedleAllocationsRear | NeedleDataKind.NeedleAllocationsAuxFront | NeedleDataKind.NeedleAllocationsAuxRear | NeedleDataKind.Transparency | NeedleDataKind.ShapeLineKeyLeft |
			NeedleDataKind.ShapeLineKeyRight | NeedleDataKind.ShapeLineKeyTop | NeedleDataKind.ShapeLineKeyBottom | NeedleDataKind.ColorAssignmentKeys;

		/// <summary>
		/// Like KEDesignInsertToKaDefaultDataKinds but without SymbolId, and adding
		/// NeedleAllocationsFront, Transparency and NeedleRangeMarks.
		/// </summary>
		public const NeedleDataKind KETechnicInsertToKaDefaultDataKinds = NeedleDataKind.ColorIndexesFront | NeedleDataKind.ColorIndexesRear | NeedleDataKind.NeedleActionsFront |
			NeedleDataKind.NeedleActionsRear | NeedleDataKind.KeKeys | NeedleDataKind.StitchLengthIndexesFront | NeedleDataKind.StitchLengthIndexesRear | NeedleDataKind.StitchLengthSecondFront |
			NeedleDataKind.StitchLengthSecondRear | NeedleDataKind.KeOffsetsX | NeedleDataKind.KeOffsetsY | NeedleDataKind.NeedleAllocationsFront | NeedleDataKind.VisualSymbol | NeedleDataKind.Transparency | NeedleDataKind.NeedleRangeMarks;

		//---------------------------------------------------------------------
		// Controldatakinds
		//---------------------------------------------------------------------

		/// <summary>
		/// All ControlDataKinds exist only for insert and not for push
		/// </summary>
		public const KeInsertNsp.KeControlDataKind KEControlDataKindsBurnIn = KeInsertNsp.KeControlDataKind.JacquardNumber | KeInsertNsp.KeControlDataKind.Stroke | KeInsertNsp.KeControlDataKind.CarriageDirection |
			KeInsertNsp.KeControlDataKind.KnittingSystem | KeInsertNsp.KeControlDataKind.TakeDownMain | KeInsertNsp.KeControlDataKind.TakeDownMainOpen | KeInsertNsp.KeControlDataKind.TakeDownAuxiliary | KeInsertNsp.KeControlDataKind.TakeDownFabricSensor |
			KeInsertNsp.KeControlDataKind.Comb | KeInsertNsp.KeControlDataKind.CollectionChamberMonitoring | KeInsertNsp.KeControlDataKind.CarriageSpeed | KeInsertNsp.KeControlDataKind.MachineSlow | KeInsertNsp.KeControlDataKind.MachineStop | KeInsertNsp.KeControlDataKind.SintralPrint | KeInsertNsp.KeControlDataKind.SintralFunction |
			KeInsertNsp.KeControlDataKind.TransferSurrounding | KeInsertNsp.KeControlDataKind.TransferMultiSystem | KeInsertNsp.KeControlDataKind.TransferCastingOffCombine | KeInsertNsp.KeControlDataKind.TransferSeparateKw | KeInsertNsp.KeControlDataKind.LockRearrangeRow |
			KeInsertNsp.KeControlDataKind.PresserFoot | KeInsertNsp.KeControlDataKind.HoldDownFront | KeInsertNsp.KeControlDataKind.HoldDownRear |
			KeInsertNsp.KeControlDataKind.StitchLengthFront | KeInsertNsp.KeControlDataKind.StitchLengthRear | KeInsertNsp.KeControlDataKind.StitchLengthSecondFront | KeInsertNsp.KeControlDataKind.StitchLengthSecondRear | KeInsertNsp.KeControlDataKind.ReclaimingFront | KeInsertNsp.KeControlDataKind.ReclaimingRear | KeInsertNsp.KeControlDataKind.Ydi | KeInsertNsp.KeControlDataKind.Cycles | KeInsertNsp.KeControlDataKind.RowRangeMarks | KeInsertNsp.KeControlDataKind.KA | KeInsertNsp.KeControlDataKind.CA |
			KeInsertNsp.KeControlDataKind.RackingCorrection |
			KeInsertNsp.KeControlDataKind.RackingRearType | KeInsertNsp.KeControlDataKind.RackingRearValue | KeInsertNsp.KeControlDataKind.RackingAdditionalFrontValue | KeInsertNsp.KeControlDataKind.RackingAdditionalRearValue | KeInsertNsp.KeControlDataKind.RackingAdditionalLeftValue | KeInsertNsp.KeControlDataKind.RackingAdditionalRightValue |
			KeInsertNsp.KeControlDataKind.Ycs | KeInsertNsp.KeControlDataKind.KwLayer | KeInsertNsp.KeControlDataKind.IntarsiaBinding | KeInsertNsp.KeControlDataKind.KnittingInRacking | KeInsertNsp.KeControlDataKind.KnittingOutSuppress | KeInsertNsp.KeControlDataKind.KwNarrowingSequence | KeInsertNsp.KeControlDataKind.KwStructureTransferSequence |
			KeInsertNsp.KeControlDataKind.SwingStroke | KeInsertNsp.KeControlDataKind.YcCombine | KeInsertNsp.KeControlDataKind.Ypi | KeInsertNsp.KeControlDataKind.Yci | KeInsertNsp.KeControlDataKind.YcPreset | KeInsertNsp.KeControlDataKind.StrokeNumber | KeInsertNsp.KeControlDataKind.NeedleBedCenter;

		/// <summary>
		/// KA insert control set: the four transfer kinds, Cycles, RowRangeMarks, KA, CA, KwLayer
		/// and RackingCorrection.
		/// </summary>
		public const KeInsertNsp.KeControlDataKind KAControlDataKindsAllIns = KeInsertNsp.KeControlDataKind.TransferSurrounding | KeInsertNsp.KeControlDataKind.TransferMultiSystem | KeInsertNsp.KeControlDataKind.TransferCastingOffCombine | KeInsertNsp.KeControlDataKind.TransferSeparateKw |
			KeInsertNsp.KeControlDataKind.Cycles | KeInsertNsp.KeControlDataKind.RowRangeMarks |
			KeInsertNsp.KeControlDataKind.KA | KeInsertNsp.KeControlDataKind.CA | KeInsertNsp.KeControlDataKind.RackingCorrection |
			KeInsertNsp.KeControlDataKind.KwLayer;

		/// <summary>
		/// Shares every member of KAControlDataKindsAllIns except RackingCorrection. In its place
		/// it has RackingRearType, RackingRearValue and KnittingInRacking.
		/// </summary>
		public const KeInsertNsp.KeControlDataKind KAControlDataKindsAllNMIns = KeInsertNsp.KeControlDataKind.TransferSurrounding | KeInsertNsp.KeControlDataKind.TransferMultiSystem | KeInsertNsp.KeControlDataKind.TransferCastingOffCombine | KeInsertNsp.KeControlDataKind.TransferSeparateKw |
			KeInsertNsp.KeControlDataKind.Cycles | KeInsertNsp.KeControlDataKind.RowRangeMarks |
			KeInsertNsp.KeControlDataKind.KA | KeInsertNsp.KeControlDataKind.CA |
			KeInsertNsp.KeControlDataKind.RackingRearType | KeInsertNsp.KeControlDataKind.RackingRearValue | KeInsertNsp.KeControlDataKind.KwLayer | KeInsertNsp.KeControlDataKind.KnittingInRacking;

		/// <summary>
		/// Every racking kind: the correction, the rear type and value, and the four additional
		/// front, rear, left and right values.
		/// </summary>
		public const KeInsertNsp.KeControlDataKind KAControlDataKindsRackingIns = KeInsertNsp.KeControlDataKind.RackingCorrection |
			KeInsertNsp.KeControlDataKind.RackingRearType | KeInsertNsp.KeControlDataKind.RackingRearValue | KeInsertNsp.KeControlDataKind.RackingAdditionalFrontValue | KeInsertNsp.KeControlDataKind.RackingAdditionalRearValue | KeInsertNsp.KeControlDataKind.RackingAdditionalLeftValue | KeInsertNsp.KeControlDataKind.RackingAdditionalRightValue;

		/// <summary>
		/// All controls relevant on knitting machines
		/// </summary>
		public const KeInsertNsp.KeControlDataKind KEControlDataKindsKnit = KeInsertNsp.KeControlDataKind.CarriageSpeed | KeInsertNsp.KeControlDataKind.PresserFoot | KeInsertNsp.KeControlDataKind.Ydi | KeInsertNsp.KeControlDataKind.Yci;

		/// <summary>
		/// All ControlDataKinds exist only for push and not for insert
		/// </summary>
		public const KeInsertNsp.KeControlDataKind KEControlDataKindsAllFromKa = KeInsertNsp.KeControlDataKind.Stroke | KeInsertNsp.KeControlDataKind.TakeDownMain |
			KeInsertNsp.KeControlDataKind.CarriageSpeed | KeInsertNsp.KeControlDataKind.SintralPrint | KeInsertNsp.KeControlDataKind.SintralFunction | KeInsertNsp.KeControlDataKind.TransferSurrounding | KeInsertNsp.KeControlDataKind.TransferMultiSystem | KeInsertNsp.KeControlDataKind.TransferCastingOffCombine |
			KeInsertNsp.KeControlDataKind.PresserFoot | KeInsertNsp.KeControlDataKind.HoldDownFront | KeInsertNsp.KeControlDataKind.HoldDownRear | KeInsertNsp.KeControlDataKind.StitchLengthSecondFront | KeInsertNsp.KeControlDataKind.StitchLengthSecondRear |
			KeInsertNsp.KeControlDataKind.Ydi | KeInsertNsp.KeControlDataKind.RackingCorrection |
			KeInsertNsp.KeControlDataKind.Ypi | KeInsertNsp.KeControlDataKind.Yci;

		/// <summary>
		/// convert bitmask to array
		/// </summary>
		/// <param name="controlDataKindMask"></param>
		/// <returns></returns>
		public static ControlDataKind[] GetControlDataKindArray(long controlDataKindMask)
		{
			// A zero mask gives null, not an empty array, so callers must check for null. A
			// non-zero mask whose set bits all lie above the covered range gives an empty array.
			if (controlDataKindMask == 0)
				return null;

			// Bits are visited from low to high, so the list comes out in ascending kind order
			// with no duplicates.
			List<ControlDataKind> controlDataKindList = new List<ControlDataKind>();
			// Bit i of the mask stands for the kind JacquardNumber + i, covering every kind up to
			// RegionInfo, the last kind a state has a column for, inclusive; for example, mask 0x5
			// yields JacquardNumber and JacquardNumber + 2.
			for (int i = 0; i < (int)ControlDataKind.RegionInfo - (int)ControlDataKind.JacquardNumber + 1; i += 1)
			{
				// The shift count is masked to 0–63, matching how C# shifts a long.
				if ((controlDataKindMask & (1L << (i & (64 - 1)))) != 0)
					controlDataKindList.Add((ControlDataKind)(i + (int)ControlDataKind.JacquardNumber));
			}

			// Bits of the mask above the covered kind range are dropped here, so converting back
			// with GetControlDataKindMask does not restore them.
			var newControlDataKindArray = controlDataKindList.ToArray();
			return newControlDataKindArray;
		}

		/// <summary>
		/// convert array to bitmask
		/// </summary>
		/// <param name="cDK"></param>
		/// <returns></returns>
		public static long GetControlDataKindMask(ControlDataKind [] cDK)
		{
			// The array must not be null, because Length is read before any check. A null result
			// from GetControlDataKindArray for a zero mask must be handled before it is passed
			// here.
			long controlDataKindMask = 0;
			// An empty array gives mask 0, which GetControlDataKindArray turns back into null.
			if (cDK.Length == 0)
				return 0;

			// A kind listed twice sets the same bit twice, so duplicates have no effect on the
			// mask.
			foreach (var controlDataKind in cDK)
			{
				// Bit index relative to JacquardNumber; for example JacquardNumber + 3 gives index
				// 3, which sets bit 0x8.
				int cIdx = (int)controlDataKind - (int)ControlDataKind.JacquardNumber;
				// Kinds that come before JacquardNumber give a negative index and are skipped
				// without error. No upper bound is checked here, and an index of 64 or more is
				// reduced modulo 64 by the & 63.
				if (cIdx >= 0)
					controlDataKindMask |= 1L << (cIdx & (64 - 1));
			}
			// Only bits for kinds in the array are set. Round-tripping through
			// GetControlDataKindArray gives the distinct kinds up to RegionInfo, sorted ascending.
			return controlDataKindMask;
		}

		/// <summary>
		/// Converts a needle kind bitmask into an array with one single-bit kind for each set bit.
		/// No offset is applied, because each NeedleDataKind value is itself a bit.
		/// </summary>
		public static NeedleDataKind[] GetNeedleDataKindArray(long needleDataKindMask)
		{
			// As with control kinds, a zero mask gives null rather than an empty array.
			if (needleDataKindMask == 0)
				return null;

			// Filled in ascending bit order, so the kinds come out from lowest to highest value.
			List<NeedleDataKind> needleDataKindList = new List<NeedleDataKind>();
			// Unlike the control kinds, the loop index is a bit position: it runs from the bit of
			// SymbolId to the bit of the last kind, SingleShapeKey.
			for (int i = 0; (1L << i) <= (long)NeedleDataKind.SingleShapeKey; i += 1)
			{
				// Each set bit is cast back on its own; for example mask 0x5 yields the kinds with
				// values 0x1 and 0x4. Bits above SingleShapeKey are ignored.
				if ((needleDataKindMask & (1L << (i & (64 - 1)))) != 0)
					needleDataKindList.Add((NeedleDataKind)(1L << (i & (64-1))));
			}

			// A non-zero mask with no bit at or below SingleShapeKey gives an empty array here,
			// not null.
			var newNeedleDataKindArray = needleDataKindList.ToArray();
			return newNeedleDataKindArray;
		}
	}
}
