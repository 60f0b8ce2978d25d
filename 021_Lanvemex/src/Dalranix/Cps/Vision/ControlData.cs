/*
 * Maps a Vision control data interface, given only as the generic type argument, to the matching
 * ControlDataKind value. A chain of exact type comparisons does the mapping, and the first one
 * that matches returns. Any type without a branch ends in a NotSupportedException. The class keeps
 * no state, so calls need no setup and may come in any order.
 */
using Lanvemex.Components.Data.PatternData.State;

namespace Dalranix.Cps.Vision
{
	/// <summary>
	/// Provides methods related Vision's control data.
	/// </summary>
	internal static class ControlData
	{
		/// <summary>
		/// Returns one of the <see cref="ControlDataKind"/> values, which corresponds with the supplied type,
		/// that identifies a Vision control data.
		/// </summary>
		/// <typeparam name="TControlData">A Vision control data type.</typeparam>
		/// <returns>
		/// One of the <see cref="ControlDataKind"/> values, which corresponds with the supplied type,
		/// that identifies the supplied Vision control data.
		/// </returns>
		public static ControlDataKind GetControlDataKind<TControlData>() where TControlData : IControlDataBase
		{
			// Each check compares for exact type identity, not assignability, so TControlData must
			// be the interface itself. A class or derived interface that implements, say,
			// IControlDataStroke matches none of these branches and throws below.
			// IControlDataBase also passes the generic constraint, but with no branch of its own
			// it throws the same way.
			if (typeof(TControlData) == typeof(IControlDataRowUid))
			{
				// The method takes no value argument, so the result depends only on the type
				// argument. Each call runs the comparisons again from the top, because nothing is
				// cached between calls.
				return ControlDataKind.RowUid;
			}

			// Two distinct types are never equal, so at most one branch can match. The order of
			// the branches only changes how many comparisons run before a return. A second branch
			// for a type already listed would never be reached.
			if (typeof(TControlData) == typeof(IControlDataRowNumber))
			{
				return ControlDataKind.RowNumber;
			}

			if (typeof(TControlData) == typeof(IControlDataRowNumberVisual))
			{
				return ControlDataKind.RowNumberVisual;
			}

			if (typeof(TControlData) == typeof(IControlDataJacquardNumber))
			{
				return ControlDataKind.JacquardNumber;
			}

			// Example: GetControlDataKind<IControlDataStroke>() fails the four comparisons above
			// (RowUid, RowNumber, RowNumberVisual and JacquardNumber) and returns Stroke at the
			// fifth.
			if (typeof(TControlData) == typeof(IControlDataStroke))
			{
				return ControlDataKind.Stroke;
			}

			// IControlDataStrokeNumber gets a kind separate from IControlDataStroke. The
			// comparison is by identity, so one of these types never yields the other's kind.
			if (typeof(TControlData) == typeof(IControlDataStrokeNumber))
			{
				return ControlDataKind.StrokeNumber;
			}

			if (typeof(TControlData) == typeof(IControlDataCarriageDirection))
			{
				return ControlDataKind.CarriageDirection;
			}

			if (typeof(TControlData) == typeof(IControlDataKnittingSystem))
			{
				return ControlDataKind.KnittingSystem;
			}

			if (typeof(TControlData) == typeof(IControlDataTakeDownMain))
			{
				return ControlDataKind.TakeDownMain;
			}

			// TakeDownMainOpen is a kind of its own. Passing IControlDataTakeDownMain stops at the
			// branch above and never reaches this one.
			if (typeof(TControlData) == typeof(IControlDataTakeDownMainOpen))
			{
				return ControlDataKind.TakeDownMainOpen;
			}

			if (typeof(TControlData) == typeof(IControlDataTakeDownAuxiliary))
			{
				return ControlDataKind.TakeDownAuxiliary;
			}

			if (typeof(TControlData) == typeof(IControlDataTakeDownFabricSensor))
			{
				return ControlDataKind.TakeDownFabricSensor;
			}

			if (typeof(TControlData) == typeof(IControlDataComb))
			{
				return ControlDataKind.Comb;
			}

			if (typeof(TControlData) == typeof(IControlDataCollectionChamberMonitoring))
			{
				return ControlDataKind.CollectionChamberMonitoring;
			}

			if (typeof(TControlData) == typeof(IControlDataCarriageSpeed))
			{
				return ControlDataKind.CarriageSpeed;
			}

			if (typeof(TControlData) == typeof(IControlDataMachineSlow))
			{
				return ControlDataKind.MachineSlow;
			}

			if (typeof(TControlData) == typeof(IControlDataMachineStop))
			{
				return ControlDataKind.MachineStop;
			}

			if (typeof(TControlData) == typeof(IControlDataSintralPrint))
			{
				return ControlDataKind.SintralPrint;
			}

			// The two Sintral interfaces map to different kinds: print above, function here.
			// Another Sintral kind, SintralRowNo, is checked further down.
			if (typeof(TControlData) == typeof(IControlDataSintralFunction))
			{
				return ControlDataKind.SintralFunction;
			}

			if (typeof(TControlData) == typeof(IControlDataTransferSurrounding))
			{
				return ControlDataKind.TransferSurrounding;
			}

			if (typeof(TControlData) == typeof(IControlDataTransferMultiSystem))
			{
				return ControlDataKind.TransferMultiSystem;
			}

			if (typeof(TControlData) == typeof(IControlDataTransferCastingOffCombine))
			{
				return ControlDataKind.TransferCastingOffCombine;
			}

			if (typeof(TControlData) == typeof(IControlDataTransferSeparateKw))
			{
				return ControlDataKind.TransferSeparateKw;
			}

			if (typeof(TControlData) == typeof(IControlDataLockRearrangeRow))
			{
				return ControlDataKind.LockRearrangeRow;
			}

			if (typeof(TControlData) == typeof(IControlDataPresserFoot))
			{
				return ControlDataKind.PresserFoot;
			}

			if (typeof(TControlData) == typeof(IControlDataHoldDownFront))
			{
				return ControlDataKind.HoldDownFront;
			}

			if (typeof(TControlData) == typeof(IControlDataHoldDownRear))
			{
				return ControlDataKind.HoldDownRear;
			}

			// The four stitch length interfaces (front, rear, second front, second rear) each map
			// to a distinct kind, so a front type never yields a rear kind.
			if (typeof(TControlData) == typeof(IControlDataStitchLengthFront))
			{
				return ControlDataKind.StitchLengthFront;
			}

			if (typeof(TControlData) == typeof(IControlDataStitchLengthRear))
			{
				return ControlDataKind.StitchLengthRear;
			}

			if (typeof(TControlData) == typeof(IControlDataStitchLengthSecondFront))
			{
				return ControlDataKind.StitchLengthSecondFront;
			}

			if (typeof(TControlData) == typeof(IControlDataStitchLengthSecondRear))
			{
				return ControlDataKind.StitchLengthSecondRear;
			}

			if (typeof(TControlData) == typeof(IControlDataReclaimingFront))
			{
				return ControlDataKind.ReclaimingFront;
			}

			if (typeof(TControlData) == typeof(IControlDataReclaimingRear))
			{
				return ControlDataKind.ReclaimingRear;
			}

			if (typeof(TControlData) == typeof(IControlDataYdi))
			{
				return ControlDataKind.Ydi;
			}

			if (typeof(TControlData) == typeof(IControlDataCycles))
			{
				return ControlDataKind.Cycles;
			}

			// The interface is spelled IControlDataMa, but the enum member it returns is spelled
			// MA. The spellings must stay as shown for this pairing to compile.
			if (typeof(TControlData) == typeof(IControlDataMa))
			{
				return ControlDataKind.MA;
			}

			if (typeof(TControlData) == typeof(IControlDataCA))
			{
				return ControlDataKind.CA;
			}

			if (typeof(TControlData) == typeof(IControlDataRackingCorrection))
			{
				return ControlDataKind.RackingCorrection;
			}

			if (typeof(TControlData) == typeof(IControlDataRackingRearType))
			{
				return ControlDataKind.RackingRearType;
			}

			if (typeof(TControlData) == typeof(IControlDataRackingRearValue))
			{
				return ControlDataKind.RackingRearValue;
			}

			// The four additional racking values (rear, front, left, right) each have their own
			// interface and kind. They are separate from RackingRearValue, which is checked just
			// above.
			if (typeof(TControlData) == typeof(IControlDataRackingAdditionalRearValue))
			{
				return ControlDataKind.RackingAdditionalRearValue;
			}

			if (typeof(TControlData) == typeof(IControlDataRackingAdditionalFrontValue))
			{
				return ControlDataKind.RackingAdditionalFrontValue;
			}

			if (typeof(TControlData) == typeof(IControlDataRackingAdditionalLeftValue))
			{
				return ControlDataKind.RackingAdditionalLeftValue;
			}

			if (typeof(TControlData) == typeof(IControlDataRackingAdditionalRightValue))
			{
				return ControlDataKind.RackingAdditionalRightValue;
			}

			if (typeof(TControlData) == typeof(IControlDataYcs))
			{
				return ControlDataKind.Ycs;
			}

			if (typeof(TControlData) == typeof(IControlDataKwLayer))
			{
				return ControlDataKind.KwLayer;
			}

			if (typeof(TControlData) == typeof(IControlDataIntarsiaBinding))
			{
				return ControlDataKind.IntarsiaBinding;
			}

			if (typeof(TControlData) == typeof(IControlDataKnittingInRacking))
			{
				return ControlDataKind.KnittingInRacking;
			}

			if (typeof(TControlData) == typeof(IControlDataKnittingOut))
			{
				return ControlDataKind.KnittingOut;
			}

			if (typeof(TControlData) == typeof(IControlDataKwNarrowingSequence))
			{
				return ControlDataKind.KwNarrowingSequence;
			}

			if (typeof(TControlData) == typeof(IControlDataKwStructureTransferSequence))
			{
				return ControlDataKind.KwStructureTransferSequence;
			}

			if (typeof(TControlData) == typeof(IControlDataSwingStroke))
			{
				return ControlDataKind.SwingStroke;
			}

			if (typeof(TControlData) == typeof(IControlDataYcCombine))
			{
				return ControlDataKind.YcCombine;
			}

			if (typeof(TControlData) == typeof(IControlDataYpi))
			{
				return ControlDataKind.Ypi;
			}

			if (typeof(TControlData) == typeof(IControlDataYci))
			{
				return ControlDataKind.Yci;
			}

			if (typeof(TControlData) == typeof(IControlDataRowRangeMarks))
			{
				return ControlDataKind.RowRangeMarks;
			}

			if (typeof(TControlData) == typeof(IControlDataYcPreset))
			{
				return ControlDataKind.YcPreset;
			}

			if (typeof(TControlData) == typeof(IControlDataNeedleBedCenter))
			{
				return ControlDataKind.NeedleBedCenter;
			}

			// SintralRowNo is a kind distinct from RowNumber and RowNumberVisual near the top. A
			// row number interface returns only the kind of its own branch.
			if (typeof(TControlData) == typeof(IControlDataSintralRowNo))
			{
				return ControlDataKind.SintralRowNo;
			}

			if (typeof(TControlData) == typeof(IControlDataCheckAreaYcOffset))
			{
				return ControlDataKind.CheckAreaYcOffset;
			}

			// This is the last branch, so IControlDataRegionInfo is found only after all 61
			// comparisons have run. A new interface needs both a branch like this and a matching
			// ControlDataKind member. Without the branch, it falls through to the exception below.
			if (typeof(TControlData) == typeof(IControlDataRegionInfo))
			{
				return ControlDataKind.RegionInfo;
			}

			// Any type without a branch above lands here, including a newly added control data
			// interface, which only gets its own kind once it has its own branch.
			throw new System.NotSupportedException();
		}
	}
}
