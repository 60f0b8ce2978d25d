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
			// IControlDataStroke matches none of these branches and ends at the fallback below.
			// IControlDataBase also passes the generic constraint, but with no branch of its own
			// it falls through the same way.
			if (typeof(TControlData) == typeof(IControlDataRowUid))
			{
				return ControlDataKind.ControlDataRowUid;
			}

			if (typeof(TControlData) == typeof(IControlDataRowNumber))
			{
				return ControlDataKind.ControlDataRowNumber;
			}

			if (typeof(TControlData) == typeof(IControlDataRowNumberVisual))
			{
				return ControlDataKind.ControlDataRowNumberVisual;
			}

			if (typeof(TControlData) == typeof(IControlDataJacquardNumber))
			{
				return ControlDataKind.ControlDataJacquardNumber;
			}

			if (typeof(TControlData) == typeof(IControlDataStroke))
			{
				return ControlDataKind.ControlDataStroke;
			}

			if (typeof(TControlData) == typeof(IControlDataStrokeNumber))
			{
				return ControlDataKind.ControlDataStrokeNumber;
			}

			if (typeof(TControlData) == typeof(IControlDataCarriageDirection))
			{
				return ControlDataKind.ControlDataCarriageDirection;
			}

			if (typeof(TControlData) == typeof(IControlDataKnittingSystem))
			{
				return ControlDataKind.ControlDataKnittingSystem;
			}

			if (typeof(TControlData) == typeof(IControlDataTakeDownMain))
			{
				return ControlDataKind.ControlDataTakeDownMain;
			}

			if (typeof(TControlData) == typeof(IControlDataTakeDownMainOpen))
			{
				return ControlDataKind.ControlDataTakeDownMainOpen;
			}

			if (typeof(TControlData) == typeof(IControlDataTakeDownAuxiliary))
			{
				return ControlDataKind.ControlDataTakeDownAuxiliary;
			}

			if (typeof(TControlData) == typeof(IControlDataTakeDownFabricSensor))
			{
				return ControlDataKind.ControlDataTakeDownFabricSensor;
			}

			if (typeof(TControlData) == typeof(IControlDataComb))
			{
				return ControlDataKind.ControlDataComb;
			}

			if (typeof(TControlData) == typeof(IControlDataCollectionChamberMonitoring))
			{
				return ControlDataKind.ControlDataCollectionChamberMonitoring;
			}

			if (typeof(TControlData) == typeof(IControlDataCarriageSpeed))
			{
				return ControlDataKind.ControlDataCarriageSpeed;
			}

			if (typeof(TControlData) == typeof(IControlDataMachineSlow))
			{
				return ControlDataKind.ControlDataMachineSlow;
			}

			if (typeof(TControlData) == typeof(IControlDataMachineStop))
			{
				return ControlDataKind.ControlDataMachineStop;
			}

			if (typeof(TControlData) == typeof(IControlDataSintralPrint))
			{
				return ControlDataKind.ControlDataSintralPrint;
			}

			if (typeof(TControlData) == typeof(IControlDataSintralFunction))
			{
				return ControlDataKind.ControlDataSintralFunction;
			}

			if (typeof(TControlData) == typeof(IControlDataTransferSurrounding))
			{
				return ControlDataKind.ControlDataTransferSurrounding;
			}

			if (typeof(TControlData) == typeof(IControlDataTransferMultiSystem))
			{
				return ControlDataKind.ControlDataTransferMultiSystem;
			}

			if (typeof(TControlData) == typeof(IControlDataTransferCastingOffCombine))
			{
				return ControlDataKind.ControlDataTransferCastingOffCombine;
			}

			if (typeof(TControlData) == typeof(IControlDataTransferSeparateKw))
			{
				return ControlDataKind.ControlDataTransferSeparateKw;
			}

			if (typeof(TControlData) == typeof(IControlDataLockRearrangeRow))
			{
				return ControlDataKind.ControlDataLockRearrangeRow;
			}

			if (typeof(TControlData) == typeof(IControlDataPresserFoot))
			{
				return ControlDataKind.ControlDataPresserFoot;
			}

			if (typeof(TControlData) == typeof(IControlDataHoldDownFront))
			{
				return ControlDataKind.ControlDataHoldDownFront;
			}

			if (typeof(TControlData) == typeof(IControlDataHoldDownRear))
			{
				return ControlDataKind.ControlDataHoldDownRear;
			}

			// Front, rear and the two second stitch length interfaces each map to their own kind
			// and are never folded together. Moving a return between these branches would swap
			// which stitch length setting a caller reads or writes.
			if (typeof(TControlData) == typeof(IControlDataStitchLengthFront))
			{
				return ControlDataKind.ControlDataStitchLengthFront;
			}

			if (typeof(TControlData) == typeof(IControlDataStitchLengthRear))
			{
				return ControlDataKind.ControlDataStitchLengthRear;
			}

			if (typeof(TControlData) == typeof(IControlDataStitchLengthSecondFront))
			{
				return ControlDataKind.ControlDataStitchLengthSecondFront;
			}

			if (typeof(TControlData) == typeof(IControlDataStitchLengthSecondRear))
			{
				return ControlDataKind.ControlDataStitchLengthSecondRear;
			}

			if (typeof(TControlData) == typeof(IControlDataReclaimingFront))
			{
				return ControlDataKind.ControlDataReclaimingFront;
			}

			if (typeof(TControlData) == typeof(IControlDataReclaimingRear))
			{
				return ControlDataKind.ControlDataReclaimingRear;
			}

			if (typeof(TControlData) == typeof(IControlDataYdi))
			{
				return ControlDataKind.ControlDataYdi;
			}

			if (typeof(TControlData) == typeof(IControlDataCycles))
			{
				return ControlDataKind.ControlDataCycles;
			}

			if (typeof(TControlData) == typeof(IControlDataMa))
			{
				return ControlDataKind.ControlDataMa;
			}

			if (typeof(TControlData) == typeof(IControlDataCA))
			{
				return ControlDataKind.ControlDataCA;
			}

			if (typeof(TControlData) == typeof(IControlDataRackingCorrection))
			{
				return ControlDataKind.ControlDataRackingCorrection;
			}

			if (typeof(TControlData) == typeof(IControlDataRackingRearType))
			{
				return ControlDataKind.ControlDataRackingRearType;
			}

			if (typeof(TControlData) == typeof(IControlDataRackingRearValue))
			{
				return ControlDataKind.ControlDataRackingRearValue;
			}

			// The rear, front, left and right additional racking values likewise keep separate
			// kinds, so each direction needs its own branch.
			if (typeof(TControlData) == typeof(IControlDataRackingAdditionalRearValue))
			{
				return ControlDataKind.ControlDataRackingAdditionalRearValue;
			}

			if (typeof(TControlData) == typeof(IControlDataRackingAdditionalFrontValue))
			{
				return ControlDataKind.ControlDataRackingAdditionalFrontValue;
			}

			if (typeof(TControlData) == typeof(IControlDataRackingAdditionalLeftValue))
			{
				return ControlDataKind.ControlDataRackingAdditionalLeftValue;
			}

			if (typeof(TControlData) == typeof(IControlDataRackingAdditionalRightValue))
			{
				return ControlDataKind.ControlDataRackingAdditionalRightValue;
			}

			if (typeof(TControlData) == typeof(IControlDataYcs))
			{
				return ControlDataKind.ControlDataYcs;
			}

			if (typeof(TControlData) == typeof(IControlDataKwLayer))
			{
				return ControlDataKind.ControlDataKwLayer;
			}

			if (typeof(TControlData) == typeof(IControlDataIntarsiaBinding))
			{
				return ControlDataKind.ControlDataIntarsiaBinding;
			}

			if (typeof(TControlData) == typeof(IControlDataKnittingInRacking))
			{
				return ControlDataKind.ControlDataKnittingInRacking;
			}

			if (typeof(TControlData) == typeof(IControlDataKnittingOut))
			{
				return ControlDataKind.ControlDataKnittingOut;
			}

			if (typeof(TControlData) == typeof(IControlDataKwNarrowingSequence))
			{
				return ControlDataKind.ControlDataKwNarrowingSequence;
			}

			if (typeof(TControlData) == typeof(IControlDataKwStructureTransferSequence))
			{
				return ControlDataKind.ControlDataKwStructureTransferSequence;
			}

			if (typeof(TControlData) == typeof(IControlDataSwingStroke))
			{
				return ControlDataKind.ControlDataSwingStroke;
			}

			if (typeof(TControlData) == typeof(IControlDataYcCombine))
			{
				return ControlDataKind.ControlDataYcCombine;
			}

			if (typeof(TControlData) == typeof(IControlDataYpi))
			{
				return ControlDataKind.ControlDataYpi;
			}

			if (typeof(TControlData) == typeof(IControlDataYci))
			{
				return ControlDataKind.ControlDataYci;
			}

			if (typeof(TControlData) == typeof(IControlDataRowRangeMarks))
			{
				return ControlDataKind.ControlDataRowRangeMarks;
			}

			if (typeof(TControlData) == typeof(IControlDataYcPreset))
			{
				return ControlDataKind.ControlDataYcPreset;
			}

			if (typeof(TControlData) == typeof(IControlDataNeedleBedCenter))
			{
				return ControlDataKind.ControlDataNeedleBedCenter;
			}

			if (typeof(TControlData) == typeof(IControlDataSintralRowNo))
			{
				return ControlDataKind.ControlDataSintralRowNo;
			}

			if (typeof(TControlData) == typeof(IControlDataCheckAreaYcOffset))
			{
				return ControlDataKind.ControlDataCheckAreaYcOffset;
			}

			if (typeof(TControlData) == typeof(IControlDataRegionInfo))
			{
				return ControlDataKind.ControlDataRegionInfo;
			}

			// Any type without a branch above lands here, including a newly added control data
			// interface. It gets ControlDataRegionInfo, the same value IControlDataRegionInfo
			// returns, and no exception is raised. The result alone therefore cannot tell an
			// unmapped type from region info, and a new interface only gets its own kind once it
			// has its own branch.
			return ControlDataKind.ControlDataRegionInfo;
		}
	}
}
