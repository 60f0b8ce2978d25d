/*
 * Central factory contract that hands out view models for the pattern model's data and value
 * types. Parameterless getters get nothing from the caller. The others build a view model around a
 * table, data object or presenter they are given, sometimes together with state data or the whole
 * table set. RemoveViewModel and RemoveViewModelToData remove a view model, identified either by
 * the view model itself or by a data object.
 */
using System.Runtime.InteropServices;
using Lanvemex.Components.Data.PatternData.Machine;
using Lanvemex.Components.Data.PatternData.Pattern;
using Lanvemex.Components.Data.PatternData.KnittingElement;
using Lanvemex.Components.Data.PatternData.PatternElement;
using Lanvemex.Components.Data.PatternData.Shape;
using Lanvemex.Components.Data.PatternData.State;
using Lanvemex.Components.Data.PatternData.Tables;

namespace Lanvemex.Components.ViewModelFactory
{
    /// <summary>
    /// A fixed Guid from System.Runtime.InteropServices gives this interface a stable identifier.
    /// Changing the value gives the interface a different identity.
    /// </summary>
    [Guid("DF39868D-C30A-4470-8E5B-3187A36DF66E")]
    [Singleton]
    public interface IFactory
    {
        /// <summary>
        /// Parameterless getters like this one receive no input from the caller.
        /// </summary>
        ICarriageDirectionViewModel GetCarriageDirectionViewModel();

        ICheckAreaYcOffsetViewModel GetCheckAreaYcOffsetViewModel();

        /// <summary>
        /// The method is named GetClampViewModel, but its return type is IClampingViewModel.
        /// </summary>
        IClampingViewModel GetClampViewModel();

        ICollectionChamberMonitoringViewModel GetCollectionChamberMonitoringViewModel();

        /// <summary>
        /// Table getters take the table to be presented: ITableColor here, and matching table types
        /// for multi-system color, plating color, yarn carrier, Yci and Ydi.
        /// </summary>
        IColorViewModel GetColorViewModel(ITableColor table);

        ICombViewModel GetCombViewModel();

        ICycleBehaviorTypeViewModel GetCycleBehaviorTypeViewModel();

        IDirectionTypeViewModel GetDirectionTypeViewModel();

        IHeightCalculationKindViewModel GetHeightCalculationKindViewModel();

        IHoldDownFrontViewModel GetHoldDownFrontViewModel();

        IHoldDownRearViewModel GetHoldDownRearViewModel();

        IIntarsiaBindingViewModel GetIntarsiaBindingViewModel();

        IJacquardPictureSideViewModel GetJacquardPictureSideViewModel();

        IJacquardUseColorsViewModel GetJacquardUseColorsViewModel();

        IJacquardUseOfStitchLengthViewModel GetJacquardUseOfStitchLengthViewModel();

        /// <summary>
        /// One of two getters that pair a table with state data: this one takes IStateDataBase,
        /// while GetOrderViewModel takes IDesignStateData.
        /// </summary>
        IJacquardViewModel GetJacquardViewModel(ITableJacquard table, IStateDataBase stateData);

        /// <summary>
        /// Data-object getters wrap one data instance: knitting element data here, and likewise
        /// machine, pattern, pattern element and shape data.
        /// </summary>
        IKnittingElementDataViewModel GetKnittingElementDataViewModel(IKnittingElementData knittingElementData);

        IKnittingElementSubTypesViewModel GetKnittingElementSubTypesViewModel();

        IKnittingElementTypesViewModel GetKnittingElementTypesViewModel();

        IKnittingElementViewModel GetKnittingElementViewModel();

        IKnittingInRackingViewModel GetKnittingInRackingViewModel();

        IKnittingOutViewModel GetKnittingOutViewModel();

        IKnittingRangeEndViewModel GetKnittingRangeEndViewModel();

        IKnittingSystemViewModel GetKnittingSystemViewModel();

        IKnittingTechnologyViewModel GetKnittingTechnologyViewModel();

        IKwLayerViewModel GetKwLayerViewModel();

        ILinkingRowPositionKindViewModel GetLinkingRowPositionKindViewModel();

        ILockRearrangeRowViewModel GetLockRearrangeRowViewModel();

        IMachineSlowViewModel GetMachineSlowViewModel();

        IMachineStopViewModel GetMachineStopViewModel();

        /// <summary>
        /// Takes the IMachineData the machine view model is built on.
        /// </summary>
        IMachineViewModel GetMachineViewModel(IMachineData machineData);

        IMirrorKindViewModel GetMirrorKindViewModel();

        IMultiSystemColorViewModel GetMultiSystemColorViewModel(ITableMultiSystemColor table);

        INeedleActionViewModel GetNeedleActionViewModel();

        IOptionViewModel GetOptionViewModel();

        /// <summary>
        /// Pairs the order table with IDesignStateData, where the jacquard getter uses
        /// IStateDataBase.
        /// </summary>
        IOrderViewModel GetOrderViewModel(ITableOrder table, IDesignStateData designStateData);

        IPatternDataViewModel GetPatternDataViewModel(IPatternData patternData);

        IPatternElementDataViewModel GetPatternElementDataViewModel(IPatternElementData patternElementData);

        IPlatingColorViewModel GetPlatingColorViewModel(ITablePlatingColor table);

        IPowerTensionSettingsModeViewModel GetPowerTensionSettingsModeViewModel();

        IPresserFootViewModel GetPresserFootViewModel();

        /// <summary>
        /// Four getters for additional racking values, one each for front, left, rear and right,
        /// each returning its own interface type.
        /// </summary>
        IRackingAdditionalFrontValueViewModel GetRackingAdditionalFrontValueViewModel();

        IRackingAdditionalLeftValueViewModel GetRackingAdditionalLeftValueViewModel();

        IRackingAdditionalRearValueViewModel GetRackingAdditionalRearValueViewModel();

        IRackingAdditionalRightValueViewModel GetRackingAdditionalRightValueViewModel();

        IRackingRearTypeViewModel GetRackingRearTypeViewModel();

        IRackingRearValueViewModel GetRackingRearValueViewModel();

        IRibTypeViewModel GetRibTypeViewModel();

        /// <summary>
        /// The name drops the Table prefix, yet it returns ITableRowRangeMarkViewModel and takes an
        /// ITableRefRowRangeMark.
        /// </summary>
        ITableRowRangeMarkViewModel GetRowRangeMarkViewModel(ITableRefRowRangeMark table);

        IShapeCurveTypeViewModel GetShapeCurveTypeViewModel();

        IShapeDataViewModel GetShapeDataViewModel(IShapeData shapeData);

        IShapeElementRasterViewModel GetShapeElementRasterViewModel();

        IShapeElementTypeViewModel GetShapeElementTypeViewModel();

        IShapeFlagViewModel GetShapeFlagViewModel();

        IShapeInputTypeViewModel GetShapeInputTypeViewModel();

        IShapeInputUnitViewModel GetShapeInputUnitViewModel();

        IShapeMainLineTypeViewModel GetShapeMainLineTypeViewModel();

        IShapeMarkLinePosViewModel GetShapeMarkLinePosViewModel();

        IShapeNarrowingLookViewModel GetShapeNarrowingLookViewModel();

        IShapeOverlapWidthNarrowingViewModel GetShapeOverlapWidthNarrowingViewModel();

        IShapeOverlapWidthWideningViewModel GetShapeOverlapWidthWideningViewModel();

        IShapeSideViewModel GetShapeSideViewModel();

        IShapeSteppingDirectionViewModel GetShapeSteppingDirectionViewModel();

        ISingleShapeKindViewModel GetSingleShapeKindViewModel();

        ISintralExecutionDefinitionTypeViewModel GetSintralExecutionDefinitionTypeViewModel();

        ISintralInstructionPositionViewModel GetSintralInstructionPositionViewModel();

        ISteppingHeightViewModel GetSteppingHeightViewModel();

        IStrokeViewModel GetStrokeViewModel();

        ISymbolViewModel GetSymbolViewModel();

        /// <summary>
        /// Takes an ITableDataPresenter rather than one of the ITable types the other table getters
        /// use.
        /// </summary>
        ITablePresenterViewModel GetTablePresenterViewModel(ITableDataPresenter tableDataPresenter);

        ITakeDownAuxiliaryOpenInstructionViewModel GetTakeDownAuxiliaryOpenInstructionViewModel();

        ITakeDownFabricSensorViewModel GetTakeDownFabricSensorViewModel();

        ITakeDownMainAdditionalViewModel GetTakeDownMainAdditionalViewModel();

        ITakeDownMainOpenViewModel GetTakeDownMainOpenViewModel();

        ITargetRowKindViewModel GetTargetRowKindViewModel();

        /// <summary>
        /// Four parameterless tooltip configuration getters follow, for category, control kind,
        /// drawing type and needle kind.
        /// </summary>
        IToolTipConfigurationCategoryViewModel GetToolTipConfigurationCategoryViewModel();

        IToolTipConfigurationControlKindViewModel GetToolTipConfigurationControlKindViewModel();

        IToolTipConfigurationDrawingTypeViewModel GetToolTipConfigurationDrawingTypeViewModel();

        IToolTipConfigurationNeedleKindViewModel GetToolTipConfigurationNeedleKindViewModel();

        ITransferCastingOffCombineViewModel GetTransferCastingOffCombineViewModel();

        ITransferMultiSystemViewModel GetTransferMultiSystemViewModel();

        ITransferSeparateKwViewModel GetTransferSeparateKwViewModel();

        ITransferSurroundingViewModel GetTransferSurroundingViewModel();

        IWmnTypeViewModel GetWmnTypeViewModel();

        IYarnCarrierViewModel GetYarnCarrierViewModel(ITableYarnCarrier table);

        IYarnQualityUnitViewModel GetYarnQualityUnitViewModel();

        /// <summary>
        /// Receives both its own assignment table and the full ITableData set, as GetYcViewModel
        /// does below.
        /// </summary>
        IYarnToColorAssignmentViewModel GetYarnToColorAssignmentViewModel(ITableYarnToColorAssignment table, ITableData tables);

        IYciViewModel GetYciViewModel(ITableYci table);

        IYcPresetViewModel GetYcPresetViewModel();

        IYcTypeViewModel GetYcTypeViewModel();

        /// <summary>
        /// Like the yarn-to-color assignment getter, it also gets the full ITableData besides its
        /// own ITableYc table.
        /// </summary>
        IYcViewModel GetYcViewModel(ITableYc table, ITableData tables);

        IYdiViewModel GetYdiViewModel(ITableYdi table);

        /// <summary>
        /// Removes by view model reference. The parameter type IRepositoryBindingBase is the base
        /// of several view model interfaces here, such as ICurveParameterRefViewModel and
        /// IGradingConfigurationViewModel.
        /// </summary>
        void RemoveViewModel(IRepositoryBindingBase viewModel);

        /// <summary>
        /// Removes by data object instead. The parameter is a plain object, so the compiler accepts
        /// any instance.
        /// </summary>
        void RemoveViewModelToData(object data);
    }
}
