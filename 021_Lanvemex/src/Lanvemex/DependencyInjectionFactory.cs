namespace Lanvemex
{
    using Lanvemex.Components.Business;
    using Lanvemex.Components.Business.SelectionService;
    using Lanvemex.Components.Data;
    using Lanvemex.Components.Data.IO.KnittingElements;
    using Lanvemex.Components.Data.IO.Patterns;
    using Lanvemex.Components.Data.PatternData.Objects;
    using Lanvemex.Components.Data.PatternData.State;
    using Lanvemex.Components.Services;
    using Lanvemex.Components.Services.Interfaces;
    using Lanvemex.InteropServices;
    using Lanvemex.TranslationMemory.Interfaces;
    using System;
    using System.Collections.Generic;
    using System.Collections.Concurrent;
    using System.Diagnostics;
    using System.IO;
    using System.Linq;
    using System.Reflection;
    using System.Runtime.InteropServices;
    using System.Threading.Tasks;
    using System.Xml.Linq;
    using Lanvemex.Infrastructure;

    /// <summary>
    /// Class handles DynamicBinding in Vision and provide functions to retrieve
    /// the relevant implementation for a certain base interface
    /// </summary>
    [ThreadSafeAttribute]
    public static class DependencyInjectionFactory
    {
        #region Fields

        private const string privatekey = "<private-key>";

        /// <summary>
        /// Contains the Guid as key and a combination string of classname, assemblyname
        /// as value. This describes how to link the implementation regarding the D.I.Pattern
        /// uses the Guid as connection to its implementation
        /// <remarks>In managed code the value describe the classname and the assembly with the formatting "{classname}, {Assembly}"</remarks>
        /// </summary>
        private static readonly Dictionary<Guid, BindingInfo> bindings;

        /// <summary>
        /// Contains the instance which already had used a instance for at least one time in managed code,
        /// otherwise it's empty because you couldnt created a instance without usage.
        /// Using a given Guid as key in this dictionary to determine whether 
        /// the instance already ever was used, instead of handling with fetching
        /// the Type and linked classname/assembly =&gt; reducing the workload
        /// </summary>
        private static readonly Dictionary<Guid, InstanceActivator> usedInstances;

        /// <summary>
        /// Contains a value whether the runtime is 4.0 or 2.0
        /// </summary>
        private static readonly bool isRuntime4;

        /// <summary>
        /// Cache for all loaded implementation assemblies, keyed by the linked assembly name
        /// </summary>
        private static readonly Dictionary<string, Assembly> assemblyCache;

        /// <summary>
        /// Switch to enable additional trace output
        /// </summary>
        private static readonly BooleanSwitch traceSwitch;

        /// <summary>
        /// This dictionary acts as cache for the guid retrieved to pass at the getinstance calls
        /// instead of getting each time the costly reflection methods
        /// </summary>
        private static readonly ConcurrentDictionary<Type, InterfaceInfo> interfaceInfos;

        /// <summary>
        /// Well known elements instead of loading directly by the pattern instance factory
        /// are automatic linked into running code by this static and well known dictionary
        /// </summary>
        private static readonly Dictionary<Guid, InstanceActivator> wellKnownElements;

        #endregion Fields

        #region Methods

        [DllImport("Lanvemex.Components.Native.Library.dll", EntryPoint = "VDC", CharSet = CharSet.Unicode, CallingConvention = CallingConvention.Cdecl)]
        private static extern bool VerifyNative(string value);

        /// <summary>
        /// Initializes the information about linked 
        /// known elements which are well known to developers but need
        /// a method to determine prior, they arent directly referenced
        /// by the core code
        /// </summary>
        private static void InitializeWellKnownElements()
        {
            wellKnownElements.Add(Lanvemex.TranslationMemory.IFileService.Guid, new InstanceActivator(typeof(Lanvemex.TranslationMemory.Services.FileService)));
            wellKnownElements.Add(Lanvemex.TranslationMemory.ILoggerService.Guid, new InstanceActivator(typeof(Lanvemex.TranslationMemory.Services.LoggerService)));
            wellKnownElements.Add(Lanvemex.TranslationMemory.ISettingsService.Guid, new InstanceActivator(typeof(Lanvemex.TranslationMemory.Services.SettingsService)));
            wellKnownElements.Add(Lanvemex.TranslationMemory.IXmlService.Guid, new InstanceActivator(typeof(Lanvemex.TranslationMemory.Services.XmlService)));

            wellKnownElements.Add(Lanvemex.Components.Data.ILineObject.Guid, new InstanceActivator(typeof(Lanvemex.Components.Business.LineObject)));
            wellKnownElements.Add(Lanvemex.Components.Data.IGroupedLineObject.Guid, new InstanceActivator(typeof(Lanvemex.Components.Business.GroupedLineObjects)));

            wellKnownElements.Add(Lanvemex.Components.Data.PatternData.Structure.IObjectAttributes.Guid, new InstanceActivator(typeof(Lanvemex.Components.Data.PatternData.Structure.ObjectAttributes)));
            wellKnownElements.Add(Lanvemex.Components.Data.PatternData.Structure.IObjectImageEffects.Guid, new InstanceActivator(typeof(Lanvemex.Components.Data.PatternData.Structure.ObjectImageEffects)));
            wellKnownElements.Add(Lanvemex.Components.Data.PatternData.Structure.IObjectImageEffectLinedEmbossEngraved.Guid, new InstanceActivator(typeof(Lanvemex.Components.Data.PatternData.Structure.ObjectImageEffectLinedEmbossEngraved)));
            wellKnownElements.Add(Lanvemex.Components.Data.PatternData.Structure.IPatternObjectAttributes.Guid, new InstanceActivator(typeof(Lanvemex.Components.Data.PatternData.Structure.PatternObjectAttributes)));

            wellKnownElements.Add(Lanvemex.Components.Data.PatternData.State.IDAChangeResult.Guid, new InstanceActivator(typeof(Lanvemex.Components.Data.PatternData.State.DAChangeResult)));
            wellKnownElements.Add(Lanvemex.Components.Data.PatternData.State.IDACommand.Guid, new InstanceActivator(typeof(Lanvemex.Components.Data.PatternData.State.DACommand)));
            wellKnownElements.Add(Lanvemex.Components.Data.PatternData.State.IControlData.Guid, new InstanceActivator(typeof(Lanvemex.Components.Data.PatternData.State.ControlData)));
            wellKnownElements.Add(Lanvemex.Components.Data.PatternData.State.IControlDataComplement.Guid, new InstanceActivator(typeof(Lanvemex.Components.Data.PatternData.State.ControlDataComplement)));
            wellKnownElements.Add(Lanvemex.Components.Data.PatternData.State.IControlDataIndexesUsedInAllocationTable.Guid, new InstanceActivator(typeof(Lanvemex.Components.Data.PatternData.State.ControlDataLineNumbersUsedInAllocationTable)));
            wellKnownElements.Add(Lanvemex.Components.Data.PatternData.State.IControlDataLineCounterAppendMachines.Guid, new InstanceActivator(typeof(Lanvemex.Components.Data.PatternData.State.ControlDataLineCounterAppendMachines)));
            wellKnownElements.Add(Lanvemex.Components.Data.PatternData.State.IControlDataLineCounter.Guid, new InstanceActivator(typeof(Lanvemex.Components.Data.PatternData.State.ControlDataLineCounter)));
            wellKnownElements.Add(Lanvemex.Components.Data.PatternData.State.IControlDataLineCounterUsedLineTypes.Guid, new InstanceActivator(typeof(Lanvemex.Components.Data.PatternData.State.ControlDataLineCounterUsedLineTypes)));
            wellKnownElements.Add(Lanvemex.Components.Data.PatternData.State.IControlDataLineCounterUsedNeedles.Guid, new InstanceActivator(typeof(Lanvemex.Components.Data.PatternData.State.ControlDataLineCounterUsedNeedles)));
            wellKnownElements.Add(Lanvemex.Components.Data.PatternData.State.IControlDataNeedleBedBorders.Guid, new InstanceActivator(typeof(Lanvemex.Components.Data.PatternData.State.ControlDataNeedleBedBorders)));
            wellKnownElements.Add(Lanvemex.Components.Data.PatternData.State.IControlDataNeedleBedCenter.Guid, new InstanceActivator(typeof(Lanvemex.Components.Data.PatternData.State.IControlDataNeedleBedCenter)));
            wellKnownElements.Add(Lanvemex.Components.Data.PatternData.State.IControlDataNeedleBedMinMax.Guid, new InstanceActivator(typeof(Lanvemex.Components.Data.PatternData.State.ControlDataNeedleBedMinMax)));
            wellKnownElements.Add(Lanvemex.Components.Data.PatternData.State.IControlDataNeedles.Guid, new InstanceActivator(typeof(Lanvemex.Components.Data.PatternData.State.ControlDataNeedles)));
            wellKnownElements.Add(Lanvemex.Components.Data.PatternData.State.IControlDataPatternLineCount.Guid, new InstanceActivator(typeof(Lanvemex.Components.Data.PatternData.State.ControlDataPatternLineCount)));
            wellKnownElements.Add(Lanvemex.Components.Data.PatternData.State.IControlDataPatternLines.Guid, new InstanceActivator(typeof(Lanvemex.Components.Data.PatternData.State.ControlDataPatternLines)));
            wellKnownElements.Add(Lanvemex.Components.Data.PatternData.State.IControlDataSnapshotStates.Guid, new InstanceActivator(typeof(Lanvemex.Components.Data.PatternData.State.ControlDataSnapshotStates)));
            wellKnownElements.Add(Lanvemex.Components.Data.PatternData.State.IControlDataSnapshotStatesMemento.Guid, new InstanceActivator(typeof(Lanvemex.Components.Data.PatternData.State.ControlDataSnapshotStatesMemento)));
            wellKnownElements.Add(Lanvemex.Components.Data.PatternData.State.IControlDataYarns.Guid, new InstanceActivator(typeof(Lanvemex.Components.Data.PatternData.State.ControlDataYarns)));

            wellKnownElements.Add(Lanvemex.Components.Data.PatternData.State.IPatternDataBridging.Guid, new InstanceActivator(typeof(Lanvemex.Components.Data.PatternData.State.PatternDataBridging)));
            wellKnownElements.Add(Lanvemex.Components.Data.PatternData.State.IPatternDataMarks.Guid, new InstanceActivator(typeof(Lanvemex.Components.Data.PatternData.State.PatternDataMarks)));
            wellKnownElements.Add(Lanvemex.Components.Data.PatternData.State.IPatternDataMinimumArmLengths.Guid, new InstanceActivator(typeof(Lanvemex.Components.Data.PatternData.State.PatternDataMinimumArmLengths)));
            wellKnownElements.Add(Lanvemex.Components.Data.PatternData.State.IPatternDataProtectKnitCastOrClewings.Guid, new InstanceActivator(typeof(Lanvemex.Components.Data.PatternData.State.PatternDataProtectKnitCastOrClewings)));
            wellKnownElements.Add(Lanvemex.Components.Data.PatternData.State.IPatternDataShiftLineNumberReferences.Guid, new InstanceActivator(typeof(Lanvemex.Components.Data.PatternData.State.PatternDataShiftLineNumberReferences)));
            wellKnownElements.Add(Lanvemex.Components.Data.PatternData.State.IPatternDataAccessor.Guid, new InstanceActivator(typeof(Lanvemex.Components.Data.PatternData.State.PatternDataAccessor)));

            wellKnownElements.Add(Lanvemex.Components.Business.SelectionService.ITelrozoSelectionService.Guid, new InstanceActivator(typeof(Lanvemex.Components.Business.SelectionService.TelrozoSelectionService)));
            wellKnownElements.Add(Lanvemex.Components.Data.IO.KnittingElements.IKnittingElement.Guid, new InstanceActivator(typeof(Lanvemex.Components.Data.IO.KnittingElements.KnittingElement)));
            wellKnownElements.Add(Lanvemex.Components.Data.IO.KnittingElements.IKnittingElementAllocationTable.Guid, new InstanceActivator(typeof(Lanvemex.Components.Data.IO.KnittingElements.KnittingElementAllocationTable)));
            wellKnownElements.Add(Lanvemex.Components.Data.IO.KnittingElements.IKnittingElementAllocations.Guid, new InstanceActivator(typeof(Lanvemex.Components.Data.IO.KnittingElements.KnittingElementAllocations)));
            wellKnownElements.Add(Lanvemex.Components.Data.IO.KnittingElements.IKnittingElementAllocationValues.Guid, new InstanceActivator(typeof(Lanvemex.Components.Data.IO.KnittingElements.KnittingElementAllocationValues)));
            wellKnownElements.Add(Lanvemex.Components.Data.IO.KnittingElements.IKnittingElementClass.Guid, new InstanceActivator(typeof(Lanvemex.Components.Data.IO.KnittingElements.KnittingElementClass)));
            wellKnownElements.Add(Lanvemex.Components.Data.IO.KnittingElements.IKnittingElementFatSubstitute.Guid, new InstanceActivator(typeof(Lanvemex.Components.Data.IO.KnittingElements.FatSubstitute)));
            wellKnownElements.Add(Lanvemex.Components.Data.IO.KnittingElements.IKnittingElementIndicesInAllocationTable.Guid, new InstanceActivator(typeof(Lanvemex.Components.Data.IO.KnittingElements.KnittingElementIndicesInAllocationTable)));
            wellKnownElements.Add(Lanvemex.Components.Data.IO.KnittingElements.IKnittingElementNeedles.Guid, new InstanceActivator(typeof(Lanvemex.Components.Data.IO.KnittingElements.KnittingElementNeedles)));
            wellKnownElements.Add(Lanvemex.Components.Data.IO.KnittingElements.IKnittingElementProperty.Guid, new InstanceActivator(typeof(Lanvemex.Components.Data.IO.KnittingElements.KnittingElementProperty)));
            wellKnownElements.Add(Lanvemex.Components.Data.IO.KnittingElements.IKnittingElementPropertyMarks.Guid, new InstanceActivator(typeof(Lanvemex.Components.Data.IO.KnittingElements.KnittingElementPropertyMarks)));
            wellKnownElements.Add(Lanvemex.Components.Data.IO.KnittingElements.IKnittingElementPropertyPatterns.Guid, new InstanceActivator(typeof(Lanvemex.Components.Data.IO.KnittingElements.KnittingElementPropertyPatterns)));
            wellKnownElements.Add(Lanvemex.Components.Data.IO.KnittingElements.IKnittingElementPropertyStopMotions.Guid, new InstanceActivator(typeof(Lanvemex.Components.Data.IO.KnittingElements.KnittingElementPropertyStopMotions)));

            wellKnownElements.Add(Lanvemex.Components.Data.IO.KnittingElements.IKnittingSequence.Guid, new InstanceActivator(typeof(Lanvemex.Components.Data.IO.KnittingElements.KnittingSequence)));
            wellKnownElements.Add(Lanvemex.Components.Data.ICurveStitchHeights.Guid, new InstanceActivator(typeof(Lanvemex.Components.Data.CurveStitchHeights)));
            wellKnownElements.Add(Lanvemex.Components.Data.IRange.Guid, new InstanceActivator(typeof(Lanvemex.Components.Data.Range)));
            wellKnownElements.Add(Lanvemex.Components.Data.IRangeSettings.Guid, new InstanceActivator(typeof(Lanvemex.Components.Data.RangeSettings)));
            wellKnownElements.Add(Lanvemex.Components.Data.IRangeUsage.Guid, new InstanceActivator(typeof(Lanvemex.Components.Data.Ranges)));
            wellKnownElements.Add(Lanvemex.Components.Data.IValueRange.Guid, new InstanceActivator(typeof(Lanvemex.Components.Data.ValueRange)));
            wellKnownElements.Add(Lanvemex.Components.Data.IValueRanges.Guid, new InstanceActivator(typeof(Lanvemex.Components.Data.ValueRanges)));
            wellKnownElements.Add(Lanvemex.Components.Data.IValueRangesDistributor.Guid, new InstanceActivator(typeof(Lanvemex.Components.Data.ValueRangesDistributor)));
            wellKnownElements.Add(Lanvemex.Components.Data.ISubRangeUsage.Guid, new InstanceActivator(typeof(Lanvemex.Components.Data.SubRangeUsage)));

            wellKnownElements.Add(Lanvemex.Components.Data.PatternData.Objects.ILoops.Guid, new InstanceActivator(typeof(Lanvemex.Components.Data.PatternData.Objects.Loops)));
            wellKnownElements.Add(Lanvemex.Components.Data.PatternData.Objects.ILoopSet.Guid, new InstanceActivator(typeof(Lanvemex.Components.Data.PatternData.Objects.LoopSet)));

            wellKnownElements.Add(Lanvemex.Components.Infrastructure.System.IParameterArray.Guid, new InstanceActivator(typeof(Lanvemex.Components.Infrastructure.System.ParameterArray)));
            wellKnownElements.Add(Lanvemex.Components.Infrastructure.System.ISequenceIdentity.Guid, new InstanceActivator(typeof(Lanvemex.Components.Infrastructure.System.SequenceIdentity)));

            wellKnownElements.Add(Lanvemex.Components.Services.Interfaces.IConnectionService.Guid, new InstanceActivator(typeof(Lanvemex.Components.Services.ConnectionService)));
            wellKnownElements.Add(Lanvemex.Components.Services.Interfaces.IKnittingSequenceFactory.Guid, new InstanceActivator(typeof(Lanvemex.Components.Services.KnittingSequenceFactory)));
            wellKnownElements.Add(Lanvemex.Components.Services.Interfaces.IKnittingSequenceSequenceGeneratorService.Guid, new InstanceActivator(typeof(Lanvemex.Components.Services.KnittingSequenceGeneratorService)));
            wellKnownElements.Add(Lanvemex.Components.Services.Interfaces.IConstruction.Guid, new InstanceActivator(typeof(Lanvemex.Components.Services.Construction)));
            wellKnownElements.Add(Lanvemex.Components.Services.Interfaces.IFabricElement.Guid, new InstanceActivator(typeof(Lanvemex.Components.Services.FabricElement)));
            wellKnownElements.Add(Lanvemex.Components.Services.Interfaces.IFabricElementContext.Guid, new InstanceActivator(typeof(Lanvemex.Components.Services.FabricElementContext)));
            wellKnownElements.Add(Lanvemex.Components.Services.Interfaces.IFabricElementFactory.Guid, new InstanceActivator(typeof(Lanvemex.Components.Services.FabricElementFactory)));
            wellKnownElements.Add(Lanvemex.Components.Services.Interfaces.IHandwiever.Guid, new InstanceActivator(typeof(Lanvemex.Components.Services.Handwiever)));
            wellKnownElements.Add(Lanvemex.Components.Services.Interfaces.IHandwieverStitch.Guid, new InstanceActivator(typeof(Lanvemex.Components.Services.HandwieverStitch)));
            wellKnownElements.Add(Lanvemex.Components.Services.Interfaces.IIConstructionFabricElementManager.Guid, new InstanceActivator(typeof(Lanvemex.Components.Services.IConstructionFabricElementManager)));
            wellKnownElements.Add(Lanvemex.Components.Services.Interfaces.IKnittingSequenceGeneratorService.Guid, new InstanceActivator(typeof(Lanvemex.Components.Services.KnittingSequenceGeneratorService)));
            wellKnownElements.Add(Lanvemex.Components.Services.Interfaces.IModelTypeTension.Guid, new InstanceActivator(typeof(Lanvemex.Components.Services.ModelTypeTension)));
            wellKnownElements.Add(Lanvemex.Components.Services.Interfaces.IRangeUsageService.Guid, new InstanceActivator(typeof(Lanvemex.Components.Services.RangeUsageService)));
            wellKnownElements.Add(Lanvemex.Components.Services.Interfaces.IServiceProvider.Guid, new InstanceActivator(typeof(Lanvemex.Components.Services.ServiceProvider)));
            wellKnownElements.Add(Lanvemex.Components.Services.Interfaces.ISettingsService.Guid, new InstanceActivator(typeof(Lanvemex.Components.Services.SettingsService)));
            wellKnownElements.Add(Lanvemex.Components.Services.Interfaces.ISv1Represenatation.Guid, new InstanceActivator(typeof(Lanvemex.Components.Services.Sv1Represenatation)));
            wellKnownElements.Add(Lanvemex.Components.Services.Interfaces.ITemporaryProblemSolving.Guid, new InstanceActivator(typeof(Lanvemex.Components.Services.TemporaryProblemSolving)));
            wellKnownElements.Add(Lanvemex.Components.Services.Interfaces.ITwoColorAlgorithm.Guid, new InstanceActivator(typeof(Lanvemex.Components.Services.TwoColorAlgorithm)));

            wellKnownElements.Add(Lanvemex.KnittingTechnology.Suppliers.Interfaces.IColorLibrarySupplier.Guid, new InstanceActivator(typeof(Lanvemex.KnittingTechnology.Suppliers.ColorLibrarySupplier)));
            wellKnownElements.Add(Lanvemex.KnittingTechnology.Suppliers.Interfaces.IKnittingToolsSupplier.Guid, new InstanceActivator(typeof(Lanvemex.KnittingTechnology.Suppliers.KnittingToolsSupplier)));
            wellKnownElements.Add(Lanvemex.KnittingTechnology.Suppliers.Interfaces.IModelTypeLibrariesSupplier.Guid, new InstanceActivator(typeof(Lanvemex.KnittingTechnology.Suppliers.ModelTypeLibrariesSupplier)));
            wellKnownElements.Add(Lanvemex.KnittingTechnology.Suppliers.Interfaces.ImageDataHolderSupplier.Guid, new InstanceActivator(typeof(Lanvemex.KnittingTechnology.Suppliers.ImageDataHolderSupplier)));
            wellKnownElements.Add(Lanvemex.KnittingTechnology.Suppliers.Interfaces.ITensionModelsSupplier.Guid, new InstanceActivator(typeof(Lanvemex.KnittingTechnology.Suppliers.TensionModelsSupplier)));

            wellKnownElements.Add(Lanvemex.ImageLibrary.Interfaces.IBrushItem.Guid, new InstanceActivator(typeof(Lanvemex.ImageLibrary.HierarchyItems.BrushItem)));
            wellKnownElements.Add(Lanvemex.ImageLibrary.Interfaces.ICleaningPatternItem.Guid, new InstanceActivator(typeof(Lanvemex.ImageLibrary.HierarchyItems.CleaningPatternItem)));
            wellKnownElements.Add(Lanvemex.ImageLibrary.Interfaces.IColorTableHolder.Guid, new InstanceActivator(typeof(Lanvemex.ImageLibrary.HierarchyItems.ColorTableHolder)));
            wellKnownElements.Add(Lanvemex.ImageLibrary.Interfaces.IFilterExpressionElement.Guid, new InstanceActivator(typeof(Lanvemex.ImageLibrary.HierarchyItems.FilterExpressionElement)));
            wellKnownElements.Add(Lanvemex.ImageLibrary.Interfaces.IFilterExpressionGroup.Guid, new InstanceActivator(typeof(Lanvemex.ImageLibrary.HierarchyItems.FilterExpressionGroup)));
            wellKnownElements.Add(Lanvemex.ImageLibrary.Interfaces.IFilterExpressionItem.Guid, new InstanceActivator(typeof(Lanvemex.ImageLibrary.HierarchyItems.FilterExpressionItem)));
            wellKnownElements.Add(Lanvemex.ImageLibrary.Interfaces.IGobelinItem.Guid, new InstanceActivator(typeof(Lanvemex.ImageLibrary.HierarchyItems.GobelinItem)));
            wellKnownElements.Add(Lanvemex.ImageLibrary.Interfaces.IHierarchicalItem.Guid, new InstanceActivator(typeof(Lanvemex.ImageLibrary.HierarchyItems.HierarchicalItem)));
            wellKnownElements.Add(Lanvemex.ImageLibrary.Interfaces.ILogosItem.Guid, new InstanceActivator(typeof(Lanvemex.ImageLibrary.HierarchyItems.LogosItem)));
            wellKnownElements.Add(Lanvemex.ImageLibrary.Interfaces.IMultiTexturesItem.Guid, new InstanceActivator(typeof(Lanvemex.ImageLibrary.HierarchyItems.MultiTexturesItem)));
            wellKnownElements.Add(Lanvemex.ImageLibrary.Interfaces.IMultiTexturesFilterPatternsItem.Guid, new InstanceActivator(typeof(Lanvemex.ImageLibrary.HierarchyItems.MultiTexturesFilterPatternsItem)));
            wellKnownElements.Add(Lanvemex.ImageLibrary.Interfaces.INoiseItem.Guid, new InstanceActivator(typeof(Lanvemex.ImageLibrary.HierarchyItems.NoiseItem)));
            wellKnownElements.Add(Lanvemex.ImageLibrary.Interfaces.IPaletteItem.Guid, new InstanceActivator(typeof(Lanvemex.ImageLibrary.HierarchyItems.PaletteItem)));
            wellKnownElements.Add(Lanvemex.ImageLibrary.Interfaces.IPatternItem.Guid, new InstanceActivator(typeof(Lanvemex.ImageLibrary.HierarchyItems.PatternItem)));
            wellKnownElements.Add(Lanvemex.ImageLibrary.Interfaces.IPolynomItem.Guid, new InstanceActivator(typeof(Lanvemex.ImageLibrary.HierarchyItems.PolynomItem)));
            wellKnownElements.Add(Lanvemex.ImageLibrary.Interfaces.IRecupItem.Guid, new InstanceActivator(typeof(Lanvemex.ImageLibrary.HierarchyItems.RecupItem)));
            wellKnownElements.Add(Lanvemex.ImageLibrary.Interfaces.ISingleStuffingPatternItem.Guid, new InstanceActivator(typeof(Lanvemex.ImageLibrary.HierarchyItems.SingleStuffingPatternItem)));
            wellKnownElements.Add(Lanvemex.ImageLibrary.Interfaces.ISpecialPatternsItem.Guid, new InstanceActivator(typeof(Lanvemex.ImageLibrary.HierarchyItems.SpecialPatternsItem)));
            wellKnownElements.Add(Lanvemex.ImageLibrary.Interfaces.IStuffingLibraryItem.Guid, new InstanceActivator(typeof(Lanvemex.ImageLibrary.HierarchyItems.StuffingLibraryItem)));
            wellKnownElements.Add(Lanvemex.ImageLibrary.Interfaces.ISystemColorItem.Guid, new InstanceActivator(typeof(Lanvemex.ImageLibrary.HierarchyItems.SystemColorItem)));
            wellKnownElements.Add(Lanvemex.ImageLibrary.Interfaces.ISystemColorTableHolder.Guid, new InstanceActivator(typeof(Lanvemex.ImageLibrary.HierarchyItems.SystemColorTableHolder)));
            wellKnownElements.Add(Lanvemex.ImageLibrary.Interfaces.ISystemPaletteItem.Guid, new InstanceActivator(typeof(Lanvemex.ImageLibrary.HierarchyItems.SystemPaletteItem)));
            wellKnownElements.Add(Lanvemex.ImageLibrary.Interfaces.ITextureItem.Guid, new InstanceActivator(typeof(Lanvemex.ImageLibrary.HierarchyItems.TextureItem)));
            wellKnownElements.Add(Lanvemex.ImageLibrary.Interfaces.ITonesItem.Guid, new InstanceActivator(typeof(Lanvemex.ImageLibrary.HierarchyItems.TonesItem)));

            wellKnownElements.Add(Lanvemex.ImageLibrary.Interfaces.IBrushManager.Guid, new InstanceActivator(typeof(Lanvemex.ImageLibrary.GlobalManagers.BrushManager)));
            wellKnownElements.Add(Lanvemex.ImageLibrary.Interfaces.ICleaningPaternManager.Guid, new InstanceActivator(typeof(Lanvemex.ImageLibrary.GlobalManagers.CleaningPatternManager)));
            wellKnownElements.Add(Lanvemex.ImageLibrary.Interfaces.IColorManager.Guid, new InstanceActivator(typeof(Lanvemex.ImageLibrary.GlobalManagers.ColorManager)));
            wellKnownElements.Add(Lanvemex.ImageLibrary.Interfaces.IFilterExpressionManager.Guid, new InstanceActivator(typeof(Lanvemex.ImageLibrary.GlobalManagers.FilterExpressionManager)));
            wellKnownElements.Add(Lanvemex.ImageLibrary.Interfaces.IGobelinManager.Guid, new InstanceActivator(typeof(Lanvemex.ImageLibrary.GlobalManagers.GobelinManager)));
            wellKnownElements.Add(Lanvemex.ImageLibrary.Interfaces.ILogosManager.Guid, new InstanceActivator(typeof(Lanvemex.ImageLibrary.GlobalManagers.LogosManager)));
            wellKnownElements.Add(Lanvemex.ImageLibrary.Interfaces.IMultiTexturesManager.Guid, new InstanceActivator(typeof(Lanvemex.ImageLibrary.GlobalManagers.MultiTexturesManager)));
            wellKnownElements.Add(Lanvemex.ImageLibrary.Interfaces.IMultiTexturesFilterPatternsManager.Guid, new InstanceActivator(typeof(Lanvemex.ImageLibrary.GlobalManagers.MultiTexturesFilterPatternsManager)));
            wellKnownElements.Add(Lanvemex.ImageLibrary.Interfaces.INoiseManager.Guid, new InstanceActivator(typeof(Lanvemex.ImageLibrary.GlobalManagers.NoiseManager)));
            wellKnownElements.Add(Lanvemex.ImageLibrary.Interfaces.IPaletteManager.Guid, new InstanceActivator(typeof(Lanvemex.ImageLibrary.GlobalManagers.PaletteManager)));
            wellKnownElements.Add(Lanvemex.ImageLibrary.Interfaces.IPatternManager.Guid, new InstanceActivator(typeof(Lanvemex.ImageLibrary.GlobalManagers.PatternManager)));
            wellKnownElements.Add(Lanvemex.ImageLibrary.Interfaces.IPolynomManager.Guid, new InstanceActivator(typeof(Lanvemex.ImageLibrary.GlobalManagers.PolynomManager)));
            wellKnownElements.Add(Lanvemex.ImageLibrary.Interfaces.IRecupManager.Guid, new InstanceActivator(typeof(Lanvemex.ImageLibrary.GlobalManagers.RecupManager)));
            wellKnownElements.Add(Lanvemex.ImageLibrary.Interfaces.ISingleStuffingPatternManager.Guid, new InstanceActivator(typeof(Lanvemex.ImageLibrary.GlobalManagers.SingleStuffingPatternManager)));
            wellKnownElements.Add(Lanvemex.ImageLibrary.Interfaces.ISpecialPatternsManager.Guid, new InstanceActivator(typeof(Lanvemex.ImageLibrary.GlobalManagers.SpecialPatternsManager)));
            wellKnownElements.Add(Lanvemex.ImageLibrary.Interfaces.ISystemColorManager.Guid, new InstanceActivator(typeof(Lanvemex.ImageLibrary.GlobalManagers.SystemColorManager)));
            wellKnownElements.Add(Lanvemex.ImageLibrary.Interfaces.ISystemPaletteManager.Guid, new InstanceActivator(typeof(Lanvemex.ImageLibrary.GlobalManagers.SystemPaletteManager)));
            wellKnownElements.Add(Lanvemex.ImageLibrary.Interfaces.ITextureManager.Guid, new InstanceActivator(typeof(Lanvemex.ImageLibrary.GlobalManagers.TextureManager)));
            wellKnownElements.Add(Lanvemex.ImageLibrary.Interfaces.ITonesManager.Guid, new InstanceActivator(typeof(Lanvemex.ImageLibrary.GlobalManagers.TonesManager)));

            wellKnownElements.Add(Lanvemex.Components.Data.IO.Patterns.IPattern.Guid, new InstanceActivator(typeof(Lanvemex.Components.Data.IO.Patterns.Pattern)));
            wellKnownElements.Add(Lanvemex.Components.Data.IO.Patterns.IPatternFile.Guid, new InstanceActivator(typeof(Lanvemex.Components.Data.IO.Patterns.LayoutFile)));
            wellKnownElements.Add(Lanvemex.Components.Data.IO.Patterns.IPatternFiles.Guid, new InstanceActivator(typeof(Lanvemex.Components.Data.IO.Patterns.LayoutFiles)));
            wellKnownElements.Add(Lanvemex.Components.Data.IO.Patterns.IPatternFilesService.Guid, new InstanceActivator(typeof(Lanvemex.Components.Data.IO.Patterns.PatternFilesService)));

            wellKnownElements.Add(Lanvemex.Components.Data.PatternData.Objects.IAlignments.Guid, new InstanceActivator(typeof(Lanvemex.Components.Data.PatternData.Objects.Alignments)));
            wellKnownElements.Add(Lanvemex.Components.Data.PatternData.Objects.ICableTransfer.Guid, new InstanceActivator(typeof(Lanvemex.Components.Data.PatternData.Objects.CableTransfer)));
            wellKnownElements.Add(Lanvemex.Components.Data.PatternData.Objects.ICableTransfers.Guid, new InstanceActivator(typeof(Lanvemex.Components.Data.PatternData.Objects.CableTransfers)));
            wellKnownElements.Add(Lanvemex.Components.Data.PatternData.Objects.ICounts.Guid, new InstanceActivator(typeof(Lanvemex.Components.Data.PatternData.Objects.Counts)));
            wellKnownElements.Add(Lanvemex.Components.Data.PatternData.Objects.ICountsData.Guid, new InstanceActivator(typeof(Lanvemex.Components.Data.PatternData.Objects.CountsData)));
            wellKnownElements.Add(Lanvemex.Components.Data.PatternData.Objects.ICustomFunctions.Guid, new InstanceActivator(typeof(Lanvemex.Components.Data.PatternData.Objects.CustomFunctions)));
            wellKnownElements.Add(Lanvemex.Components.Data.PatternData.Objects.ILocks.Guid, new InstanceActivator(typeof(Lanvemex.Components.Data.PatternData.Objects.Locks)));
            wellKnownElements.Add(Lanvemex.Components.Data.PatternData.Objects.IMarkAttributes.Guid, new InstanceActivator(typeof(Lanvemex.Components.Data.PatternData.Objects.MarkAttributes)));
            wellKnownElements.Add(Lanvemex.Components.Data.PatternData.Objects.IMarkClearing.Guid, new InstanceActivator(typeof(Lanvemex.Components.Data.PatternData.Objects.MarkClearing)));
            wellKnownElements.Add(Lanvemex.Components.Data.PatternData.Objects.IMarkMirroring.Guid, new InstanceActivator(typeof(Lanvemex.Components.Data.PatternData.Objects.MarkMirroring)));
            wellKnownElements.Add(Lanvemex.Components.Data.PatternData.Objects.IMarks.Guid, new InstanceActivator(typeof(Lanvemex.Components.Data.PatternData.Objects.Marks)));
            wellKnownElements.Add(Lanvemex.Components.Data.PatternData.Objects.IMarkSymmetries.Guid, new InstanceActivator(typeof(Lanvemex.Components.Data.PatternData.Objects.MarkSymmetries)));
            wellKnownElements.Add(Lanvemex.Components.Data.PatternData.Objects.INeedle.Guid, new InstanceActivator(typeof(Lanvemex.Components.Data.PatternData.Objects.Needle)));
            wellKnownElements.Add(Lanvemex.Components.Data.PatternData.Objects.INeedleChain.Guid, new InstanceActivator(typeof(Lanvemex.Components.Data.PatternData.Objects.NeedleChain)));
            wellKnownElements.Add(Lanvemex.Components.Data.PatternData.Objects.IPattern.Guid, new InstanceActivator(typeof(Lanvemex.Components.Data.PatternData.Objects.Pattern)));
            wellKnownElements.Add(Lanvemex.Components.Data.PatternData.Objects.IPatternData.Guid, new InstanceActivator(typeof(Lanvemex.Components.Data.PatternData.Objects.PatternData)));
            wellKnownElements.Add(Lanvemex.Components.Data.PatternData.Objects.IPatternDataClosingAndMirroring.Guid, new InstanceActivator(typeof(Lanvemex.Components.Data.PatternData.Patterns.PatternDataClosingAndMirroring)));
            wellKnownElements.Add(Lanvemex.Components.Data.PatternData.Objects.IPatternDataNeedleIndices.Guid, new InstanceActivator(typeof(Lanvemex.Components.Data.PatternData.Patterns.PatternDataNeedleIndices)));
            wellKnownElements.Add(Lanvemex.Components.Data.PatternData.Objects.IPatternDataPatternLineCount.Guid, new InstanceActivator(typeof(Lanvemex.Components.Data.PatternData.Patterns.PatternDataPatternLineCount)));
            wellKnownElements.Add(Lanvemex.Components.Data.PatternData.Objects.IPatternDataSizes.Guid, new InstanceActivator(typeof(Lanvemex.Components.Data.PatternData.Patterns.PatternDataSizes)));
            wellKnownElements.Add(Lanvemex.Components.Data.PatternData.Objects.IPatternElement.Guid, new InstanceActivator(typeof(Lanvemex.Components.Data.PatternData.Objects.PatternElement)));
            wellKnownElements.Add(Lanvemex.Components.Data.PatternData.Objects.IPatternElements.Guid, new InstanceActivator(typeof(Lanvemex.Components.Data.PatternData.Objects.PatternElements)));
            wellKnownElements.Add(Lanvemex.Components.Data.PatternData.Objects.IPatternElementsOperations.Guid, new InstanceActivator(typeof(Lanvemex.Components.Data.PatternData.Objects.PatternElementsOperations)));
            wellKnownElements.Add(Lanvemex.Components.Data.PatternData.Objects.IPatternObject.Guid, new InstanceActivator(typeof(Lanvemex.Components.Data.PatternData.Objects.PatternObject)));
            wellKnownElements.Add(Lanvemex.Components.Data.PatternData.Objects.IPatternObjectGlobalEffects.Guid, new InstanceActivator(typeof(Lanvemex.Components.Data.PatternData.Objects.PatternObjectGlobalEffects)));
            wellKnownElements.Add(Lanvemex.Components.Data.PatternData.Objects.IPatternObjectGlobalParameters.Guid, new InstanceActivator(typeof(Lanvemex.Components.Data.PatternData.Objects.PatternObjectGlobalParameters)));
            wellKnownElements.Add(Lanvemex.Components.Data.PatternData.Objects.IPatternObjectInternal.Guid, new InstanceActivator(typeof(Lanvemex.Components.Data.PatternData.Objects.PatternObjectInternal)));
            wellKnownElements.Add(Lanvemex.Components.Data.PatternData.Objects.IPatternObjects.Guid, new InstanceActivator(typeof(Lanvemex.Components.Data.PatternData.Objects.PatternObjects)));
            wellKnownElements.Add(Lanvemex.Components.Data.PatternData.Objects.IPatternObjectsList.Guid, new InstanceActivator(typeof(Lanvemex.Components.Data.PatternData.Objects.PatternObjectsList)));
            wellKnownElements.Add(Lanvemex.Components.Data.PatternData.Objects.IPatternObjectsOperations.Guid, new InstanceActivator(typeof(Lanvemex.Components.Data.PatternData.Objects.PatternObjectsOperations)));
            wellKnownElements.Add(Lanvemex.Components.Data.PatternData.Objects.IPatternWriter.Guid, new InstanceActivator(typeof(Lanvemex.Components.Data.PatternData.Objects.PatternWriter)));
            wellKnownElements.Add(Lanvemex.Components.Data.PatternData.Objects.IPitchLinesBetweenMarks.Guid, new InstanceActivator(typeof(Lanvemex.Components.Data.PatternData.Objects.PitchLinesBetweenMarks)));
            wellKnownElements.Add(Lanvemex.Components.Data.PatternData.Objects.IPitchLinesBetweenMarksHelp.Guid, new InstanceActivator(typeof(Lanvemex.Components.Data.PatternData.Objects.PitchLinesBetweenMarksHelp)));
            wellKnownElements.Add(Lanvemex.Components.Data.PatternData.Objects.IPitchLinesBetweenMarksOperations.Guid, new InstanceActivator(typeof(Lanvemex.Components.Data.PatternData.Objects.PitchLinesBetweenMarksOperations)));
            wellKnownElements.Add(Lanvemex.Components.Data.PatternData.Objects.IRange.Guid, new InstanceActivator(typeof(Lanvemex.Components.Data.PatternData.Objects.Range)));
            wellKnownElements.Add(Lanvemex.Components.Data.PatternData.Objects.IRanges.Guid, new InstanceActivator(typeof(Lanvemex.Components.Data.PatternData.Objects.Ranges)));
            wellKnownElements.Add(Lanvemex.Components.Data.PatternData.Objects.IRepeatInfo.Guid, new InstanceActivator(typeof(Lanvemex.Components.Data.PatternData.Objects.RepeatInfo)));
            wellKnownElements.Add(Lanvemex.Components.Data.PatternData.Objects.ITransferMarks.Guid, new InstanceActivator(typeof(Lanvemex.Components.Data.PatternData.Objects.TransferMarks)));

            wellKnownElements.Add(Lanvemex.ImageLibrary.Interfaces.IGobelin.Guid, new InstanceActivator(typeof(Lanvemex.ImageLibrary.Gobelins.Gobelin)));
            wellKnownElements.Add(Lanvemex.ImageLibrary.Interfaces.ILogos.Guid, new InstanceActivator(typeof(Lanvemex.ImageLibrary.Logos.Logos)));
            wellKnownElements.Add(Lanvemex.ImageLibrary.Interfaces.IMultiTextures.Guid, new InstanceActivator(typeof(Lanvemex.ImageLibrary.MultiTextures.MultiTextures)));
            wellKnownElements.Add(Lanvemex.ImageLibrary.Interfaces.IMultiTexturesFilterPatterns.Guid, new InstanceActivator(typeof(Lanvemex.ImageLibrary.MultiTextures.MultiTexturesFilterPatterns)));
            wellKnownElements.Add(Lanvemex.ImageLibrary.Interfaces.INoise.Guid, new InstanceActivator(typeof(Lanvemex.ImageLibrary.Noise.Noise)));
            wellKnownElements.Add(Lanvemex.ImageLibrary.Interfaces.IPattern.Guid, new InstanceActivator(typeof(Lanvemex.ImageLibrary.Patterns.Pattern)));
            wellKnownElements.Add(Lanvemex.ImageLibrary.Interfaces.IPolynom.Guid, new InstanceActivator(typeof(Lanvemex.ImageLibrary.Polynoms.Polynom)));
            wellKnownElements.Add(Lanvemex.ImageLibrary.Interfaces.IRecup.Guid, new InstanceActivator(typeof(Lanvemex.ImageLibrary.RecupsPasse.Recup)));
            wellKnownElements.Add(Lanvemex.ImageLibrary.Interfaces.ISingleStuffingPattern.Guid, new InstanceActivator(typeof(Lanvemex.ImageLibrary.SingleStuffingPatterns.SingleStuffingPattern)));
            wellKnownElements.Add(Lanvemex.ImageLibrary.Interfaces.ITexture.Guid, new InstanceActivator(typeof(Lanvemex.ImageLibrary.Textures.Texture)));
            wellKnownElements.Add(Lanvemex.ImageLibrary.Interfaces.ITones.Guid, new InstanceActivator(typeof(Lanvemex.ImageLibrary.Tones.Tones)));
        }

        /// <summary>
        /// Get instance of type T, where T is always a interface to find the correct implementation
        /// via the interface ID specified by the GUID
        /// <br />
        /// Only interface allowed; returns null if no implementation is linked or the interface has no GUID
        /// </summary>
        /// <typeparam name="T">any interface type</typeparam>
        public static T GetInstance<T>() where T : class
        {
            // On any runtime other than 4 nothing is resolved and the method falls through to the
            // trace line and returns null.
            if (DependencyInjectionFactory.isRuntime4)
            {
                // Attribute reflection is costly, so the GUID and singleton flag of each interface
                // type are read once into an InterfaceInfo and reused on later calls.
                Type ctype = typeof(T);
                InterfaceInfo info;
                lock (DependencyInjectionFactory.interfaceInfos)
                {
                    DependencyInjectionFactory.interfaceInfos.TryGetValue(ctype, out info);
                    if (info == null)
                    {
                        DependencyInjectionFactory.interfaceInfos.TryGetValue(ctype, out info);
                        if (info == null)
                        {
                            // InterfaceInfo is created even for a type without a GUID, so a
                            // missing attribute is also cached and reported through an empty Iid.
                            info = new InterfaceInfo(ctype);
                            DependencyInjectionFactory.interfaceInfos.TryAdd(ctype, info);
                        }
                    }
                }
                // An empty Iid marks an interface without a GuidAttribute, and such an interface
                // cannot be resolved.
                if (info.Iid == Guid.Empty)
                {
                    return null;
                }

                Guid iid = info.Iid;
                bool singleton = info.IsSingleton;
                InstanceActivator well;
                lock (DependencyInjectionFactory.usedInstances)
                {
                    // The lookup takes the lock only for the read; creation happens outside it, so
                    // CreateInstance must not rely on this lock.
                    DependencyInjectionFactory.usedInstances.TryGetValue(iid, out well);
                }
                // A cached activator means the interface was linked before, so binding lookup,
                // assembly loading and singleton activation are all skipped.
                if (well != null)
                {
                    return well.CreateInstance<T>();
                }
                // The first request for an interface links it; TryLink also stores the activator
                // in usedInstances so later calls take the cached path.
                if (TryLink(iid, singleton, out well))
                {
                    return well.CreateInstance<T>();
                }
            }
            Debug.WriteLine("Interface not forwarded: {0}", new object[] { typeof(T).FullName });
            return null;
        }

        /// <summary>
        /// Returns a Lazy whose factory resolves the interface only on the first access to Value;
        /// reflection, linking and creation all happen then.
        /// </summary>
        public static Lazy<T> GetInstanceLazy<T>() where T : class
        {
            string interfaceType = typeof(T).FullName;
            if (DependencyInjectionFactory.isRuntime4)
            {
                // The GUID and singleton flag are read again on each Value access rather than
                // taken from the interfaceInfos cache.
                return new Lazy<T>(() =>
                {
                    GuidAttribute gatt = Attribute.GetCustomAttribute(typeof(T), typeof(GuidAttribute), false) as GuidAttribute;
                    if (gatt == null)
                    {
                        Debug.WriteLine("Interface does not contain a valid GUID attribute: {0}", typeof(T));
                        return default(T);
                    }
                    Guid iid = new Guid(gatt.Value);
                    bool singleton = Attribute.GetCustomAttribute(typeof(T), typeof(SingletonAttribute), false) is SingletonAttribute;
                    // The lock is held during linking and creation, so concurrent first accesses
                    // for any interface run one after another.
                    lock (DependencyInjectionFactory.usedInstances)
                    {
                        if (DependencyInjectionFactory.usedInstances.TryGetValue(iid, out var well))
                        {
                            return well.CreateInstance<T>();
                        }
                        if (TryLink(iid, singleton, out var well2))
                        {
                            return well2.CreateInstance<T>();
                        }
                    }
                    Debug.WriteLine("Interface not forwarded: {0}", new object[] { interfaceType });
                    return default(T);
                });
            }
            Debug.WriteLine("Interface not forwarded: {0}", new object[] { interfaceType });
            return null;
        }

        /// <summary>
        /// Returns a Task that is already started, so resolution runs in the background and callers
        /// await or read Result instead of calling Start.
        /// </summary>
        public static Task<T> GetInstanceFuture<T>() where T : class
        {
            string interfaceType = typeof(T).FullName;
            if (DependencyInjectionFactory.isRuntime4)
            {
                // The body matches the lazy variant; only the delivery differs.
                var result = new Task<T>(() =>
                {
                    GuidAttribute gatt = Attribute.GetCustomAttribute(typeof(T), typeof(GuidAttribute), false) as GuidAttribute;
                    if (gatt == null)
                    {
                        Debug.WriteLine("Interface does not contain a valid GUID attribute: {0}", typeof(T));
                        return default(T);
                    }
                    Guid iid = new Guid(gatt.Value);
                    bool singleton = Attribute.GetCustomAttribute(typeof(T), typeof(SingletonAttribute), false) is SingletonAttribute;
                    lock (DependencyInjectionFactory.usedInstances)
                    {
                        if (DependencyInjectionFactory.usedInstances.TryGetValue(iid, out var well))
                        {
                            return well.CreateInstance<T>();
                        }
                        if (TryLink(iid, singleton, out var well2))
                        {
                            return well2.CreateInstance<T>();
                        }
                    }
                    Debug.WriteLine("Interface not forwarded: {0}", new object[] { interfaceType });
                    return default(T);
                });
                // Start queues the task on the current task scheduler; a second Start on the
                // returned task would throw.
                result.Start();
                return result;
            }
            Debug.WriteLine("Interface not forwarded: {0}", new object[] { interfaceType });
            return null;
        }

        /// <summary>
        /// Non-generic form for callers that only hold a Type; the result is returned as object and
        /// must be cast by the caller.
        /// </summary>
        public static object GetInstance(Type type)
        {
            // A null type is rejected before any reflection because the attribute lookups below
            // need a type.
            if (type == null)
            {
                throw new ArgumentNullException("interfaceType", "Does not contain a Type");
            }
            // The GUID is read directly each call here; this overload does not use the
            // interfaceInfos cache.
            GuidAttribute gatt = Attribute.GetCustomAttribute(type, typeof(GuidAttribute), false) as GuidAttribute;
            if (gatt == null)
            {
                Debug.WriteLine("Interface does not contain a valid GUID attribute: {0}", type);
                return null;
            }
            Guid iid = new Guid(gatt.Value);

            // Only a SingletonAttribute declared directly on the interface counts, since inherit
            // is false.
            bool singleton = Attribute.GetCustomAttribute(type, typeof(SingletonAttribute), false) is SingletonAttribute;
            InstanceActivator well;
            if (DependencyInjectionFactory.isRuntime4)
            {
                lock (DependencyInjectionFactory.usedInstances)
                {
                    DependencyInjectionFactory.usedInstances.TryGetValue(iid, out well);
                }
                if (well != null)
                {
                    // The parameterless CreateInstance is used because no target type parameter is
                    // available for a typed call.
                    return well.CreateInstance();
                }
                if (TryLink(iid, singleton, out well))
                {
                    return well.CreateInstance();
                }
            }
            Debug.WriteLine("Interface not forwarded: {0}", type);
            return null;
        }

        /// <summary>
        /// The lambda captures type, so a null type is only noticed when Value is first read.
        /// </summary>
        public static Lazy<object> GetInstanceLazy(Type type)
        {
            if (DependencyInjectionFactory.isRuntime4)
            {
                return new Lazy<object>(() =>
                {
                    GuidAttribute gatt = Attribute.GetCustomAttribute(type, typeof(GuidAttribute), false) as GuidAttribute;
                    if (gatt == null)
                    {

                        Debug.WriteLine("Interface does not contain a valid GUID attribute: {0}", type);

                        return null;
                    }

                    Guid iid = new Guid(gatt.Value);

                    bool singleton = Attribute.GetCustomAttribute(type, typeof(SingletonAttribute), false) is SingletonAttribute;
                    lock (DependencyInjectionFactory.usedInstances)
                    {
                        if (DependencyInjectionFactory.usedInstances.TryGetValue(iid, out var well))
                        {
                            return well.CreateInstance();
                        }
                        if (TryLink(iid, singleton, out var well2))
                        {
                            return well2.CreateInstance();
                        }
                    }

                    Debug.WriteLine("Interface not forwarded: {0}", type);

                    return null;
                });
            }
            // On any runtime other than 4 no Lazy is produced and the caller receives null
            // instead.
            return null;
        }

        /// <summary>
        /// Started immediately like the generic future variant; the result must be cast by the
        /// caller.
        /// </summary>
        public static Task<object> GetInstanceFuture(Type type)
        {
            if (DependencyInjectionFactory.isRuntime4)
            {
                var k = new Task<object>(() =>
                {
                    GuidAttribute gatt = Attribute.GetCustomAttribute(type, typeof(GuidAttribute), false) as GuidAttribute;
                    if (gatt == null)
                    {
                        Debug.WriteLine("Interface does not contain a valid GUID attribute: {0}", type);
                        return null;
                    }
                    Guid iid = new Guid(gatt.Value);

                    bool singleton = Attribute.GetCustomAttribute(type, typeof(SingletonAttribute), false) is SingletonAttribute;
                    lock (DependencyInjectionFactory.usedInstances)
                    {
                        if (DependencyInjectionFactory.usedInstances.TryGetValue(iid, out var well))
                        {
                            return well.CreateInstance();
                        }
                        if (TryLink(iid, singleton, out var well2))
                        {
                            return well2.CreateInstance();
                        }
                    }
                    Debug.WriteLine("Interface not forwarded: {0}", type);
                    return null;
                });
                k.Start();
                return k;
            }
            Debug.WriteLine("Interface not forwarded: {0}", type);
            return null;
        }

        /// <summary>
        /// The parameters array is passed to CreateInstance unchanged, so its order and types must
        /// match a constructor of the linked implementation.
        /// </summary>
        public static T GetInstance<T>(object[] parameters) where T : class
        {
            string interfaceType = typeof(T).FullName;
            // This overload does not check isRuntime4; it resolves on every runtime.
            GuidAttribute gatt = Attribute.GetCustomAttribute(typeof(T), typeof(GuidAttribute), false) as GuidAttribute;
            if (gatt == null)
            {
                Debug.WriteLine("Interface does not contain a valid GUID attribute: {0}", typeof(T));
                return default(T);
            }
            Guid iid = new Guid(gatt.Value);
            bool singleton = Attribute.GetCustomAttribute(typeof(T), typeof(SingletonAttribute), false) is SingletonAttribute;
            InstanceActivator well;

            // Linking and creation run while the lock on usedInstances is held, unlike the
            // parameterless generic overload.
            lock (DependencyInjectionFactory.usedInstances)
            {
                if (DependencyInjectionFactory.usedInstances.TryGetValue(iid, out well))
                    return well.CreateInstance<T>(parameters);
                if (TryLink(iid, singleton, out well))
                    return well.CreateInstance<T>(parameters);
            }
            Debug.WriteLine("Interface not forwarded: {0}", new object[] { interfaceType });
            return default(T);
        }

        /// <summary>
        /// The parameters array is captured and read only when Value is first accessed, so changes
        /// made to its elements before then take effect.
        /// </summary>
        public static Lazy<T> GetInstanceLazy<T>(object[] parameters) where T : class
        {
            string interfaceType = typeof(T).FullName;
            return new Lazy<T>(() =>
            {
                GuidAttribute gatt = Attribute.GetCustomAttribute(typeof(T), typeof(GuidAttribute), false) as GuidAttribute;
                if (gatt == null)
                {
                    Debug.WriteLine("Interface does not contain a valid GUID attribute: {0}", typeof(T));
                    return default(T);
                }
                Guid iid = new Guid(gatt.Value);
                bool singleton = Attribute.GetCustomAttribute(typeof(T), typeof(SingletonAttribute), false) is SingletonAttribute;
                lock (DependencyInjectionFactory.usedInstances)
                {
                    if (DependencyInjectionFactory.usedInstances.TryGetValue(iid, out var well))
                    {
                        return well.CreateInstance<T>(parameters);
                    }
                    if (TryLink(iid, singleton, out var well2))
                    {
                        return well2.CreateInstance<T>(parameters);
                    }
                }
                Debug.WriteLine("Interface not forwarded: {0}", new object[] { interfaceType });
                return default(T);
            });
        }

        /// <summary>
        /// The parameters array is captured by the task and read when the task runs, which can be
        /// after this method has returned.
        /// </summary>
        public static Task<T> GetInstanceFuture<T>(object[] parameters) where T : class
        {
            string interfaceType = typeof(T).FullName;
            var k = new Task<T>(() =>
            {
                GuidAttribute gatt = Attribute.GetCustomAttribute(typeof(T), typeof(GuidAttribute), false) as GuidAttribute;
                if (gatt == null)
                {
                    Debug.WriteLine("Interface does not contain a valid GUID attribute: {0}", typeof(T));
                    return default(T);
                }
                Guid iid = new Guid(gatt.Value);
                bool singleton = Attribute.GetCustomAttribute(typeof(T), typeof(SingletonAttribute), false) is SingletonAttribute;
                lock (DependencyInjectionFactory.usedInstances)
                {
                    if (DependencyInjectionFactory.usedInstances.TryGetValue(iid, out var well))
                        return well.CreateInstance<T>(parameters);
                    if (TryLink(iid, singleton, out var well2))
                        return well2.CreateInstance<T>(parameters);
                }
                Debug.WriteLine("Interface not forwarded: {0}", new object[] { interfaceType });
                return default(T);
            });
            k.Start();
            return k;
        }

        /// <summary>
        /// Check if the interface is linked with a implementation assembly class name
        /// </summary>
        /// <typeparam name="T">any interface type</typeparam>
        public static bool IsKnown<T>()
        {
            // A type without a GuidAttribute is reported as unknown rather than throwing.
            GuidAttribute gatt = Attribute.GetCustomAttribute(typeof(T), typeof(GuidAttribute), false) as GuidAttribute;
            if (gatt == null)
            {
                Debug.WriteLine("Interface does not contain a valid GUID attribute: {0}", typeof(T));
                return false;
            }
            Guid guid = new Guid(gatt.Value);
            lock (DependencyInjectionFactory.bindings)
            {
                BindingInfo binding;
                // Known means a binding entry exists; it does not mean the implementation assembly
                // can be loaded or the type found.
                return DependencyInjectionFactory.bindings.TryGetValue(guid, out binding) && binding != null;
            }
        }

        /// <summary>
        /// Check if instance is known by at least having created it at least one time in code
        /// </summary>
        /// <typeparam name="T">any interface type</typeparam>
        public static bool IsLinked<T>()
        {
            GuidAttribute gatt = Attribute.GetCustomAttribute(typeof(T), typeof(GuidAttribute), false) as GuidAttribute;
            if (gatt == null)
            {
                Debug.WriteLine("Interface does not contain a valid GUID attribute: {0}", typeof(T));
                return false;
            }
            Guid guid = new Guid(gatt.Value);
            lock (DependencyInjectionFactory.usedInstances)
            {
                // Linked means TryLink has already stored an activator, which IsKnown does not
                // require.
                return DependencyInjectionFactory.usedInstances.ContainsKey(guid);
            }
        }

        /// <summary>
        /// Change or set the dynamic binding of the specified
        /// interface type T for the implementation with the specified
        /// class and assemblyname
        /// </summary>
        /// <typeparam name="T">any interface type</typeparam>
        /// <param name="implClassname">class name of the implementation</param>
        /// <param name="assemblyName">assembly containing the implementation</param>
        /// <returns>false if the interface has no GUID attribute</returns>
        public static bool ChangeDynamicBinding<T>(string implClassname, string assemblyName)
        {
            // The GUID is read from the interface, so T must carry a GuidAttribute for the binding
            // to be stored.
            GuidAttribute gatt = Attribute.GetCustomAttribute(typeof(T), typeof(GuidAttribute), false) as GuidAttribute;
            if (gatt == null)
            {
                Debug.WriteLine("Interface does not contain a valid GUID attribute: {0}", typeof(T));
                return false;
            }
            Guid iid = new Guid(gatt.Value);

            // The cached activator is dropped first so the next request goes through TryLink again
            // and picks up the new binding.
            if (IsLinked<T>())
            {
                lock (DependencyInjectionFactory.usedInstances)
                {
                    // Removing a missing key is harmless, so the IsLinked check only avoids taking
                    // the lock when nothing is cached.
                    DependencyInjectionFactory.usedInstances.Remove(iid);
                }
            }
            lock (DependencyInjectionFactory.bindings)
            {
                // The indexer replaces an existing binding or adds a new one, unlike LoadBindings,
                // which rejects duplicates.
                DependencyInjectionFactory.bindings[iid] = new BindingInfo(implClassname, assemblyName);
            }
            if (DependencyInjectionFactory.traceSwitch.Enabled)
            {
                Debug.WriteLine("DynamicBinding changed for Interface: {0}", typeof(T));
            }
            return true;
        }

        /// <summary>
        /// use accesses to search for objects and to maybe load the type itself
        /// </summary>
        private static bool TryLink(Guid iid, bool singleton, out InstanceActivator target)
        {
            // target stays null on every failure path before the activator is chosen.
            target = null;
            BindingInfo instance;
            lock (DependencyInjectionFactory.bindings)
            {
                // An empty binding table makes every request fail, including requests for
                // well-known elements.
                if (DependencyInjectionFactory.bindings.Count == 0)
                {
                    Debug.WriteLine("No valid instances linked in at all");
                    return false;
                }
                // Even a well-known element needs an entry in bindings; without it the request
                // fails before wellKnownElements is consulted.
                if (!DependencyInjectionFactory.bindings.TryGetValue(iid, out instance))
                {
                    Debug.WriteLine($"No valid instance linked for {iid}");
                    return false;
                }
            }
            InstanceActivator well;
            // For an interface found in wellKnownElements the bound class and assembly are ignored
            // and the built-in type is used, so ChangeDynamicBinding has no effect on such an
            // interface.
            if (!DependencyInjectionFactory.wellKnownElements.ContainsKey(iid))
            {
                Assembly e;
                // Assemblies are cached under the full AssemblyName string, so two bindings that
                // spell the same assembly differently each load it separately.
                if (!DependencyInjectionFactory.assemblyCache.TryGetValue(instance.AssemblyName, out e))
                {
                    // Takes the part before the first comma as the file to load, for example
                    // "Knit.Impl.dll, Version=1.0" gives "Knit.Impl.dll". The AssemblyName must
                    // contain a comma; without one the Substring call throws outside the try
                    // block.
                    string codebase = instance.AssemblyName.Substring(0, instance.AssemblyName.IndexOf(",", StringComparison.Ordinal)).Trim();
                    if (!isRuntime4)
                    {
                        // On other runtimes the trailing characters, as many as Constants.PHXASM
                        // has, are removed and PHXASM is appended again as a path segment.
                        codebase = codebase.Substring(0, codebase.Length - Lanvemex.Constants.PHXASM.Length);
                        codebase = Path.Combine(codebase, Lanvemex.Constants.PHXASM);
                    }
                    try
                    {
                        // Assembly.LoadFrom resolves a relative path against the current
                        // directory. The cache entry is written only after a successful load, so a
                        // failed load is retried on the next request.
                        DependencyInjectionFactory.assemblyCache[instance.AssemblyName] = e = Assembly.LoadFrom(codebase);
                        if (DependencyInjectionFactory.traceSwitch.Enabled)
                        {
                            Debug.WriteLine("Loaded assembly: {0}", new object[] { e.FullName });
                        }
                    }
                    catch (Exception ex)
                    {
                        // Any load failure is reported through trace output and turned into a
                        // false return; the exception is not passed on.
                        Debug.WriteLine("Cannot load assembly '{0}': {1}", instance.AssemblyName, ex.ToString());
                        return false;
                    }
                }
                // ClassName must be the namespace-qualified type name inside that assembly;
                // GetType returns null, not an exception, when the type is absent.
                Type real = e.GetType(instance.ClassName);
                if (real == null)
                {
                    Debug.WriteLine("No type '{0}' found in '{1}'", instance.ClassName, e.FullName);
                    return false;
                }
                well = new InstanceActivator(real);
            }
            else
            {
                well = DependencyInjectionFactory.wellKnownElements[iid];
            }
            // target is set before singleton activation, so the caller receives the activator even
            // when TryLink then returns false.
            target = well;
            lock (DependencyInjectionFactory.usedInstances)
            {
                // Add throws if the GUID is already present, so each interface must be linked only
                // once.
                DependencyInjectionFactory.usedInstances.Add(iid, well);
            }
            // The singleton flag comes from the interface attribute, and activation happens once,
            // at link time.
            if (singleton)
            {
                if (!well.ActivateSingleton())
                {
                    Debug.WriteLine("Singleton Instance could not activated for: {0}", iid);
                    return false;
                }
            }
            return true;
        }


        /// <summary>
        /// Loads the dynamic bindings from the binding file in the application
        /// or the current directory
        /// </summary>
        private static bool LoadBindingsFromFile()
        {
            // The application base directory is searched first; the current directory is used only
            // when no file is found there.
            string path = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, Constants.INJECTTOPRIOR);
            if (!File.Exists(path))
            {
                path = Path.Combine(Directory.GetCurrentDirectory(), Constants.INJECTTOPRIOR);
                if (!File.Exists(path))
                {
                    // A missing binding file is not an error; the caller decides whether to fall
                    // back to the embedded bindings.
                    return false;
                }
            }
            // The document root must be named Constants.INJECTROOT; any other root gives a null
            // element here.
            return LoadBindings(XDocument.Load(path).Element(Constants.INJECTROOT));
        }

        /// <summary>
        /// Loads the dynamic bindings from the resource embedded in this assembly
        /// </summary>
        private static bool LoadEmbeddedBindings()
        {
            string[] names = Assembly.GetExecutingAssembly().GetManifestResourceNames();
            // The first resource whose name ends with the binding file name is used, so the match
            // does not depend on the namespace prefix.
            string resourceName = names.FirstOrDefault(name => name.EndsWith(Constants.INJECTTOPRIOR));
            Stream stream = Assembly.GetExecutingAssembly().GetManifestResourceStream(resourceName);
            if (stream != null)
            {
                return LoadBindings(XDocument.Load(stream).Element(Constants.INJECTROOT));
            }
            // Unlike the file variant, a missing embedded resource is treated as an error.
            throw new InvalidOperationException("Embedded dynamic binding resource not found");
        }

        /// <summary>
        /// Each child element adds one binding built from its IID, Type and Assembly attributes.
        /// Attribute names are compared exactly, so their case matters, and other attributes are
        /// ignored.
        /// </summary>
        private static bool LoadBindings(XElement root)
        {
            foreach (var element in root.Elements())
            {
                string t = string.Empty, asm = string.Empty;
                Guid iid = Guid.Empty;
                foreach (var attribute in element.Attributes())
                {
                    string nn = attribute.Name.ToString();
                    if (nn.Equals("IID"))
                    {
                        // An IID that is not a valid GUID string makes the Guid constructor throw
                        // and stops the load.
                        iid = new Guid(attribute.Value);
                        lock (DependencyInjectionFactory.bindings)
                        {
                            // A GUID that is already bound throws at once. Entries read before it
                            // stay in the table, so the load can end partly applied.
                            if (DependencyInjectionFactory.bindings.ContainsKey(iid))
                            {
                                throw new Exception($"instance Already known {iid}");
                            }
                        }
                        continue;
                    }
                    if (nn.Equals("Type"))
                    {
                        t = attribute.Value;
                        continue;
                    }
                    if (nn.Equals("Assembly"))
                    {
                        asm = attribute.Value;
                    }
                }
                // An element without an IID attribute is skipped; a missing Type or Assembly is
                // stored as an empty string.
                if (!Guid.Empty.Equals(iid))
                {
                    lock (DependencyInjectionFactory.bindings)
                    {
                        DependencyInjectionFactory.bindings.Add(iid, new BindingInfo(t, asm));
                    }
                }
            }
            return true;
        }

        /// <summary>
        /// Returns true for any name other than the three listed assembly constants.
        /// </summary>
        internal static bool IsBindableAssembly(string basm)
        {
            return !basm.Eq(Lanvemex.Components.Data.Constants.phxasm) && !basm.Eq(Lanvemex.Constants.PHXASM) && !basm.Eq(Lanvemex.Components.Infrastructure.Version.Constants.phxasm);
        }



        #endregion Methods

        /// <summary>
        /// Per-type cache entry for GetInstance&lt;T&gt;(): it holds the interface GUID and whether
        /// the interface is marked singleton.
        /// </summary>
        private sealed class InterfaceInfo
        {
            #region Fields

            internal readonly Guid Iid;

            internal readonly bool IsSingleton;

            #endregion Fields

            #region Constructors

            internal InterfaceInfo(Type t)
            {
                GuidAttribute gatt = Attribute.GetCustomAttribute(t, typeof(GuidAttribute), false) as GuidAttribute;
                if (gatt == null)
                {
                    Debug.WriteLine("Interface does not contain a valid GUID attribute: {0}", t);
                    // Guid.Empty stands for "no GuidAttribute", and GetInstance<T>() checks for
                    // it.
                    this.Iid = Guid.Empty;
                    IsSingleton = false;
                }
                else
                {
                    this.Iid = new Guid(gatt.Value);
                }
                // The singleton flag is read whether or not a GUID was found, so this assignment
                // replaces the one in the branch above.
                SingletonAttribute catt = Attribute.GetCustomAttribute(t, typeof(SingletonAttribute), false) as SingletonAttribute;
                this.IsSingleton = catt != null;
            }

            #endregion Constructors
        }
    }
}
