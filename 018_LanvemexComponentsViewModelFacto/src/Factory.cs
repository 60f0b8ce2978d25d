using System;
using System.Collections.Generic;
using System.Linq;
using Lanvemex.Components.Data.PatternData.Pattern;
using Lanvemex.Components.Data.PatternData.PatternElement;
using Lanvemex.Components.Data.PatternData.Shape;
using Lanvemex.Components.Data.PatternData.KnittingElement;
using Lanvemex.Components.Data.PatternData.Machine;
using Lanvemex.Components.Infrastructure;
using Lanvemex.Components.Data.PatternData.Tables;
using Lanvemex.Components.Data.PatternData.State;
using Lanvemex.Translation;

namespace Lanvemex.Components.ViewModelFactory
{
    /// <summary>
    /// Factory for whole bindings.
    /// </summary>
    public class Factory : IFactory
    {
        /// <summary>
        /// This value is fixed to false, so the three helpers below always change the collection
        /// directly on the calling thread.
        /// </summary>
        private static readonly bool UseSync = false;

        /// <summary>
        /// Add item synchronised to ui thread
        /// </summary>
        /// <typeparam name="T"></typeparam>
        /// <param name="collection">The collection.</param>
        /// <param name="newItem">The new item.</param>
        public static void AddSyncToUiThread<T>(ICollection<T> collection, T newItem)
        {
            if (UseSync)
                ThreadingHelper.SyncToUiThread(() => collection.Add(newItem));
            else
                collection.Add(newItem);
        }

        /// <summary>
        /// Clear items synchronised to ui thread
        /// </summary>
        /// <typeparam name="T"></typeparam>
        /// <param name="collection">The collection.</param>
        public static void ClearSyncToUiThread<T>(ICollection<T> collection)
        {
            if (UseSync)
                ThreadingHelper.SyncToUiThread(collection.Clear);
            else
                collection.Clear();
        }

        /// <summary>
        /// Remove item synchronised to ui thread
        /// </summary>
        /// <typeparam name="T"></typeparam>
        /// <param name="collection">The collection.</param>
        /// <param name="newItem">The new item.</param>
        public static void RemoveSyncToUiThread<T>(ICollection<T> collection, T newItem)
        {
            if (UseSync)
                ThreadingHelper.SyncToUiThread(() => collection.Remove(newItem));
            else
                collection.Remove(newItem);
        }

        private readonly Dictionary<object, IRepositoryBindingBase> viewModels = new Dictionary<object, IRepositoryBindingBase>();

        public Factory()
        {
            // The static event keeps a reference to this factory, so the factory and every cached
            // view model stay reachable while subscribed.
            TranslationManager.LanguageChanged += OnLanguageChanged;
        }

        /// <summary>
        /// Returns view model for the option settings
        /// </summary>
        /// <returns> ViewModel for option settings </returns>
        public IOptionViewModel GetOptionViewModel()
        {
            return GetOrCreateViewModel<OptionViewModel>();
        }
        
        /// <summary>
        /// Removes the view model to a specific view model. If the data are for
        /// example deleted, it's no longer need to store view model in factory.
        /// </summary>
        /// <param name="viewModel">this view model will be removed
        /// from view model collection.</param>
        public void RemoveViewModel(IRepositoryBindingBase viewModel)
        {
            // ContainsValue and the FirstOrDefault search both scan every entry, so removal by
            // view model is linear in the cache size.
            if (viewModels.ContainsValue(viewModel))
            {
                var viewModelData = viewModels.FirstOrDefault(itm => itm.Value == viewModel);

                (viewModel as RepositoryBindingBase)?.Cleanup();

                viewModels.Remove(viewModelData.Key);
            }
        }

        /// <summary>
        /// Removes the view model to a specific view model. If the data are for
        /// example deleted, it's no longer need to store view model in factory.
        /// </summary>
        /// <param name="data">where the associated view model will be removed
        /// from view model collection.</param>
        public void RemoveViewModelToData(object data)
        {
            // The key lookup uses the dictionary's equality, while the search below compares by
            // reference. Both agree unless the data type overrides Equals.
            if (viewModels.ContainsKey(data))
            {
                var viewModelData = viewModels.FirstOrDefault(itm => itm.Key == data);

                (viewModelData.Value as RepositoryBindingBase)?.Cleanup();

                viewModels.Remove(viewModelData.Key);
            }
        }

        /// <summary>
        /// Adds the view model.
        /// </summary>
        /// <param name="viewModel">The view model.</param>
        /// <param name="data">view model data.</param>
        public void AddViewModel(RepositoryBindingBase viewModel, object data)
        {
            // Neither the data nor the view model may already be cached. A duplicate is ignored
            // silently and the existing entry stays.
            if (!viewModels.ContainsKey(data) && !viewModels.ContainsValue(viewModel))
            {
                viewModels.Add(data, viewModel);
            }
        }

        private void OnLanguageChanged(object sender, EventArgs e)
        {
            // Handlers run while the dictionary is being enumerated. If one adds or removes a view
            // model through this factory, the enumeration throws InvalidOperationException.
            foreach (var viewModel in viewModels)
            {
                (viewModel.Value as RepositoryBindingBase)?.OnLanguageChanged();
            }
        }

        /// <summary>
        /// Returns view model for CarriageDirectionType
        /// </summary>
        /// <returns>ViewModel for CarriageDirectionType</returns>
        public ICarriageDirectionViewModel GetCarriageDirectionViewModel()
        {
            return GetOrCreateViewModel<CarriageDirectionViewModel>();
        }
        /// <summary>
        /// Returns view model for KnittingElementSubTypes
        /// </summary>
        /// <returns> ViewModel for KnittingElementSubTypes </returns>
        public IKnittingElementSubTypesViewModel GetKnittingElementSubTypesViewModel()
        {
            return GetOrCreateViewModel<KnittingElementSubTypesViewModel>();
        }
        /// <summary>
        /// Returns view model for CollectionChamberMonitoring
        /// </summary>
        /// <returns> ViewModel for CollectionChamberMonitoring </returns>
        public ICollectionChamberMonitoringViewModel GetCollectionChamberMonitoringViewModel()
        {
            return GetOrCreateViewModel<CollectionChamberMonitoringViewModel>();
        }
        /// <summary>
        /// Returns view model for Comb
        /// </summary>
        /// <returns> ViewModel for Comb </returns>
        public ICombViewModel GetCombViewModel()
        {
            return GetOrCreateViewModel<CombViewModel>();
        }

        /// <summary>
        /// Returns view model for HoldDownFront
        /// </summary>
        /// <returns> ViewModel for HoldDownFront </returns>
        public IHoldDownFrontViewModel GetHoldDownFrontViewModel()
        {
            return GetOrCreateViewModel<HoldDownFrontViewModel>();
        }
        /// <summary>
        /// Returns view model for HoldDownRear
        /// </summary>
        /// <returns> ViewModel for HoldDownRear </returns>
        public IHoldDownRearViewModel GetHoldDownRearViewModel()
        {
            return GetOrCreateViewModel<HoldDownRearViewModel>();
        }

        /// <summary>
        /// Returns view model for IntarsiaBinding
        /// </summary>
        /// <returns> ViewModel for IntarsiaBinding </returns>
        public IIntarsiaBindingViewModel GetIntarsiaBindingViewModel()
        {
            return GetOrCreateViewModel<IntarsiaBindingViewModel>();
        }

        /// <summary>
        /// Returns view model for KnittingInRacking
        /// </summary>
        /// <returns> ViewModel for KnittingInRacking </returns>
        public IKnittingInRackingViewModel GetKnittingInRackingViewModel()
        {
            return GetOrCreateViewModel<KnittingInRackingViewModel>();
        }

        /// <summary>
        /// Returns view model for KnittingOut
        /// </summary>
        /// <returns> ViewModel for KnittingOut </returns>
        public IKnittingOutViewModel GetKnittingOutViewModel()
        {
            return GetOrCreateViewModel<KnittingOutViewModel>();
        }

        /// <summary>
        /// Returns view model for KnittingSystem
        /// </summary>
        /// <returns> ViewModel for KnittingSystem </returns>
        public IKnittingSystemViewModel GetKnittingSystemViewModel()
        {
            return GetOrCreateViewModel<KnittingSystemViewModel>();
        }

        /// <summary>
        /// Returns view model for KwLayer
        /// </summary>
        /// <returns> ViewModel for KwLayer </returns>
        public IKwLayerViewModel GetKwLayerViewModel()
        {
            return GetOrCreateViewModel<KwLayerViewModel>();
        }

        /// <summary>
        /// Returns view model for LockRearrangeRow
        /// </summary>
        /// <returns> ViewModel for LockRearrangeRow </returns>
        public ILockRearrangeRowViewModel GetLockRearrangeRowViewModel()
        {
            return GetOrCreateViewModel<LockRearrangeRowViewModel>();
        }

        /// <summary>
        /// Returns view model for MachineSlow
        /// </summary>
        /// <returns> ViewModel for MachineSlow </returns>
        public IMachineSlowViewModel GetMachineSlowViewModel()
        {
            return GetOrCreateViewModel<MachineSlowViewModel>();
        }

        /// <summary>
        /// Returns view model for MachineStop
        /// </summary>
        /// <returns> ViewModel for MachineStop </returns>
        public IMachineStopViewModel GetMachineStopViewModel()
        {
            return GetOrCreateViewModel<MachineStopViewModel>();
        }

        /// <summary>
        /// Returns view model for PresserFoot
        /// </summary>
        /// <returns> ViewModel for PresserFoot </returns>
        public IPresserFootViewModel GetPresserFootViewModel()
        {
            return GetOrCreateViewModel<PresserFootViewModel>();
        }

        /// <summary>
        /// Returns view model for RackingAdditionalFrontValue
        /// </summary>
        /// <returns> ViewModel for RackingAdditionalFrontValue </returns>
        public IRackingAdditionalFrontValueViewModel GetRackingAdditionalFrontValueViewModel()
        {
            return GetOrCreateViewModel<RackingAdditionalFrontValueViewModel>();
        }

        /// <summary>
        /// Returns view model for RackingAdditionalLeftValue
        /// </summary>
        /// <returns> ViewModel for RackingAdditionalLeftValue </returns>
        public IRackingAdditionalLeftValueViewModel GetRackingAdditionalLeftValueViewModel()
        {
            return GetOrCreateViewModel<RackingAdditionalLeftValueViewModel>();
        }

        /// <summary>
        /// Returns view model for RackingAdditionalRearValue
        /// </summary>
        /// <returns> ViewModel for RackingAdditionalRearValue </returns>
        public IRackingAdditionalRearValueViewModel GetRackingAdditionalRearValueViewModel()
        {
            return GetOrCreateViewModel<RackingAdditionalRearValueViewModel>();
        }

        /// <summary>
        /// Returns view model for RackingAdditionalRightValue
        /// </summary>
        /// <returns> ViewModel for RackingAdditionalRightValue </returns>
        public IRackingAdditionalRightValueViewModel GetRackingAdditionalRightValueViewModel()
        {
            return GetOrCreateViewModel<RackingAdditionalRightValueViewModel>();
        }

        /// <summary>
        /// Returns view model for RackingRearType
        /// </summary>
        /// <returns> ViewModel for RackingRearType </returns>
        public IRackingRearTypeViewModel GetRackingRearTypeViewModel()
        {
            return GetOrCreateViewModel<RackingRearTypeViewModel>();
        }

        /// <summary>
        /// Returns view model for RackingRearValue
        /// </summary>
        /// <returns> ViewModel for RackingRearValue </returns>
        public IRackingRearValueViewModel GetRackingRearValueViewModel()
        {
            return GetOrCreateViewModel<RackingRearValueViewModel>();
        }

        /// <summary>
        /// Returns view model for Stroke
        /// </summary>
        /// <returns> ViewModel for Stroke </returns>
        public IStrokeViewModel GetStrokeViewModel()
        {
            return GetOrCreateViewModel<StrokeViewModel>();
        }

        /// <summary>
        /// Returns view model for TakeDownFabricSensor
        /// </summary>
        /// <returns> ViewModel for TakeDownFabricSensor </returns>
        public ITakeDownFabricSensorViewModel GetTakeDownFabricSensorViewModel()
        {
            return GetOrCreateViewModel<TakeDownFabricSensorViewModel>();
        }

        /// <summary>
        /// Returns view model for TakeDownMainAdditional
        /// </summary>
        /// <returns> ViewModel for TakeDownMainAdditional </returns>
        public ITakeDownMainAdditionalViewModel GetTakeDownMainAdditionalViewModel()
        {
            return GetOrCreateViewModel<TakeDownMainAdditionalViewModel>();
        }

        /// <summary>
        /// Returns view model for TakeDownMainOpen
        /// </summary>
        /// <returns> ViewModel for TakeDownMainOpen </returns>
        public ITakeDownMainOpenViewModel GetTakeDownMainOpenViewModel()
        {
            return GetOrCreateViewModel<TakeDownMainOpenViewModel>();
        }

        /// <summary>
        /// Returns view model for TransferCastingOffCombine
        /// </summary>
        /// <returns> ViewModel for TransferCastingOffCombine </returns>
        public ITransferCastingOffCombineViewModel GetTransferCastingOffCombineViewModel()
        {
            return GetOrCreateViewModel<TransferCastingOffCombineViewModel>();
        }

        /// <summary>
        /// Returns view model for TransferMuliSystem
        /// </summary>
        /// <returns> ViewModel for TransferMultiSystem </returns>
        public ITransferMultiSystemViewModel GetTransferMultiSystemViewModel()
        {
            return GetOrCreateViewModel<TransferMultiSystemViewModel>();
        }

        /// <summary>
        /// Returns view model for TransferSeparateKw
        /// </summary>
        /// <returns> ViewModel for TransferSeparateKw </returns>
        public ITransferSeparateKwViewModel GetTransferSeparateKwViewModel()
        {
            return GetOrCreateViewModel<TransferSeparateKwViewModel>();
        }

        /// <summary>
        /// Returns view model for TransferSurrounding
        /// </summary>
        /// <returns> ViewModel for TransferSurrounding </returns>
        public ITransferSurroundingViewModel GetTransferSurroundingViewModel()
        {
            return GetOrCreateViewModel<TransferSurroundingViewModel>();
        }

        /// <summary>
        /// Returns view model for YcPreset
        /// </summary>
        /// <returns> ViewModel for YcPreset </returns>
        public IYcPresetViewModel GetYcPresetViewModel()
        {
            return GetOrCreateViewModel<YcPresetViewModel>();
        }

        /// <summary>
        /// Returns view model for CheckAreaYcOffset
        /// </summary>
        /// <returns> ViewModel for CheckAreaYcOffset </returns>
        public ICheckAreaYcOffsetViewModel GetCheckAreaYcOffsetViewModel()
        {
            return GetOrCreateViewModel<CheckAreaYcOffsetViewModel>();
        }

        /// <summary>
        /// Returns view model for container "tabel data presenters"
        /// for example: PatternData - will represent the pattern data ViewModel
        /// translates into view model collection
        /// e.g. 1 Image: IPatternData_1.Images [0]
        /// e.g. 2 YarnCarrier: IPatternData_1.Tables.YarnCarrierTable
        /// </summary>
        /// <param name="tableDataPresenter">tabel data presenter</param>
        /// <returns>tabel data presenter ViewModel</returns>
        public ITablePresenterViewModel GetTablePresenterViewModel(ITableDataPresenter tableDataPresenter)
        {
            // The checks run in this order, so data implementing several of these interfaces maps
            // to the first match. Any other presenter type yields null.
            if (tableDataPresenter is IPatternData) return GetPatternDataViewModel((IPatternData)tableDataPresenter);
            if (tableDataPresenter is IShapeData) return GetShapeDataViewModel((IShapeData)tableDataPresenter);
            if (tableDataPresenter is IKnittingElementData) return GetKnittingElementDataViewModel((IKnittingElementData)tableDataPresenter);
            return tableDataPresenter is IPatternElementData ? GetPatternElementDataViewModel((IPatternElementData)tableDataPresenter) : null;
        }

        /// <summary>
        /// Returns view model for PatternElementData
        /// </summary>
        /// <returns>IPatternElementDataViewModel
        /// ViewModel for PatternElementData.</returns>
        public IPatternElementDataViewModel GetPatternElementDataViewModel(IPatternElementData patternElementData)
        {
            return GetOrCreateViewModel<PatternElementDataViewModel>(patternElementData);
        }

        /// <summary>
        /// Returns view model for shapeData
        /// </summary>
        /// <returns>IShapeData
        /// ViewModel for shapeData.</returns>
        public IShapeDataViewModel GetShapeDataViewModel(IShapeData shapeData)
        {
            return GetOrCreateViewModel<ShapeDataViewModel>(shapeData);
        }

        /// <summary>
        /// Returns view model for knittingElementData
        /// </summary>
        /// <returns>IKnittingElementData
        /// ViewModel for knittingElementData.</returns>
        public IKnittingElementDataViewModel GetKnittingElementDataViewModel(IKnittingElementData knittingElementData)
        {
            return GetOrCreateViewModel<KnittingElementDataViewModel>(knittingElementData);
        }

        /// <summary>
        /// Returns view model for PatternData
        /// </summary>
        /// <returns> IPatternDataViewModel
        /// ViewModel for PatternData.</returns>
        public IPatternDataViewModel GetPatternDataViewModel(IPatternData patternData)
        {
            return GetOrCreateViewModel<PatternDataViewModel>(patternData);
        }

        /// <summary>
        /// Returns view model for machineData
        /// </summary>
        /// <returns> IMachineData
        /// ViewModel for machineData.</returns>
        public IMachineViewModel GetMachineViewModel(IMachineData machineData)
        {
            return GetOrCreateViewModel<MachineViewModel>(machineData);
        }

        /// <summary>
        /// Returns view model for KnittingElement
        /// </summary>
        /// <returns> IKnittingElementViewModel
        /// ViewModel for KnittingElement.</returns>
        public IKnittingElementViewModel GetKnittingElementViewModel()
        {
            return GetOrCreateViewModel<KnittingElementViewModel>();
        }

        /// <summary>
        /// Returns view model for ShapeInputUnit
        /// </summary>
        /// <returns> ShapeInputUnitViewModel
        /// ViewModel for ShapeInputUnit.</returns>
        public IShapeInputUnitViewModel GetShapeInputUnitViewModel()
        {
            return GetOrCreateViewModel<ShapeInputUnitViewModel>();
        }

        /// <summary>
        /// Returns view model for TakeDown
        /// </summary>
        /// <returns> TakeDownAuxiliaryOpenInstructionViewModel
        /// ViewModel for TakeDown.</returns>
        public ITakeDownAuxiliaryOpenInstructionViewModel GetTakeDownAuxiliaryOpenInstructionViewModel()
        {
            return GetOrCreateViewModel<TakeDownAuxiliaryOpenInstructionViewModel>();
        }

        /// <summary>
        /// Returns view model for ToolTipConfigurationCategory
        /// </summary>
        /// <returns> ToolTipConfigurationCategoryViewModel 
        /// ViewModel for ToolTipConfigurationCategory.</returns>
        public IToolTipConfigurationCategoryViewModel GetToolTipConfigurationCategoryViewModel()
        {
            return GetOrCreateViewModel<ToolTipConfigurationCategoryViewModel>();
        }

        /// <summary>
        /// Returns view model for ToolTipConfigurationControlKind
        /// </summary>
        /// <returns> ToolTipConfigurationControlKindViewModel
        /// ViewModel for ToolTipConfigurationControlKind.</returns>
        public IToolTipConfigurationControlKindViewModel GetToolTipConfigurationControlKindViewModel()
        {
            return GetOrCreateViewModel<ToolTipConfigurationControlKindViewModel>();
        }

        /// <summary>
        /// Returns view model for ToolTipConfigurationDrawingType
        /// </summary>
        /// <returns> ToolTipConfigurationDrawingTypeViewModel
        /// ViewModel for ToolTipConfigurationDrawingType.</returns>
        public IToolTipConfigurationDrawingTypeViewModel GetToolTipConfigurationDrawingTypeViewModel()
        {
            return GetOrCreateViewModel<ToolTipConfigurationDrawingTypeViewModel>();
        }

        /// <summary>
        /// Returns view model for ToolTipConfigurationNeedleKind
        /// </summary>
        /// <returns> ToolTipConfigurationNeedleKindViewModel
        /// ViewModel for ToolTipConfigurationNeedleKind.</returns>
        public IToolTipConfigurationNeedleKindViewModel GetToolTipConfigurationNeedleKindViewModel()
        {
            return GetOrCreateViewModel<ToolTipConfigurationNeedleKindViewModel>();
        }

        /// <summary>
        /// Returns view model for DirectionTypeViewModel
        /// </summary>
        /// <returns> DirectionTypeViewModel 
        /// ViewModel for DirectionTypeViewModel.</returns>
        public IDirectionTypeViewModel GetDirectionTypeViewModel()
        {
            return GetOrCreateViewModel<DirectionTypeViewModel>();
        }

        /// <summary>
        /// Returns view model for SintralExecutionDefinitionTypeViewModel
        /// </summary>
        /// <returns> SintralExecutionDefinitionTypeViewModel 
        /// ViewModel for SintralExecutionDefinitionTypeViewModel.</returns>
        public ISintralExecutionDefinitionTypeViewModel GetSintralExecutionDefinitionTypeViewModel()
        {
            return GetOrCreateViewModel<SintralExecutionDefinitionTypeViewModel>();
        }

        /// <summary>
        /// Returns view model for SintralInstructionPosition
        /// </summary>
        /// <returns> SintralInstructionPositionViewModel
        /// ViewModel for SintralInstructionPosition.</returns>
        public ISintralInstructionPositionViewModel GetSintralInstructionPositionViewModel()
        {
            return GetOrCreateViewModel<SintralInstructionPositionViewModel>();
        }

        /// <summary>
        /// Returns view model for LinkingRowPositionKind
        /// </summary>
        /// <returns> LinkingRowPositionKindViewModel
        /// ViewModel for LinkingRowPositionKind.</returns> 
        public ILinkingRowPositionKindViewModel GetLinkingRowPositionKindViewModel()
        {
            return GetOrCreateViewModel<LinkingRowPositionKindViewModel>();
        }

        /// <summary>
        /// Returns view model for SteppingHeight
        /// </summary>
        /// <returns> SteppingHeightViewModel
        /// ViewModel for SteppingHeightViewModel.</returns>
        public ISteppingHeightViewModel GetSteppingHeightViewModel()
        {
            return GetOrCreateViewModel<SteppingHeightViewModel>();
        }

        /// <summary>
        /// Returns view model for TargetRowKind
        /// </summary>
        /// <returns> TargetRowKindViewModel
        /// ViewModel for TargetRowKind.</returns>
        public ITargetRowKindViewModel GetTargetRowKindViewModel()
        {
            return GetOrCreateViewModel<TargetRowKindViewModel>();
        }

        /// <summary>
        /// Returns view model for CycleBehaviorType
        /// </summary>
        /// <returns> CycleBehaviorType
        /// ViewModel for CycleBehaviorType.</returns>
        public ICycleBehaviorTypeViewModel GetCycleBehaviorTypeViewModel()
        {
            return GetOrCreateViewModel<CycleBehaviorTypeViewModel>();
        }

        /// <summary>
        /// Returns view model for ShapeCurveType
        /// </summary>
        /// <returns> ShapeCurveTypeViewModel
        /// ViewModel for ShapeCurveType.</returns>
        public IShapeCurveTypeViewModel GetShapeCurveTypeViewModel()
        {
            return GetOrCreateViewModel<ShapeCurveTypeViewModel>();
        }

        /// <summary>
        /// Returns view model for ShapeMainLineType
        /// </summary>
        /// <returns> ShapeMainLineTypeViewModel 
        /// ViewModel for ShapeMainLineType.</returns>
        public IShapeMainLineTypeViewModel GetShapeMainLineTypeViewModel()
        {
            return GetOrCreateViewModel<ShapeMainLineTypeViewModel>();
        }

        /// <summary>
        /// Returns view model for ShapeSide
        /// </summary>
        /// <returns> ShapeSideViewModel 
        /// ViewModel for ShapeSide.</returns>
        public IShapeSideViewModel GetShapeSideViewModel()
        {
            return GetOrCreateViewModel<ShapeSideViewModel>();
        }

        /// <summary>
        /// Returns view model for ShapeSteppingDirection
        /// </summary>
        /// <returns> ShapeSteppingDirectionViewModel
        /// ViewModel for ShapeSteppingDirection.</returns>
        public IShapeSteppingDirectionViewModel GetShapeSteppingDirectionViewModel()
        {
            return GetOrCreateViewModel<ShapeSteppingDirectionViewModel>();
        }

        /// <summary>
        /// Returns view model for KnittingElementTypes
        /// </summary>
        /// <returns> KnittingElementTypesViewModel
        /// ViewModel for KnittingElementTypes.</returns>
        public IKnittingElementTypesViewModel GetKnittingElementTypesViewModel()
        {
            return GetOrCreateViewModel<KnittingElementTypesViewModel>();
        }

        /// <summary>
        /// Returns view model for ShapeFlag
        /// </summary>
        /// <returns> ShapeFlagViewModel
        /// ViewModel for ShapeFlag.</returns>
        public IShapeFlagViewModel GetShapeFlagViewModel()
        {
            return GetOrCreateViewModel<ShapeFlagViewModel>();
        }

        /// <summary>
        /// Returns view model for KnittingTechnology
        /// </summary>
        /// <returns>KnittingTechnologyViewModel
        /// ViewModel for KnittingTechnology.</returns>
        public IKnittingTechnologyViewModel GetKnittingTechnologyViewModel()
        {
            return GetOrCreateViewModel<KnittingTechnologyViewModel>();
        }

        /// <summary>
        /// Returns view model for MirrorKind
        /// </summary>
        /// <returns> MirrorKindViewModel
        /// ViewModel for MirrorKind.</returns>
        public IMirrorKindViewModel GetMirrorKindViewModel()
        {
            return GetOrCreateViewModel<MirrorKindViewModel>();
        }

        /// <summary>
        /// Returns view model for PowerTensionSettingsMode
        /// </summary>
        /// <returns> PowerTensionSettingsModeViewModel
        /// ViewModel for PowerTensionSettingsMode.</returns>
        public IPowerTensionSettingsModeViewModel GetPowerTensionSettingsModeViewModel()
        {
            return GetOrCreateViewModel<PowerTensionSettingsModeViewModel>();
        }

        /// <summary>
        /// Returns view model for YcType
        /// </summary>
        /// <returns> YcTypeViewModel
        /// ViewModel for YcType.</returns>
        public IYcTypeViewModel GetYcTypeViewModel()
        {
            return GetOrCreateViewModel<YcTypeViewModel>();
        }

        /// <summary>
        /// Returns view model for ShapeInputType
        /// </summary>
        /// <returns> ShapeInputTypeViewModel
        /// ViewModel for ShapeInputType.</returns>
        public IShapeInputTypeViewModel GetShapeInputTypeViewModel()
        {
            return GetOrCreateViewModel<ShapeInputTypeViewModel>();
        }

        /// <summary>
        /// Returns view model for ShapeOverlapWidthWidening
        /// </summary>
        /// <returns> ShapeOverlapWidthWideningViewModel
        /// ViewModel for ShapeOverlapWidthWidening.</returns>
        public IShapeOverlapWidthWideningViewModel GetShapeOverlapWidthWideningViewModel()
        {
            return GetOrCreateViewModel<ShapeOverlapWidthWideningViewModel>();
        }

        /// <summary>
        /// Returns view model for ShapeOverlapWidthNarrowing
        /// </summary>
        /// <returns> ShapeOverlapWidthNarrowingViewModel
        /// ViewModel for ShapeOverlapWidthNarrowing.</returns>
        public IShapeOverlapWidthNarrowingViewModel GetShapeOverlapWidthNarrowingViewModel()
        {
            return GetOrCreateViewModel<ShapeOverlapWidthNarrowingViewModel>();
        }

        /// <summary>
        /// Returns view model for ShapeNarrowingLook
        /// </summary>
        /// <returns> ShapeNarrowingLookViewModel
        /// ViewModel for ShapeNarrowingLook.</returns>
        public IShapeNarrowingLookViewModel GetShapeNarrowingLookViewModel()
        {
            return GetOrCreateViewModel<ShapeNarrowingLookViewModel>();
        }

        /// <summary>
        /// Returns view model for KnittingRangeEnd
        /// </summary>
        /// <returns> KnittingRangeEndViewModel
        /// ViewModel for KnittingRangeEnd.</returns>
        public IKnittingRangeEndViewModel GetKnittingRangeEndViewModel()
        {
            return GetOrCreateViewModel<KnittingRangeEndViewModel>();
        }

        /// <summary>
        /// Returns view model for ShapeElementType
        /// </summary>
        /// <returns> ShapeElementType
        /// ViewModel for ShapeElementType.</returns>
        public IShapeElementTypeViewModel GetShapeElementTypeViewModel()
        {
            return GetOrCreateViewModel<ShapeElementTypeViewModel>();
        }

        /// <summary>
        /// Returns view model for HeightCalculationKind
        /// </summary>
        /// <returns> HeightCalculationKind
        /// ViewModel for HeightCalculationKind.</returns>
        public IHeightCalculationKindViewModel GetHeightCalculationKindViewModel()
        {
            return GetOrCreateViewModel<HeightCalculationKindViewModel>();
        }

        /// <summary>
        /// Returns view model for Clamp
        /// </summary>
        /// <returns> ClampingViewModel
        /// ViewModel for Clamp.</returns>
        public IClampingViewModel GetClampViewModel()
        {
            return GetOrCreateViewModel<ClampingViewModel>();
        }

        /// <summary>
        /// Returns view model for JacquardPictureSide
        /// </summary>
        /// <returns> JacquardPictureSideViewModel
        /// ViewModel for JacquardPictureSide.</returns>
        public IJacquardPictureSideViewModel GetJacquardPictureSideViewModel()
        {
            return GetOrCreateViewModel<JacquardPictureSideViewModel>();
        }

        /// <summary>
        /// Returns view model for JacquardUseColors
        /// </summary>
        /// <returns> JacquardUseColorsViewModel
        /// ViewModel for JacquardUseColors.</returns>
        public IJacquardUseColorsViewModel GetJacquardUseColorsViewModel()
        {
            return GetOrCreateViewModel<JacquardUseColorsViewModel>();
        }

        /// <summary>
        /// Returns view model for JacquardUseOfStitchLength
        /// </summary>
        /// <returns> JacquardUseOfStitchLengthViewModel
        /// ViewModel for JacquardUseOfStitchLength.</returns>
        public IJacquardUseOfStitchLengthViewModel GetJacquardUseOfStitchLengthViewModel()
        {
            return GetOrCreateViewModel<JacquardUseOfStitchLengthViewModel>();
        }

        /// <summary>
        /// Returns view model for NeedleAction
        /// </summary>
        /// <returns> NeedleActionViewModel
        /// ViewModel for NeedleAction.</returns>
        public INeedleActionViewModel GetNeedleActionViewModel()
        {
            return GetOrCreateViewModel<NeedleActionViewModel>();
        }

        /// <summary>
        /// Returns view model for Symbol
        /// </summary>
        /// <returns> SymbolViewModel
        /// ViewModel for Symbol.</returns>
        public ISymbolViewModel GetSymbolViewModel()
        {
            return GetOrCreateViewModel<SymbolViewModel>();
        }

        /// <summary>
        /// Returns view model for yarnQualityUnit
        /// </summary>
        /// <returns> YarnQualityUnitViewModel
        /// ViewModel for yarnQualityUnit.</returns>
        public IYarnQualityUnitViewModel GetYarnQualityUnitViewModel()
        {
            return GetOrCreateViewModel<YarnQualityUnitViewModel>();
        }

        /// <summary>
        /// Returns view model for raster shape calculation
        /// </summary>
        /// <returns>ShapeElementRasterViewModel</returns>
        public IShapeElementRasterViewModel GetShapeElementRasterViewModel()
        {
            return GetOrCreateViewModel<ShapeElementRasterViewModel>();
        }

        /// <summary>
        /// Returns view model for Mark line position
        /// </summary>
        /// <returns>ShapeMarkLinePosViewModel</returns>
        public IShapeMarkLinePosViewModel GetShapeMarkLinePosViewModel()
        {
            return GetOrCreateViewModel<ShapeMarkLinePosViewModel>();
        }

        /// <summary>
        /// Returns view model for ribtype
        /// </summary>
        /// <returns>RibTypeViewModel</returns>
        public IRibTypeViewModel GetRibTypeViewModel()
        {
            return GetOrCreateViewModel<RibTypeViewModel>();
        }

        /// <summary>
        /// Returns view model for SingleShapeKind
        /// </summary>
        /// <returns>SingleShapeKindViewModel</returns>
        public ISingleShapeKindViewModel GetSingleShapeKindViewModel()
        {
            return GetOrCreateViewModel<SingleShapeKindViewModel>();
        }

        /// <summary>
        /// Returns view model for WmnType
        /// </summary>
        /// <returns>WmnTypeViewModel</returns>
        public IWmnTypeViewModel GetWmnTypeViewModel()
        {
            return GetOrCreateViewModel<WmnTypeViewModel>();
        }

        /// <summary>
        /// One shared instance per view model type, cached under the view model itself as its own
        /// key. The lookup matches by type over every cached value, so an instance of T registered
        /// through AddViewModel or the data-keyed overloads is returned as well.
        /// </summary>
        private T GetOrCreateViewModel<T>() where T : RepositoryBase
        {
            var existing = viewModels.Values.OfType<T>();
            // The values are copied to an array, so the following check and the add below do not
            // read the dictionary while it is being enumerated.
            var enumerable = existing as T[] ?? existing.ToArray();
            var viewModel = enumerable.FirstOrDefault();
            if (viewModel != null)
                return viewModel;
            // T needs a public parameterless constructor; otherwise Activator throws
            // MissingMethodException and nothing is cached.
            viewModel = (T)Activator.CreateInstance(typeof(T));
            viewModels.Add(viewModel, viewModel);
            return viewModel;
        }

        /// <summary>
        /// Returns view model for color table
        /// </summary>
        /// <param name="table">color table</param>
        /// <returns>ColorViewModel</returns>
        public IColorViewModel GetColorViewModel(ITableColor table)
        {
            return GetOrCreateViewModel<ColorViewModel>(table);
        }

        /// <summary>
        /// Returns view model for row range mark table
        /// </summary>
        /// <param name="table">row range mark table</param>
        /// <returns>TableRowRangeMarkViewModel</returns>
        public ITableRowRangeMarkViewModel GetRowRangeMarkViewModel(ITableRefRowRangeMark table)
        {

            // Reuses the row range mark view model held by the presenter's view model, but only if
            // that presenter is already cached. Otherwise a new view model with no presenter is
            // built on every call and is never cached here.
            if (table.Presenter != null && viewModels.ContainsKey(table.Presenter))
            {
                return GetTablePresenterViewModel(table.Presenter).TableRowRangeMarkViewModel;
            }

            return new TableRowRangeMarkViewModel(null, table);
        }

        /// <summary>
        /// Returns view model for jacquard table
        /// </summary>
        /// <param name="table">jacquard table</param>
        /// <returns>JacquardViewModel</returns>
        public IJacquardViewModel GetJacquardViewModel(ITableJacquard table, IStateDataBase stateData)
        {
            return GetOrCreateViewModel<JacquardViewModel>(table, stateData);
        }

        /// <summary>
        /// Returns view model for multi system color table
        /// </summary>
        /// <param name="table">multi system color table</param>
        /// <returns>MultiSystemColorViewModel</returns>
        public IMultiSystemColorViewModel GetMultiSystemColorViewModel(ITableMultiSystemColor table)
        {
            return GetOrCreateViewModel<MultiSystemColorViewModel>(table);
        }

        /// <summary>
        /// Returns view model for order table
        /// </summary>
        /// <param name="table">order table</param>
        /// <returns>OrderViewModel</returns>
        public IOrderViewModel GetOrderViewModel(ITableOrder table, IDesignStateData designStateData)
        {
            return GetOrCreateViewModel<OrderViewModel>(table, designStateData);
        }

        /// <summary>
        /// Returns view model for platingColor table
        /// </summary>
        /// <param name="table">platingColor table</param>
        /// <returns>PlatingColorViewModel</returns>
        public IPlatingColorViewModel GetPlatingColorViewModel(ITablePlatingColor table)
        {
            return GetOrCreateViewModel<PlatingColorViewModel>(table);
        }

        /// <summary>
        /// Returns view model for yarnCarrier table
        /// </summary>
        /// <param name="table">yarnCarrier table</param>
        /// <returns>YarnCarrierViewModel</returns>
        public IYarnCarrierViewModel GetYarnCarrierViewModel(ITableYarnCarrier table)
        {
            return GetOrCreateViewModel<YarnCarrierViewModel>(table);
        }

        /// <summary>
        /// Returns view model for yc table
        /// </summary>
        /// <param name="table">yc table</param>
        /// <returns>YcViewModel</returns>
        public IYcViewModel GetYcViewModel(ITableYc table, ITableData tables)
        {
            return GetOrCreateViewModel<YcViewModel>(table, tables);
        }

        /// <summary>
        /// Returns view model for yci table
        /// </summary>
        /// <param name="table">yci table</param>
        /// <returns>YciViewModel</returns>
        public IYciViewModel GetYciViewModel(ITableYci table)
        {
            return GetOrCreateViewModel<YciViewModel>(table);
        }

        /// <summary>
        /// Returns view model for ydi table
        /// </summary>
        /// <param name="table">ydi table</param>
        /// <returns>YdiViewModel</returns>
        public IYdiViewModel GetYdiViewModel(ITableYdi table)
        {
            return GetOrCreateViewModel<YdiViewModel>(table);
        }

        /// <summary>
        /// Returns view model for YarnToColorAssignment
        /// </summary>
        /// <param name="table">YarnToColorAssignment table</param>
        /// <returns>YarnToColorAssignmentViewModel</returns>
        public IYarnToColorAssignmentViewModel GetYarnToColorAssignmentViewModel(ITableYarnToColorAssignment table, ITableData tables)
        {
            return GetOrCreateViewModel<YarnToColorAssignmentViewModel>(table);
        }

        /// <summary>
        /// View models tied to data are keyed by the data object, so each data instance gets
        /// exactly one view model. A null parameter returns null and caches nothing.
        /// </summary>
        private T GetOrCreateViewModel<T>(object parameter) where T : RepositoryBase
        {
            if (parameter == null)
                return null;
            // The cached value is cast to T. If this data object was first registered with a
            // different view model type, the cast throws InvalidCastException.
            if (viewModels.ContainsKey(parameter))
                return (T)viewModels[parameter];
            // T needs a public constructor that takes this parameter, or Activator throws
            // MissingMethodException.
            var viewModel = (T)Activator.CreateInstance(typeof(T), parameter);
            viewModels.Add(parameter, viewModel);
            return viewModel;
        }

        /// <summary>
        /// Only the first parameter is the cache key. The second one is passed to the constructor
        /// only when the view model is first created. Later calls with a different second value
        /// still get the instance built with the first one.
        /// </summary>
        private T GetOrCreateViewModel<T>(object parameter, object parameter2) where T : RepositoryBase
        {
            if (parameter == null)
                return null;
            if (viewModels.ContainsKey(parameter))
                return (T)viewModels[parameter];
            var viewModel = (T)Activator.CreateInstance(typeof(T), parameter, parameter2);
            viewModels.Add(parameter, viewModel);
            return viewModel;
        }
    }
}
