/*
 * Resolves interfaces to implementation instances at run time, keyed by the GUID each interface
 * declares through GuidAttribute. The static constructor builds a table from GUID to class name
 * and assembly string. It reads that table from a binding XML file in the application base or
 * current directory, or from an embedded resource when neither file exists. A request reads the
 * interface's GUID and optional SingletonAttribute, then checks usedInstances for an activator
 * linked earlier. On a miss it calls TryLink, which takes a prebuilt activator from
 * wellKnownElements or loads the bound assembly and class by reflection, then caches the
 * activator. The synchronous, Lazy and Task overloads share this path, and ChangeDynamicBinding
 * rewrites a binding and drops its cached activator so the next request links again.
 */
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

        #region Constructors

        /// <summary>
        /// Runs once before any member is used, so the tables below exist before the first request.
        /// Any exception here, such as malformed binding XML, a duplicate IID, a bad GUID or a
        /// missing embedded resource, surfaces as TypeInitializationException and leaves the whole
        /// type unusable for the rest of the process.
        /// </summary>
        static DependencyInjectionFactory()
        {
            // Filled by LoadBindings during type initialization and later only by
            // ChangeDynamicBinding. Every read and write locks on this dictionary object itself.
            bindings = new Dictionary<Guid, BindingInfo>();
            // Gains entries only in TryLink and loses them only in ChangeDynamicBinding. Every
            // access locks on this dictionary. Monitor locks are reentrant, so TryLink can lock it
            // again while a Lazy, Task or parameter overload already holds it on the same thread.
            usedInstances = new Dictionary<Guid, InstanceActivator>();
            // Keyed by the full Assembly string of a binding, not by the load path derived from
            // it. Two bindings whose strings differ only after the first comma are therefore
            // cached under separate keys.
            assemblyCache = new Dictionary<string, Assembly>();
            // Used only by the parameterless GetInstance<T>. It keeps the attribute reflection to
            // one run per interface type instead of one per call.
            interfaceInfos = new ConcurrentDictionary<Type, InterfaceInfo>();
            // Filled once by InitializeWellKnownElements and only read afterwards, so TryLink
            // reads it without taking a lock.
            wellKnownElements = new Dictionary<Guid, InstanceActivator>();
            // A BooleanSwitch is disabled unless configured. When it is disabled, only the extra
            // success messages in TryLink and ChangeDynamicBinding are suppressed; failure
            // messages are written regardless.
            traceSwitch = new BooleanSwitch("DependencyInjectionFactory", "Trace output of the dynamic binding");
            // On .NET Framework 4.x the major version is 4. When this flag is false, the
            // parameterless generic lookups and all Type-based overloads return null without
            // consulting any binding. The parameter overloads still resolve and reach TryLink's
            // path-rewriting branch.
            isRuntime4 = Environment.Version.Major == 4;
            // The binding file beside the program takes the place of the embedded bindings.
            if (!LoadBindingsFromFile())
            {
                // Reached only when no binding file exists, because LoadBindings reports true
                // whenever a file has been read. File and embedded bindings are never merged.
                LoadEmbeddedBindings();
            }
            // Runs after the bindings load. Its entries only change how an IID that already has a
            // binding gets constructed, since TryLink refuses any IID without a binding.
            InitializeWellKnownElements();
        }

        #endregion Constructors

        #region Methods

        /// <summary>
        /// Declares an unmanaged export that takes a UTF-16 string and uses the cdecl calling
        /// convention. With no MarshalAs on the return value, the bool is marshalled as a 4-byte
        /// Win32 BOOL.
        /// </summary>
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
            // Keys come from Type.GUID, which returns the GuidAttribute value when the interface
            // declares one, so they match the IIDs the lookup methods read from that attribute.
            // Dictionary.Add throws on a repeated key, so two interfaces sharing a GUID would
            // abort the static constructor.
            wellKnownElements.Add(typeof(Lanvemex.TranslationMemory.IFileService).GUID, new InstanceActivator(typeof(Lanvemex.TranslationMemory.Services.FileService)));
            wellKnownElements.Add(typeof(Lanvemex.TranslationMemory.ILoggerService).GUID, new InstanceActivator(typeof(Lanvemex.TranslationMemory.Services.LoggerService)));
            wellKnownElements.Add(typeof(Lanvemex.TranslationMemory.ISettingsService).GUID, new InstanceActivator(typeof(Lanvemex.TranslationMemory.Services.SettingsService)));
            wellKnownElements.Add(typeof(Lanvemex.TranslationMemory.IXmlService).GUID, new InstanceActivator(typeof(Lanvemex.TranslationMemory.Services.XmlService)));

            // The classes are referenced through typeof, so their assemblies must be resolvable
            // when this method runs. TryLink then uses these activators directly and never loads
            // the assembly named in the binding for these IIDs.
            wellKnownElements.Add(typeof(Lanvemex.Components.Business.ILineObject).GUID, new InstanceActivator(typeof(Lanvemex.Components.Business.LineObject)));
            wellKnownElements.Add(typeof(Lanvemex.Components.Business.IGroupedLineObjects).GUID, new InstanceActivator(typeof(Lanvemex.Components.Business.GroupedLineObjects)));

            // For every IID registered here, the binding's Type and Assembly strings are never
            // read by TryLink; only the existence of a binding entry matters.
            wellKnownElements.Add(typeof(Lanvemex.Components.Data.PatternData.Structure.IObjectAttributes).GUID, new InstanceActivator(typeof(Lanvemex.Components.Data.PatternData.Structure.ObjectAttributes)));
            wellKnownElements.Add(typeof(Lanvemex.Components.Data.PatternData.Structure.IObjectImageEffects).GUID, new InstanceActivator(typeof(Lanvemex.Components.Data.PatternData.Structure.ObjectImageEffects)));
            wellKnownElements.Add(typeof(Lanvemex.Components.Data.PatternData.Structure.IObjectImageEffectLinedEmbossEngraved).GUID, new InstanceActivator(typeof(Lanvemex.Components.Data.PatternData.Structure.ObjectImageEffectLinedEmbossEngraved)));
            wellKnownElements.Add(typeof(Lanvemex.Components.Data.PatternData.Structure.IPatternObjectAttributes).GUID, new InstanceActivator(typeof(Lanvemex.Components.Data.PatternData.Structure.PatternObjectAttributes)));

            // Each entry gets its own InstanceActivator, created once here and shared by every
            // later request for that IID, including any singleton activation TryLink performs on
            // it.
            wellKnownElements.Add(typeof(Lanvemex.Components.Data.PatternData.State.IDAChangeResult).GUID, new InstanceActivator(typeof(Lanvemex.Components.Data.PatternData.State.DAChangeResult)));
            wellKnownElements.Add(typeof(Lanvemex.Components.Data.PatternData.State.IDACommand).GUID, new InstanceActivator(typeof(Lanvemex.Components.Data.PatternData.State.DACommand)));
            wellKnownElements.Add(typeof(Lanvemex.Components.Data.PatternData.State.IControlData).GUID, new InstanceActivator(typeof(Lanvemex.Components.Data.PatternData.State.ControlData)));
            wellKnownElements.Add(typeof(Lanvemex.Components.Data.PatternData.State.IControlDataComplement).GUID, new InstanceActivator(typeof(Lanvemex.Components.Data.PatternData.State.ControlDataComplement)));
            wellKnownElements.Add(typeof(Lanvemex.Components.Data.PatternData.State.IControlDataIndexesUsedInAllocationTable).GUID, new InstanceActivator(typeof(Lanvemex.Components.Data.PatternData.State.ControlDataLineNumbersUsedInAllocationTable)));
            wellKnownElements.Add(typeof(Lanvemex.Components.Data.PatternData.State.IControlDataLineCounterAppendMachines).GUID, new InstanceActivator(typeof(Lanvemex.Components.Data.PatternData.State.ControlDataLineCounterAppendMachines)));
            wellKnownElements.Add(typeof(Lanvemex.Components.Data.PatternData.State.IControlDataLineCounter).GUID, new InstanceActivator(typeof(Lanvemex.Components.Data.PatternData.State.ControlDataLineCounter)));
            wellKnownElements.Add(typeof(Lanvemex.Components.Data.PatternData.State.IControlDataLineCounterUsedLineTypes).GUID, new InstanceActivator(typeof(Lanvemex.Components.Data.PatternData.State.ControlDataLineCounterUsedLineTypes)));
            wellKnownElements.Add(typeof(Lanvemex.Components.Data.PatternData.State.IControlDataLineCounterUsedNeedles).GUID, new InstanceActivator(typeof(Lanvemex.Components.Data.PatternData.State.ControlDataLineCounterUsedNeedles)));
            wellKnownElements.Add(typeof(Lanvemex.Components.Data.PatternData.State.IControlDataNeedleBedBorders).GUID, new InstanceActivator(typeof(Lanvemex.Components.Data.PatternData.State.ControlDataNeedleBedBorders)));
            wellKnownElements.Add(typeof(Lanvemex.Components.Data.PatternData.State.IControlDataNeedleBedCenter).GUID, new InstanceActivator(typeof(Lanvemex.Components.Data.PatternData.State.IControlDataNeedleBedCenter)));
            wellKnownElements.Add(typeof(Lanvemex.Components.Data.PatternData.State.IControlDataNeedleBedMinMax).GUID, new InstanceActivator(typeof(Lanvemex.Components.Data.PatternData.State.ControlDataNeedleBedMinMax)));
            wellKnownElements.Add(typeof(Lanvemex.Components.Data.PatternData.State.IControlDataNeedles).GUID, new InstanceActivator(typeof(Lanvemex.Components.Data.PatternData.State.ControlDataNeedles)));
            wellKnownElements.Add(typeof(Lanvemex.Components.Data.PatternData.State.IControlDataPatternLineCount).GUID, new InstanceActivator(typeof(Lanvemex.Components.Data.PatternData.State.ControlDataPatternLineCount)));
            wellKnownElements.Add(typeof(Lanvemex.Components.Data.PatternData.State.IControlDataPatternLines).GUID, new InstanceActivator(typeof(Lanvemex.Components.Data.PatternData.State.ControlDataPatternLines)));
            wellKnownElements.Add(typeof(Lanvemex.Components.Data.PatternData.State.IControlDataSnapshotStates).GUID, new InstanceActivator(typeof(Lanvemex.Components.Data.PatternData.State.ControlDataSnapshotStates)));
            wellKnownElements.Add(typeof(Lanvemex.Components.Data.PatternData.State.IControlDataSnapshotStatesMemento).GUID, new InstanceActivator(typeof(Lanvemex.Components.Data.PatternData.State.ControlDataSnapshotStatesMemento)));
            wellKnownElements.Add(typeof(Lanvemex.Components.Data.PatternData.State.IControlDataYarns).GUID, new InstanceActivator(typeof(Lanvemex.Components.Data.PatternData.State.ControlDataYarns)));

            // TryLink places this same activator object into usedInstances. Removing it there in
            // ChangeDynamicBinding does not discard it, and the next link takes it again from this
            // table.
            wellKnownElements.Add(typeof(Lanvemex.Components.Data.PatternData.State.IPatternDataBridging).GUID, new InstanceActivator(typeof(Lanvemex.Components.Data.PatternData.State.PatternDataBridging)));
            wellKnownElements.Add(typeof(Lanvemex.Components.Data.PatternData.State.IPatternDataMarks).GUID, new InstanceActivator(typeof(Lanvemex.Components.Data.PatternData.State.PatternDataMarks)));
            wellKnownElements.Add(typeof(Lanvemex.Components.Data.PatternData.State.IPatternDataMinimumArmLengths).GUID, new InstanceActivator(typeof(Lanvemex.Components.Data.PatternData.State.PatternDataMinimumArmLengths)));
            wellKnownElements.Add(typeof(Lanvemex.Components.Data.PatternData.State.IPatternDataProtectKnitCastOrClewings).GUID, new InstanceActivator(typeof(Lanvemex.Components.Data.PatternData.State.PatternDataProtectKnitCastOrClewings)));
            wellKnownElements.Add(typeof(Lanvemex.Components.Data.PatternData.State.IPatternDataShiftLineNumberReferences).GUID, new InstanceActivator(typeof(Lanvemex.Components.Data.PatternData.State.PatternDataShiftLineNumberReferences)));
            wellKnownElements.Add(typeof(Lanvemex.Components.Data.PatternData.State.IPatternDataAccessor).GUID, new InstanceActivator(typeof(Lanvemex.Components.Data.PatternData.State.PatternDataAccessor)));

            // Interface and class sit in different namespaces; only the GUID key ties the request
            // to this class.
            wellKnownElements.Add(typeof(Lanvemex.Components.Business.ITelrozoSelectionService).GUID, new InstanceActivator(typeof(Lanvemex.Components.Business.SelectionService.TelrozoSelectionService)));
            wellKnownElements.Add(typeof(Lanvemex.Components.Data.IO.KnittingElements.IKnittingElement).GUID, new InstanceActivator(typeof(Lanvemex.Components.Data.IO.KnittingElements.KnittingElement)));
            wellKnownElements.Add(typeof(Lanvemex.Components.Data.IO.KnittingElements.IKnittingElementAllocationTable).GUID, new InstanceActivator(typeof(Lanvemex.Components.Data.IO.KnittingElements.KnittingElementAllocationTable)));
            wellKnownElements.Add(typeof(Lanvemex.Components.Data.IO.KnittingElements.IKnittingElementAllocations).GUID, new InstanceActivator(typeof(Lanvemex.Components.Data.IO.KnittingElements.KnittingElementAllocations)));
            wellKnownElements.Add(typeof(Lanvemex.Components.Data.IO.KnittingElements.IKnittingElementAllocationValues).GUID, new InstanceActivator(typeof(Lanvemex.Components.Data.IO.KnittingElements.KnittingElementAllocationValues)));
            wellKnownElements.Add(typeof(Lanvemex.Components.Data.IO.KnittingElements.IKnittingElementClass).GUID, new InstanceActivator(typeof(Lanvemex.Components.Data.IO.KnittingElements.KnittingElementClass)));
            wellKnownElements.Add(typeof(Lanvemex.Components.Data.IO.KnittingElements.IKnittingElementFatSubstitute).GUID, new InstanceActivator(typeof(Lanvemex.Components.Data.IO.KnittingElements.FatSubstitute)));
            wellKnownElements.Add(typeof(Lanvemex.Components.Data.IO.KnittingElements.IKnittingElementIndicesInAllocationTable).GUID, new InstanceActivator(typeof(Lanvemex.Components.Data.IO.KnittingElements.KnittingElementIndicesInAllocationTable)));
            wellKnownElements.Add(typeof(Lanvemex.Components.Data.IO.KnittingElements.IKnittingElementNeedles).GUID, new InstanceActivator(typeof(Lanvemex.Components.Data.IO.KnittingElements.KnittingElementNeedles)));
            wellKnownElements.Add(typeof(Lanvemex.Components.Data.IO.KnittingElements.IKnittingElementProperty).GUID, new InstanceActivator(typeof(Lanvemex.Components.Data.IO.KnittingElements.KnittingElementProperty)));
            wellKnownElements.Add(typeof(Lanvemex.Components.Data.IO.KnittingElements.IKnittingElementPropertyMarks).GUID, new InstanceActivator(typeof(Lanvemex.Components.Data.IO.KnittingElements.KnittingElementPropertyMarks)));
            wellKnownElements.Add(typeof(Lanvemex.Components.Data.IO.KnittingElements.IKnittingElementPropertyPatterns).GUID, new InstanceActivator(typeof(Lanvemex.Components.Data.IO.KnittingElements.KnittingElementPropertyPatterns)));
            wellKnownElements.Add(typeof(Lanvemex.Components.Data.IO.KnittingElements.IKnittingElementPropertyStopMotions).GUID, new InstanceActivator(typeof(Lanvemex.Components.Data.IO.KnittingElements.KnittingElementPropertyStopMotions)));

            wellKnownElements.Add(typeof(Lanvemex.Components.Data.IO.KnittingElements.IKnittingSequence).GUID, new InstanceActivator(typeof(Lanvemex.Components.Data.IO.KnittingElements.KnittingSequence)));
            wellKnownElements.Add(typeof(Lanvemex.Components.Data.ICurveStitchHeights).GUID, new InstanceActivator(typeof(Lanvemex.Components.Data.CurveStitchHeights)));
            wellKnownElements.Add(typeof(Lanvemex.Components.Data.IRange).GUID, new InstanceActivator(typeof(Lanvemex.Components.Data.Range)));
            wellKnownElements.Add(typeof(Lanvemex.Components.Data.IRangeSettings).GUID, new InstanceActivator(typeof(Lanvemex.Components.Data.RangeSettings)));
            wellKnownElements.Add(typeof(Lanvemex.Components.Data.IRangeUsage).GUID, new InstanceActivator(typeof(Lanvemex.Components.Data.Ranges)));
            wellKnownElements.Add(typeof(Lanvemex.Components.Data.IValueRange).GUID, new InstanceActivator(typeof(Lanvemex.Components.Data.ValueRange)));
            wellKnownElements.Add(typeof(Lanvemex.Components.Data.IValueRanges).GUID, new InstanceActivator(typeof(Lanvemex.Components.Data.ValueRanges)));
            wellKnownElements.Add(typeof(Lanvemex.Components.Data.IValueRangesDistributor).GUID, new InstanceActivator(typeof(Lanvemex.Components.Data.ValueRangesDistributor)));
            wellKnownElements.Add(typeof(Lanvemex.Components.Data.ISubRangeUsage).GUID, new InstanceActivator(typeof(Lanvemex.Components.Data.SubRangeUsage)));

            wellKnownElements.Add(typeof(Lanvemex.Components.Data.PatternData.Objects.ILoops).GUID, new InstanceActivator(typeof(Lanvemex.Components.Data.PatternData.Objects.Loops)));
            wellKnownElements.Add(typeof(Lanvemex.Components.Data.PatternData.Objects.ILoopSet).GUID, new InstanceActivator(typeof(Lanvemex.Components.Data.PatternData.Objects.LoopSet)));

            wellKnownElements.Add(typeof(Lanvemex.Components.Infrastructure.System.IParameterArray).GUID, new InstanceActivator(typeof(Lanvemex.Components.Infrastructure.System.ParameterArray)));
            wellKnownElements.Add(typeof(Lanvemex.Components.Infrastructure.System.ISequenceIdentity).GUID, new InstanceActivator(typeof(Lanvemex.Components.Infrastructure.System.SequenceIdentity)));

            wellKnownElements.Add(typeof(Lanvemex.Components.Services.Interfaces.IConnectionService).GUID, new InstanceActivator(typeof(Lanvemex.Components.Services.ConnectionService)));
            wellKnownElements.Add(typeof(Lanvemex.Components.Services.Interfaces.IKnittingSequenceFactory).GUID, new InstanceActivator(typeof(Lanvemex.Components.Services.KnittingSequenceFactory)));
            // This entry and the IKnittingSequenceGeneratorService entry below name the same class
            // under two different IIDs, so each IID gets its own separate activator object.
            wellKnownElements.Add(typeof(Lanvemex.Components.Services.Interfaces.IKnittingSequenceSequenceGeneratorService).GUID, new InstanceActivator(typeof(Lanvemex.Components.Services.KnittingSequenceGeneratorService)));
            wellKnownElements.Add(typeof(Lanvemex.Components.Services.Interfaces.IConstruction).GUID, new InstanceActivator(typeof(Lanvemex.Components.Services.Construction)));
            wellKnownElements.Add(typeof(Lanvemex.Components.Services.Interfaces.IFabricElement).GUID, new InstanceActivator(typeof(Lanvemex.Components.Services.FabricElement)));
            wellKnownElements.Add(typeof(Lanvemex.Components.Services.Interfaces.IFabricElementContext).GUID, new InstanceActivator(typeof(Lanvemex.Components.Services.FabricElementContext)));
            wellKnownElements.Add(typeof(Lanvemex.Components.Services.Interfaces.IFabricElementFactory).GUID, new InstanceActivator(typeof(Lanvemex.Components.Services.FabricElementFactory)));
            wellKnownElements.Add(typeof(Lanvemex.Components.Services.Interfaces.IHandwiever).GUID, new InstanceActivator(typeof(Lanvemex.Components.Services.Handwiever)));
            wellKnownElements.Add(typeof(Lanvemex.Components.Services.Interfaces.IHandwieverStitch).GUID, new InstanceActivator(typeof(Lanvemex.Components.Services.HandwieverStitch)));
            wellKnownElements.Add(typeof(Lanvemex.Components.Services.Interfaces.IIConstructionFabricElementManager).GUID, new InstanceActivator(typeof(Lanvemex.Components.Services.IConstructionFabricElementManager)));
            wellKnownElements.Add(typeof(Lanvemex.Components.Services.Interfaces.IKnittingSequenceGeneratorService).GUID, new InstanceActivator(typeof(Lanvemex.Components.Services.KnittingSequenceGeneratorService)));
            wellKnownElements.Add(typeof(Lanvemex.Components.Services.Interfaces.IModelTypeTension).GUID, new InstanceActivator(typeof(Lanvemex.Components.Services.ModelTypeTension)));
            wellKnownElements.Add(typeof(Lanvemex.Components.Services.Interfaces.IRangeUsageService).GUID, new InstanceActivator(typeof(Lanvemex.Components.Services.RangeUsageService)));
            wellKnownElements.Add(typeof(Lanvemex.Components.Services.Interfaces.IServiceProvider).GUID, new InstanceActivator(typeof(Lanvemex.Components.Services.ServiceProvider)));
            wellKnownElements.Add(typeof(Lanvemex.Components.Services.Interfaces.ISettingsService).GUID, new InstanceActivator(typeof(Lanvemex.Components.Services.SettingsService)));
            wellKnownElements.Add(typeof(Lanvemex.Components.Services.Interfaces.ISv1Represenatation).GUID, new InstanceActivator(typeof(Lanvemex.Components.Services.Sv1Represenatation)));
            wellKnownElements.Add(typeof(Lanvemex.Components.Services.Interfaces.ITemporaryProblemSolving).GUID, new InstanceActivator(typeof(Lanvemex.Components.Services.TemporaryProblemSolving)));
            wellKnownElements.Add(typeof(Lanvemex.Components.Services.Interfaces.ITwoColorAlgorithm).GUID, new InstanceActivator(typeof(Lanvemex.Components.Services.TwoColorAlgorithm)));

            // Supplier interfaces resolve the same way: the GUID key selects the activator, and a
            // binding entry for the same GUID must still exist.
            wellKnownElements.Add(typeof(Lanvemex.KnittingTechnology.Suppliers.Interfaces.IColorLibrarySupplier).GUID, new InstanceActivator(typeof(Lanvemex.KnittingTechnology.Suppliers.ColorLibrarySupplier)));
            wellKnownElements.Add(typeof(Lanvemex.KnittingTechnology.Suppliers.Interfaces.IKnittingToolsSupplier).GUID, new InstanceActivator(typeof(Lanvemex.KnittingTechnology.Suppliers.KnittingToolsSupplier)));
            wellKnownElements.Add(typeof(Lanvemex.KnittingTechnology.Suppliers.Interfaces.IModelTypeLibrariesSupplier).GUID, new InstanceActivator(typeof(Lanvemex.KnittingTechnology.Suppliers.ModelTypeLibrariesSupplier)));
            wellKnownElements.Add(typeof(Lanvemex.KnittingTechnology.Suppliers.Interfaces.ImageDataHolderSupplier).GUID, new InstanceActivator(typeof(Lanvemex.KnittingTechnology.Suppliers.ImageDataHolderSupplier)));
            wellKnownElements.Add(typeof(Lanvemex.KnittingTechnology.Suppliers.Interfaces.ITensionModelsSupplier).GUID, new InstanceActivator(typeof(Lanvemex.KnittingTechnology.Suppliers.TensionModelsSupplier)));

            // Item and manager classes live in namespaces other than their interfaces; without
            // this table, a binding's class name would be the only link between them.
            wellKnownElements.Add(typeof(Lanvemex.ImageLibrary.Interfaces.IBrushItem).GUID, new InstanceActivator(typeof(Lanvemex.ImageLibrary.HierarchyItems.BrushItem)));
            wellKnownElements.Add(typeof(Lanvemex.ImageLibrary.Interfaces.ICleaningPatternItem).GUID, new InstanceActivator(typeof(Lanvemex.ImageLibrary.HierarchyItems.CleaningPatternItem)));
            wellKnownElements.Add(typeof(Lanvemex.ImageLibrary.Interfaces.IColorTableHolder).GUID, new InstanceActivator(typeof(Lanvemex.ImageLibrary.HierarchyItems.ColorTableHolder)));
            wellKnownElements.Add(typeof(Lanvemex.ImageLibrary.Interfaces.IFilterExpressionElement).GUID, new InstanceActivator(typeof(Lanvemex.ImageLibrary.HierarchyItems.FilterExpressionElement)));
            wellKnownElements.Add(typeof(Lanvemex.ImageLibrary.Interfaces.IFilterExpressionGroup).GUID, new InstanceActivator(typeof(Lanvemex.ImageLibrary.HierarchyItems.FilterExpressionGroup)));
            wellKnownElements.Add(typeof(Lanvemex.ImageLibrary.Interfaces.IFilterExpressionItem).GUID, new InstanceActivator(typeof(Lanvemex.ImageLibrary.HierarchyItems.FilterExpressionItem)));
            wellKnownElements.Add(typeof(Lanvemex.ImageLibrary.Interfaces.IGobelinItem).GUID, new InstanceActivator(typeof(Lanvemex.ImageLibrary.HierarchyItems.GobelinItem)));
            wellKnownElements.Add(typeof(Lanvemex.ImageLibrary.Interfaces.IHierarchicalItem).GUID, new InstanceActivator(typeof(Lanvemex.ImageLibrary.HierarchyItems.HierarchicalItem)));
            wellKnownElements.Add(typeof(Lanvemex.ImageLibrary.Interfaces.ILogosItem).GUID, new InstanceActivator(typeof(Lanvemex.ImageLibrary.HierarchyItems.LogosItem)));
            wellKnownElements.Add(typeof(Lanvemex.ImageLibrary.Interfaces.IMultiTexturesItem).GUID, new InstanceActivator(typeof(Lanvemex.ImageLibrary.HierarchyItems.MultiTexturesItem)));
            wellKnownElements.Add(typeof(Lanvemex.ImageLibrary.Interfaces.IMultiTexturesFilterPatternsItem).GUID, new InstanceActivator(typeof(Lanvemex.ImageLibrary.HierarchyItems.MultiTexturesFilterPatternsItem)));
            wellKnownElements.Add(typeof(Lanvemex.ImageLibrary.Interfaces.INoiseItem).GUID, new InstanceActivator(typeof(Lanvemex.ImageLibrary.HierarchyItems.NoiseItem)));
            wellKnownElements.Add(typeof(Lanvemex.ImageLibrary.Interfaces.IPaletteItem).GUID, new InstanceActivator(typeof(Lanvemex.ImageLibrary.HierarchyItems.PaletteItem)));
            wellKnownElements.Add(typeof(Lanvemex.ImageLibrary.Interfaces.IPatternItem).GUID, new InstanceActivator(typeof(Lanvemex.ImageLibrary.HierarchyItems.PatternItem)));
            wellKnownElements.Add(typeof(Lanvemex.ImageLibrary.Interfaces.IPolynomItem).GUID, new InstanceActivator(typeof(Lanvemex.ImageLibrary.HierarchyItems.PolynomItem)));
            wellKnownElements.Add(typeof(Lanvemex.ImageLibrary.Interfaces.IRecupItem).GUID, new InstanceActivator(typeof(Lanvemex.ImageLibrary.HierarchyItems.RecupItem)));
            wellKnownElements.Add(typeof(Lanvemex.ImageLibrary.Interfaces.ISingleStuffingPatternItem).GUID, new InstanceActivator(typeof(Lanvemex.ImageLibrary.HierarchyItems.SingleStuffingPatternItem)));
            wellKnownElements.Add(typeof(Lanvemex.ImageLibrary.Interfaces.ISpecialPatternsItem).GUID, new InstanceActivator(typeof(Lanvemex.ImageLibrary.HierarchyItems.SpecialPatternsItem)));
            wellKnownElements.Add(typeof(Lanvemex.ImageLibrary.Interfaces.IStuffingLibraryItem).GUID, new InstanceActivator(typeof(Lanvemex.ImageLibrary.HierarchyItems.StuffingLibraryItem)));
            wellKnownElements.Add(typeof(Lanvemex.ImageLibrary.Interfaces.ISystemColorItem).GUID, new InstanceActivator(typeof(Lanvemex.ImageLibrary.HierarchyItems.SystemColorItem)));
            wellKnownElements.Add(typeof(Lanvemex.ImageLibrary.Interfaces.ISystemColorTableHolder).GUID, new InstanceActivator(typeof(Lanvemex.ImageLibrary.HierarchyItems.SystemColorTableHolder)));
            wellKnownElements.Add(typeof(Lanvemex.ImageLibrary.Interfaces.ISystemPaletteItem).GUID, new InstanceActivator(typeof(Lanvemex.ImageLibrary.HierarchyItems.SystemPaletteItem)));
            wellKnownElements.Add(typeof(Lanvemex.ImageLibrary.Interfaces.ITextureItem).GUID, new InstanceActivator(typeof(Lanvemex.ImageLibrary.HierarchyItems.TextureItem)));
            wellKnownElements.Add(typeof(Lanvemex.ImageLibrary.Interfaces.ITonesItem).GUID, new InstanceActivator(typeof(Lanvemex.ImageLibrary.HierarchyItems.TonesItem)));

            wellKnownElements.Add(typeof(Lanvemex.ImageLibrary.Interfaces.IBrushManager).GUID, new InstanceActivator(typeof(Lanvemex.ImageLibrary.GlobalManagers.BrushManager)));
            wellKnownElements.Add(typeof(Lanvemex.ImageLibrary.Interfaces.ICleaningPaternManager).GUID, new InstanceActivator(typeof(Lanvemex.ImageLibrary.GlobalManagers.CleaningPatternManager)));
            wellKnownElements.Add(typeof(Lanvemex.ImageLibrary.Interfaces.IColorManager).GUID, new InstanceActivator(typeof(Lanvemex.ImageLibrary.GlobalManagers.ColorManager)));
            wellKnownElements.Add(typeof(Lanvemex.ImageLibrary.Interfaces.IFilterExpressionManager).GUID, new InstanceActivator(typeof(Lanvemex.ImageLibrary.GlobalManagers.FilterExpressionManager)));
            wellKnownElements.Add(typeof(Lanvemex.ImageLibrary.Interfaces.IGobelinManager).GUID, new InstanceActivator(typeof(Lanvemex.ImageLibrary.GlobalManagers.GobelinManager)));
            wellKnownElements.Add(typeof(Lanvemex.ImageLibrary.Interfaces.ILogosManager).GUID, new InstanceActivator(typeof(Lanvemex.ImageLibrary.GlobalManagers.LogosManager)));
            wellKnownElements.Add(typeof(Lanvemex.ImageLibrary.Interfaces.IMultiTexturesManager).GUID, new InstanceActivator(typeof(Lanvemex.ImageLibrary.GlobalManagers.MultiTexturesManager)));
            wellKnownElements.Add(typeof(Lanvemex.ImageLibrary.Interfaces.IMultiTexturesFilterPatternsManager).GUID, new InstanceActivator(typeof(Lanvemex.ImageLibrary.GlobalManagers.MultiTexturesFilterPatternsManager)));
            wellKnownElements.Add(typeof(Lanvemex.ImageLibrary.Interfaces.INoiseManager).GUID, new InstanceActivator(typeof(Lanvemex.ImageLibrary.GlobalManagers.NoiseManager)));
            wellKnownElements.Add(typeof(Lanvemex.ImageLibrary.Interfaces.IPaletteManager).GUID, new InstanceActivator(typeof(Lanvemex.ImageLibrary.GlobalManagers.PaletteManager)));
            wellKnownElements.Add(typeof(Lanvemex.ImageLibrary.Interfaces.IPatternManager).GUID, new InstanceActivator(typeof(Lanvemex.ImageLibrary.GlobalManagers.PatternManager)));
            wellKnownElements.Add(typeof(Lanvemex.ImageLibrary.Interfaces.IPolynomManager).GUID, new InstanceActivator(typeof(Lanvemex.ImageLibrary.GlobalManagers.PolynomManager)));
            wellKnownElements.Add(typeof(Lanvemex.ImageLibrary.Interfaces.IRecupManager).GUID, new InstanceActivator(typeof(Lanvemex.ImageLibrary.GlobalManagers.RecupManager)));
            wellKnownElements.Add(typeof(Lanvemex.ImageLibrary.Interfaces.ISingleStuffingPatternManager).GUID, new InstanceActivator(typeof(Lanvemex.ImageLibrary.GlobalManagers.SingleStuffingPatternManager)));
            wellKnownElements.Add(typeof(Lanvemex.ImageLibrary.Interfaces.ISpecialPatternsManager).GUID, new InstanceActivator(typeof(Lanvemex.ImageLibrary.GlobalManagers.SpecialPatternsManager)));
            wellKnownElements.Add(typeof(Lanvemex.ImageLibrary.Interfaces.ISystemColorManager).GUID, new InstanceActivator(typeof(Lanvemex.ImageLibrary.GlobalManagers.SystemColorManager)));
            wellKnownElements.Add(typeof(Lanvemex.ImageLibrary.Interfaces.ISystemPaletteManager).GUID, new InstanceActivator(typeof(Lanvemex.ImageLibrary.GlobalManagers.SystemPaletteManager)));
            wellKnownElements.Add(typeof(Lanvemex.ImageLibrary.Interfaces.ITextureManager).GUID, new InstanceActivator(typeof(Lanvemex.ImageLibrary.GlobalManagers.TextureManager)));
            wellKnownElements.Add(typeof(Lanvemex.ImageLibrary.Interfaces.ITonesManager).GUID, new InstanceActivator(typeof(Lanvemex.ImageLibrary.GlobalManagers.TonesManager)));

            // This IPattern, the PatternData.Objects.IPattern below and the ImageLibrary IPattern
            // further down are distinct interfaces. They can coexist here only because their GUIDs
            // differ; otherwise Add would throw.
            wellKnownElements.Add(typeof(Lanvemex.Components.Data.IO.Patterns.IPattern).GUID, new InstanceActivator(typeof(Lanvemex.Components.Data.IO.Patterns.Pattern)));
            wellKnownElements.Add(typeof(Lanvemex.Components.Data.IO.Patterns.IPatternFile).GUID, new InstanceActivator(typeof(Lanvemex.Components.Data.IO.Patterns.LayoutFile)));
            wellKnownElements.Add(typeof(Lanvemex.Components.Data.IO.Patterns.IPatternFiles).GUID, new InstanceActivator(typeof(Lanvemex.Components.Data.IO.Patterns.LayoutFiles)));
            wellKnownElements.Add(typeof(Lanvemex.Components.Data.IO.Patterns.IPatternFilesService).GUID, new InstanceActivator(typeof(Lanvemex.Components.Data.IO.Patterns.PatternFilesService)));

            wellKnownElements.Add(typeof(Lanvemex.Components.Data.PatternData.Objects.IAlignments).GUID, new InstanceActivator(typeof(Lanvemex.Components.Data.PatternData.Objects.Alignments)));
            wellKnownElements.Add(typeof(Lanvemex.Components.Data.PatternData.Objects.ICableTransfer).GUID, new InstanceActivator(typeof(Lanvemex.Components.Data.PatternData.Objects.CableTransfer)));
            wellKnownElements.Add(typeof(Lanvemex.Components.Data.PatternData.Objects.ICableTransfers).GUID, new InstanceActivator(typeof(Lanvemex.Components.Data.PatternData.Objects.CableTransfers)));
            wellKnownElements.Add(typeof(Lanvemex.Components.Data.PatternData.Objects.ICounts).GUID, new InstanceActivator(typeof(Lanvemex.Components.Data.PatternData.Objects.Counts)));
            wellKnownElements.Add(typeof(Lanvemex.Components.Data.PatternData.Objects.ICountsData).GUID, new InstanceActivator(typeof(Lanvemex.Components.Data.PatternData.Objects.CountsData)));
            wellKnownElements.Add(typeof(Lanvemex.Components.Data.PatternData.Objects.ICustomFunctions).GUID, new InstanceActivator(typeof(Lanvemex.Components.Data.PatternData.Objects.CustomFunctions)));
            wellKnownElements.Add(typeof(Lanvemex.Components.Data.PatternData.Objects.ILocks).GUID, new InstanceActivator(typeof(Lanvemex.Components.Data.PatternData.Objects.Locks)));
            wellKnownElements.Add(typeof(Lanvemex.Components.Data.PatternData.Objects.IMarkAttributes).GUID, new InstanceActivator(typeof(Lanvemex.Components.Data.PatternData.Objects.MarkAttributes)));
            wellKnownElements.Add(typeof(Lanvemex.Components.Data.PatternData.Objects.IMarkClearing).GUID, new InstanceActivator(typeof(Lanvemex.Components.Data.PatternData.Objects.MarkClearing)));
            wellKnownElements.Add(typeof(Lanvemex.Components.Data.PatternData.Objects.IMarkMirroring).GUID, new InstanceActivator(typeof(Lanvemex.Components.Data.PatternData.Objects.MarkMirroring)));
            wellKnownElements.Add(typeof(Lanvemex.Components.Data.PatternData.Objects.IMarks).GUID, new InstanceActivator(typeof(Lanvemex.Components.Data.PatternData.Objects.Marks)));
            wellKnownElements.Add(typeof(Lanvemex.Components.Data.PatternData.Objects.IMarkSymmetries).GUID, new InstanceActivator(typeof(Lanvemex.Components.Data.PatternData.Objects.MarkSymmetries)));
            wellKnownElements.Add(typeof(Lanvemex.Components.Data.PatternData.Objects.INeedle).GUID, new InstanceActivator(typeof(Lanvemex.Components.Data.PatternData.Objects.Needle)));
            wellKnownElements.Add(typeof(Lanvemex.Components.Data.PatternData.Objects.INeedleChain).GUID, new InstanceActivator(typeof(Lanvemex.Components.Data.PatternData.Objects.NeedleChain)));
            wellKnownElements.Add(typeof(Lanvemex.Components.Data.PatternData.Objects.IPattern).GUID, new InstanceActivator(typeof(Lanvemex.Components.Data.PatternData.Objects.Pattern)));
            wellKnownElements.Add(typeof(Lanvemex.Components.Data.PatternData.Objects.IPatternData).GUID, new InstanceActivator(typeof(Lanvemex.Components.Data.PatternData.Objects.PatternData)));
            wellKnownElements.Add(typeof(Lanvemex.Components.Data.PatternData.Objects.IPatternDataClosingAndMirroring).GUID, new InstanceActivator(typeof(Lanvemex.Components.Data.PatternData.Patterns.PatternDataClosingAndMirroring)));
            wellKnownElements.Add(typeof(Lanvemex.Components.Data.PatternData.Objects.IPatternDataNeedleIndices).GUID, new InstanceActivator(typeof(Lanvemex.Components.Data.PatternData.Patterns.PatternDataNeedleIndices)));
            wellKnownElements.Add(typeof(Lanvemex.Components.Data.PatternData.Objects.IPatternDataPatternLineCount).GUID, new InstanceActivator(typeof(Lanvemex.Components.Data.PatternData.Patterns.PatternDataPatternLineCount)));
            wellKnownElements.Add(typeof(Lanvemex.Components.Data.PatternData.Objects.IPatternDataSizes).GUID, new InstanceActivator(typeof(Lanvemex.Components.Data.PatternData.Patterns.PatternDataSizes)));
            wellKnownElements.Add(typeof(Lanvemex.Components.Data.PatternData.Objects.IPatternElement).GUID, new InstanceActivator(typeof(Lanvemex.Components.Data.PatternData.Objects.PatternElement)));
            wellKnownElements.Add(typeof(Lanvemex.Components.Data.PatternData.Objects.IPatternElements).GUID, new InstanceActivator(typeof(Lanvemex.Components.Data.PatternData.Objects.PatternElements)));
            wellKnownElements.Add(typeof(Lanvemex.Components.Data.PatternData.Objects.IPatternElementsOperations).GUID, new InstanceActivator(typeof(Lanvemex.Components.Data.PatternData.Objects.PatternElementsOperations)));
            wellKnownElements.Add(typeof(Lanvemex.Components.Data.PatternData.Objects.IPatternObject).GUID, new InstanceActivator(typeof(Lanvemex.Components.Data.PatternData.Objects.PatternObject)));
            wellKnownElements.Add(typeof(Lanvemex.Components.Data.PatternData.Objects.IPatternObjectGlobalEffects).GUID, new InstanceActivator(typeof(Lanvemex.Components.Data.PatternData.Objects.PatternObjectGlobalEffects)));
            wellKnownElements.Add(typeof(Lanvemex.Components.Data.PatternData.Objects.IPatternObjectGlobalParameters).GUID, new InstanceActivator(typeof(Lanvemex.Components.Data.PatternData.Objects.PatternObjectGlobalParameters)));
            wellKnownElements.Add(typeof(Lanvemex.Components.Data.PatternData.Objects.IPatternObjectInternal).GUID, new InstanceActivator(typeof(Lanvemex.Components.Data.PatternData.Objects.PatternObjectInternal)));
            wellKnownElements.Add(typeof(Lanvemex.Components.Data.PatternData.Objects.IPatternObjects).GUID, new InstanceActivator(typeof(Lanvemex.Components.Data.PatternData.Objects.PatternObjects)));
            wellKnownElements.Add(typeof(Lanvemex.Components.Data.PatternData.Objects.IPatternObjectsList).GUID, new InstanceActivator(typeof(Lanvemex.Components.Data.PatternData.Objects.PatternObjectsList)));
            wellKnownElements.Add(typeof(Lanvemex.Components.Data.PatternData.Objects.IPatternObjectsOperations).GUID, new InstanceActivator(typeof(Lanvemex.Components.Data.PatternData.Objects.PatternObjectsOperations)));
            wellKnownElements.Add(typeof(Lanvemex.Components.Data.PatternData.Objects.IPatternWriter).GUID, new InstanceActivator(typeof(Lanvemex.Components.Data.PatternData.Objects.PatternWriter)));
            wellKnownElements.Add(typeof(Lanvemex.Components.Data.PatternData.Objects.IPitchLinesBetweenMarks).GUID, new InstanceActivator(typeof(Lanvemex.Components.Data.PatternData.Objects.PitchLinesBetweenMarks)));
            wellKnownElements.Add(typeof(Lanvemex.Components.Data.PatternData.Objects.IPitchLinesBetweenMarksHelp).GUID, new InstanceActivator(typeof(Lanvemex.Components.Data.PatternData.Objects.PitchLinesBetweenMarksHelp)));
            wellKnownElements.Add(typeof(Lanvemex.Components.Data.PatternData.Objects.IPitchLinesBetweenMarksOperations).GUID, new InstanceActivator(typeof(Lanvemex.Components.Data.PatternData.Objects.PitchLinesBetweenMarksOperations)));
            wellKnownElements.Add(typeof(Lanvemex.Components.Data.PatternData.Objects.IRange).GUID, new InstanceActivator(typeof(Lanvemex.Components.Data.PatternData.Objects.Range)));
            wellKnownElements.Add(typeof(Lanvemex.Components.Data.PatternData.Objects.IRanges).GUID, new InstanceActivator(typeof(Lanvemex.Components.Data.PatternData.Objects.Ranges)));
            wellKnownElements.Add(typeof(Lanvemex.Components.Data.PatternData.Objects.IRepeatInfo).GUID, new InstanceActivator(typeof(Lanvemex.Components.Data.PatternData.Objects.RepeatInfo)));
            wellKnownElements.Add(typeof(Lanvemex.Components.Data.PatternData.Objects.ITransferMarks).GUID, new InstanceActivator(typeof(Lanvemex.Components.Data.PatternData.Objects.TransferMarks)));

            // Lookups still start from the interface's GUID, so what the namespaces of these
            // classes are named has no effect on resolution.
            wellKnownElements.Add(typeof(Lanvemex.ImageLibrary.Interfaces.IGobelin).GUID, new InstanceActivator(typeof(Lanvemex.ImageLibrary.Gobelins.Gobelin)));
            wellKnownElements.Add(typeof(Lanvemex.ImageLibrary.Interfaces.ILogos).GUID, new InstanceActivator(typeof(Lanvemex.ImageLibrary.Logos)));
            wellKnownElements.Add(typeof(Lanvemex.ImageLibrary.Interfaces.IMultiTextures).GUID, new InstanceActivator(typeof(Lanvemex.ImageLibrary.MultiTextures)));
            wellKnownElements.Add(typeof(Lanvemex.ImageLibrary.Interfaces.IMultiTexturesFilterPatterns).GUID, new InstanceActivator(typeof(Lanvemex.ImageLibrary.MultiTextures.MultiTexturesFilterPatterns)));
            wellKnownElements.Add(typeof(Lanvemex.ImageLibrary.Interfaces.INoise).GUID, new InstanceActivator(typeof(Lanvemex.ImageLibrary.Noise)));
            wellKnownElements.Add(typeof(Lanvemex.ImageLibrary.Interfaces.IPattern).GUID, new InstanceActivator(typeof(Lanvemex.ImageLibrary.Patterns.Pattern)));
            wellKnownElements.Add(typeof(Lanvemex.ImageLibrary.Interfaces.IPolynom).GUID, new InstanceActivator(typeof(Lanvemex.ImageLibrary.Polynoms.Polynom)));
            wellKnownElements.Add(typeof(Lanvemex.ImageLibrary.Interfaces.IRecup).GUID, new InstanceActivator(typeof(Lanvemex.ImageLibrary.RecupsPasse.Recup)));
            wellKnownElements.Add(typeof(Lanvemex.ImageLibrary.Interfaces.ISingleStuffingPattern).GUID, new InstanceActivator(typeof(Lanvemex.ImageLibrary.SingleStuffingPatterns.SingleStuffingPattern)));
            wellKnownElements.Add(typeof(Lanvemex.ImageLibrary.Interfaces.ITexture).GUID, new InstanceActivator(typeof(Lanvemex.ImageLibrary.Textures.Texture)));
            wellKnownElements.Add(typeof(Lanvemex.ImageLibrary.Interfaces.ITones).GUID, new InstanceActivator(typeof(Lanvemex.ImageLibrary.Tones)));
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
            // Without runtime 4 nothing is resolved; control falls through to the trace line and
            // the caller receives null.
            if (DependencyInjectionFactory.isRuntime4)
            {
                Type ctype = typeof(T);
                InterfaceInfo info;
                // The lock makes the check and the insertion one step, so concurrent first calls
                // for the same type end up sharing a single InterfaceInfo from the cache.
                lock (DependencyInjectionFactory.interfaceInfos)
                {
                    DependencyInjectionFactory.interfaceInfos.TryGetValue(ctype, out info);
                    if (info == null)
                    {
                        DependencyInjectionFactory.interfaceInfos.TryGetValue(ctype, out info);
                        if (info == null)
                        {
                            info = new InterfaceInfo(ctype);
                            DependencyInjectionFactory.interfaceInfos.TryAdd(ctype, info);
                        }
                    }
                }
                // An interface without GuidAttribute is cached with an empty GUID. Every later
                // request for it returns null here without repeating the reflection.
                if (info.Iid == Guid.Empty)
                {
                    return null;
                }

                Guid iid = info.Iid;
                bool singleton = info.IsSingleton;
                InstanceActivator well;
                // Only the lookup is locked. A hit skips the binding table and any assembly
                // loading entirely.
                lock (DependencyInjectionFactory.usedInstances)
                {
                    DependencyInjectionFactory.usedInstances.TryGetValue(iid, out well);
                }
                if (well != null)
                {
                    return well.CreateInstance<T>();
                }
                // TryLink runs outside the usedInstances lock and caches the activator itself. On
                // false, even when it has set the activator because singleton activation failed,
                // this method ignores it and returns null.
                if (TryLink(iid, singleton, out well))
                {
                    return well.CreateInstance<T>();
                }
            }
            // Reached for a missing binding, an assembly or type that cannot be loaded, a failed
            // singleton activation, or a runtime other than 4.
            Debug.WriteLine("Interface not forwarded: {0}", new object[] { typeof(T).FullName });
            return null;
        }

        public static Lazy<T> GetInstanceLazy<T>() where T : class
        {
            // Computed eagerly and captured by the closure, so the trace message can name the type
            // even when the deferred lookup fails.
            string interfaceType = typeof(T).FullName;
            if (DependencyInjectionFactory.isRuntime4)
            {
                // Nothing is resolved until Value is first read. Lazy<T> in its default mode runs
                // the factory once, so every read returns the same object even for a non-singleton
                // binding, and a null result also stays cached.
                return new Lazy<T>(() =>
                {
                    // Unlike the parameterless GetInstance<T>, this reads the attributes on every
                    // factory run instead of using the InterfaceInfo cache.
                    GuidAttribute gatt = Attribute.GetCustomAttribute(typeof(T), typeof(GuidAttribute), false) as GuidAttribute;
                    if (gatt == null)
                    {
                        Debug.WriteLine("Interface does not contain a valid GUID attribute: {0}", typeof(T));
                        return default(T);
                    }
                    // A malformed GUID string throws FormatException. Lazy in its default mode
                    // caches that exception and rethrows it on every later Value read.
                    Guid iid = new Guid(gatt.Value);
                    bool singleton = Attribute.GetCustomAttribute(typeof(T), typeof(SingletonAttribute), false) is SingletonAttribute;
                    // The cache check and the link both run under this lock, so two factories for
                    // the same IID cannot both link it. TryLink locks the same dictionary again,
                    // which Monitor allows for the thread that already holds it.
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
            // On other runtimes the caller receives a null Lazy, not a Lazy whose Value is null,
            // so callers must check it before reading Value.
            Debug.WriteLine("Interface not forwarded: {0}", new object[] { interfaceType });
            return null;
        }

        public static Task<T> GetInstanceFuture<T>() where T : class
        {
            string interfaceType = typeof(T).FullName;
            if (DependencyInjectionFactory.isRuntime4)
            {
                // Builds a cold task that runs the same lookup as the Lazy form. Its result is
                // null when the interface lacks a GUID or no link succeeds.
                var result = new Task<T>(() =>
                {
                    // The attributes are reflected inside the task, so a type without
                    // GuidAttribute yields a completed task with a null result rather than an
                    // immediate null return.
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
                // Start schedules on TaskScheduler.Current, so the lookup can run concurrently
                // with the caller. Exceptions thrown during the lookup fault the task instead of
                // reaching the caller directly.
                result.Start();
                return result;
            }
            // Callers on other runtimes get a null Task, not a completed one, and awaiting it
            // would throw.
            Debug.WriteLine("Interface not forwarded: {0}", new object[] { interfaceType });
            return null;
        }

        public static object GetInstance(Type type)
        {
            // Fails fast on null, unlike the Lazy and Task overloads for Type, which only fail
            // once the deferred lookup runs.
            if (type == null)
            {
                throw new ArgumentNullException("interfaceType", "Does not contain a Type");
            }
            // The attributes are read before the runtime check, so a type without GuidAttribute
            // returns null here on any runtime.
            GuidAttribute gatt = Attribute.GetCustomAttribute(type, typeof(GuidAttribute), false) as GuidAttribute;
            if (gatt == null)
            {
                Debug.WriteLine("Interface does not contain a valid GUID attribute: {0}", type);
                return null;
            }
            Guid iid = new Guid(gatt.Value);

            // On this non-generic path the attributes are reflected on every call; nothing is
            // cached per type.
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
                    // The untyped CreateInstance returns object, so the caller has to cast the
                    // result to the requested interface.
                    return well.CreateInstance();
                }
                // As in the generic form, TryLink runs outside the usedInstances lock and adds the
                // activator to the cache on success.
                if (TryLink(iid, singleton, out well))
                {
                    return well.CreateInstance();
                }
            }
            Debug.WriteLine("Interface not forwarded: {0}", type);
            return null;
        }

        public static Lazy<object> GetInstanceLazy(Type type)
        {
            if (DependencyInjectionFactory.isRuntime4)
            {
                // The type is captured as given. A null type is not rejected here; it only fails
                // inside GetCustomAttribute once Value is read.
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
                    // Holding the lock across the cache check and TryLink keeps two deferred
                    // lookups from linking the same IID twice.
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
            // On other runtimes this returns a null Lazy and, unlike the Task overload, writes no
            // trace message.
            return null;
        }

        public static Task<object> GetInstanceFuture(Type type)
        {
            if (DependencyInjectionFactory.isRuntime4)
            {
                // Same deferred lookup as the Lazy overload for Type, wrapped in a task that is
                // started before it is returned.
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
                // Started immediately, so the returned task may already have completed by the time
                // the caller awaits it.
                k.Start();
                return k;
            }
            Debug.WriteLine("Interface not forwarded: {0}", type);
            return null;
        }

        public static T GetInstance<T>(object[] parameters) where T : class
        {
            string interfaceType = typeof(T).FullName;
            // No runtime check here: this overload and the other two taking parameters resolve on
            // any runtime. They are the only callers through which TryLink's non-4 branch can run.
            GuidAttribute gatt = Attribute.GetCustomAttribute(typeof(T), typeof(GuidAttribute), false) as GuidAttribute;
            if (gatt == null)
            {
                Debug.WriteLine("Interface does not contain a valid GUID attribute: {0}", typeof(T));
                return default(T);
            }
            Guid iid = new Guid(gatt.Value);
            bool singleton = Attribute.GetCustomAttribute(typeof(T), typeof(SingletonAttribute), false) is SingletonAttribute;
            InstanceActivator well;

            // The cache check and the link share one lock, so concurrent callers for an unlinked
            // IID link it once. The parameters array goes to the activator on both paths.
            lock (DependencyInjectionFactory.usedInstances)
            {
                // A cached activator receives the parameters exactly as passed. How they are used
                // to construct the instance is decided inside InstanceActivator.
                if (DependencyInjectionFactory.usedInstances.TryGetValue(iid, out well))
                    return well.CreateInstance<T>(parameters);
                if (TryLink(iid, singleton, out well))
                    return well.CreateInstance<T>(parameters);
            }
            Debug.WriteLine("Interface not forwarded: {0}", new object[] { interfaceType });
            return default(T);
        }

        public static Lazy<T> GetInstanceLazy<T>(object[] parameters) where T : class
        {
            string interfaceType = typeof(T).FullName;
            // The parameters array is captured by reference, so any change to its elements before
            // Value is first read is what the activator receives.
            return new Lazy<T>(() =>
            {
                // The GUID and singleton flag are reflected only when the factory runs, so a type
                // lacking GuidAttribute produces a Lazy whose Value is null.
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

        public static Task<T> GetInstanceFuture<T>(object[] parameters) where T : class
        {
            string interfaceType = typeof(T).FullName;
            // The task reads the captured parameters array whenever it runs after Start, so
            // changes the caller makes to its elements afterwards may or may not be seen.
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
            // Started before returning, so lookup failures show up as a null result or a faulted
            // task, never as an exception from this call.
            k.Start();
            return k;
        }

        /// <summary>
        /// Check if the interface is linked with a implementation assembly class name
        /// </summary>
        /// <typeparam name="T">any interface type</typeparam>
        public static bool IsKnown<T>()
        {
            // Without GuidAttribute the interface can never be bound, so false is returned before
            // the binding table is read.
            GuidAttribute gatt = Attribute.GetCustomAttribute(typeof(T), typeof(GuidAttribute), false) as GuidAttribute;
            if (gatt == null)
            {
                Debug.WriteLine("Interface does not contain a valid GUID attribute: {0}", typeof(T));
                return false;
            }
            Guid guid = new Guid(gatt.Value);
            // Consults only the binding table. A well-known IID without a binding reports false,
            // which matches TryLink refusing it in that case.
            lock (DependencyInjectionFactory.bindings)
            {
                BindingInfo binding;
                // An entry holding null counts as unknown. LoadBindings and ChangeDynamicBinding
                // always store a new BindingInfo, so only the key's presence decides here.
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
            // True after TryLink has added the IID, including a singleton whose activation failed,
            // and until ChangeDynamicBinding removes the entry.
            lock (DependencyInjectionFactory.usedInstances)
            {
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
            GuidAttribute gatt = Attribute.GetCustomAttribute(typeof(T), typeof(GuidAttribute), false) as GuidAttribute;
            if (gatt == null)
            {
                Debug.WriteLine("Interface does not contain a valid GUID attribute: {0}", typeof(T));
                return false;
            }
            Guid iid = new Guid(gatt.Value);

            // Dropping the cached activator forces the next request back through TryLink, which
            // then reads the new binding. Remove does nothing when the entry is already gone.
            if (IsLinked<T>())
            {
                lock (DependencyInjectionFactory.usedInstances)
                {
                    DependencyInjectionFactory.usedInstances.Remove(iid);
                }
            }
            // The indexer replaces an existing entry or adds a new one, so this can also bind an
            // IID that the binding source never listed. Assemblies already loaded stay in
            // assemblyCache.
            lock (DependencyInjectionFactory.bindings)
            {
                // Example: binding an interface to class "Ns.FooImpl" in "Ns.Impl.dll,
                // Culture=neutral" makes the next request load "Ns.Impl.dll" and look up
                // Ns.FooImpl there. For an IID in wellKnownElements these names are stored but
                // never read.
                DependencyInjectionFactory.bindings[iid] = new BindingInfo(implClassname, assemblyName);
            }
            if (DependencyInjectionFactory.traceSwitch.Enabled)
            {
                Debug.WriteLine("DynamicBinding changed for Interface: {0}", typeof(T));
            }
            // True whenever the interface has a GUID. Whether the class or assembly exists is not
            // checked and only comes to light on the next TryLink.
            return true;
        }

        /// <summary>
        /// use accesses to search for objects and to maybe load the type itself
        /// </summary>
        private static bool TryLink(Guid iid, bool singleton, out InstanceActivator target)
        {
            // Set first so every false return leaves the out value null, except the singleton
            // failure below, which sets it before returning false.
            target = null;
            BindingInfo instance;
            lock (DependencyInjectionFactory.bindings)
            {
                // An empty table means the binding source produced no entry with an IID, so no
                // interface can be linked at all.
                if (DependencyInjectionFactory.bindings.Count == 0)
                {
                    Debug.WriteLine("No valid instances linked in at all");
                    return false;
                }
                // A missing binding refuses the IID even when wellKnownElements holds an activator
                // for it.
                if (!DependencyInjectionFactory.bindings.TryGetValue(iid, out instance))
                {
                    Debug.WriteLine($"No valid instance linked for {iid}");
                    return false;
                }
            }
            InstanceActivator well;
            // Well-known IIDs skip all assembly work. Any other IID is resolved through the
            // binding's assembly string and class name by reflection.
            if (!DependencyInjectionFactory.wellKnownElements.ContainsKey(iid))
            {
                Assembly e;
                // A cached assembly is reused by every binding that names the same Assembly
                // string.
                if (!DependencyInjectionFactory.assemblyCache.TryGetValue(instance.AssemblyName, out e))
                {
                    // Keeps the trimmed text before the first comma as the load path;
                    // "Ns.Impl.dll, Culture=neutral" gives "Ns.Impl.dll". A string with no comma
                    // makes IndexOf return -1 and Substring throw ArgumentOutOfRangeException,
                    // outside the try below.
                    string codebase = instance.AssemblyName.Substring(0, instance.AssemblyName.IndexOf(",", StringComparison.Ordinal)).Trim();
                    // Only the parameter overloads reach this branch on another runtime. It
                    // removes as many trailing characters as Constants.PHXASM has and appends
                    // PHXASM as the last path segment, so a path shorter than that constant makes
                    // Substring throw.
                    if (!isRuntime4)
                    {
                        codebase = codebase.Substring(0, codebase.Length - Lanvemex.Constants.PHXASM.Length);
                        codebase = Path.Combine(codebase, Lanvemex.Constants.PHXASM);
                    }
                    // Any load failure is traced and reported as false. Nothing is cached, so the
                    // next request for the IID tries to load the assembly again.
                    try
                    {
                        DependencyInjectionFactory.assemblyCache[instance.AssemblyName] = e = Assembly.LoadFrom(codebase);
                        if (DependencyInjectionFactory.traceSwitch.Enabled)
                        {
                            Debug.WriteLine("Loaded assembly: {0}", new object[] { e.FullName });
                        }
                    }
                    catch (Exception ex)
                    {
                        Debug.WriteLine("Cannot load assembly '{0}': {1}", instance.AssemblyName, ex.ToString());
                        return false;
                    }
                }
                // Assembly.GetType(string) returns null instead of throwing when the name is
                // absent. The class name must be namespace-qualified, and a nested type must be
                // written with '+'.
                Type real = e.GetType(instance.ClassName);
                if (real == null)
                {
                    Debug.WriteLine("No type '{0}' found in '{1}'", instance.ClassName, e.FullName);
                    return false;
                }
                // A new activator is built for each link, so a request after ChangeDynamicBinding
                // gets a fresh one for the new class.
                well = new InstanceActivator(real);
            }
            else
            {
                // The shared activator from the well-known table is cached, so relinking after
                // ChangeDynamicBinding returns the same activator object.
                well = DependencyInjectionFactory.wellKnownElements[iid];
            }
            target = well;
            // Dictionary.Add throws if the IID is already present, so this step depends on the
            // caller having just missed it in usedInstances.
            lock (DependencyInjectionFactory.usedInstances)
            {
                DependencyInjectionFactory.usedInstances.Add(iid, well);
            }
            // The activator is cached before activation. If ActivateSingleton fails, the entry
            // stays, and later requests take it from usedInstances without a second activation
            // attempt.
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
            // The application base directory is checked first, then the process's current
            // directory, and the first existing file wins.
            string path = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, Constants.INJECTTOPRIOR);
            if (!File.Exists(path))
            {
                path = Path.Combine(Directory.GetCurrentDirectory(), Constants.INJECTTOPRIOR);
                if (!File.Exists(path))
                {
                    // False only when neither file exists, which sends the static constructor to
                    // the embedded resource.
                    return false;
                }
            }
            // The root element must be named Constants.INJECTROOT; for any other name Element
            // returns null and LoadBindings fails on root.Elements(). XDocument.Load throws on
            // malformed XML, which also aborts type initialization.
            return LoadBindings(XDocument.Load(path).Element(Constants.INJECTROOT));
        }

        /// <summary>
        /// Loads the dynamic bindings from the resource embedded in this assembly
        /// </summary>
        private static bool LoadEmbeddedBindings()
        {
            string[] names = Assembly.GetExecutingAssembly().GetManifestResourceNames();
            // Matches by suffix because manifest resource names carry the default namespace and
            // folder path in front of the file name. The first match in resource order is the one
            // used.
            string resourceName = names.FirstOrDefault(name => name.EndsWith(Constants.INJECTTOPRIOR));
            Stream stream = Assembly.GetExecutingAssembly().GetManifestResourceStream(resourceName);
            // With a stream, the result is LoadBindings' true. Without one an exception is thrown
            // and the static constructor fails.
            if (stream != null)
            {
                return LoadBindings(XDocument.Load(stream).Element(Constants.INJECTROOT));
            }
            throw new InvalidOperationException("Embedded dynamic binding resource not found");
        }

        /// <summary>
        /// Each child of root describes one binding through the attributes IID, Type and Assembly,
        /// for example IID holding the interface GUID, Type="Ns.FooImpl" and Assembly="Ns.Impl.dll,
        /// Culture=neutral". Element names and any other attributes are ignored.
        /// </summary>
        private static bool LoadBindings(XElement root)
        {
            foreach (var element in root.Elements())
            {
                // A missing Type or Assembly attribute leaves an empty string. That only fails
                // later, when TryLink tries to derive a path or find the class.
                string t = string.Empty, asm = string.Empty;
                Guid iid = Guid.Empty;
                foreach (var attribute in element.Attributes())
                {
                    // Attribute names are compared exactly and case-sensitively, so "iid" or
                    // "type" would be skipped.
                    string nn = attribute.Name.ToString();
                    if (nn.Equals("IID"))
                    {
                        // A malformed GUID throws FormatException here, which ends the load and
                        // the static constructor.
                        iid = new Guid(attribute.Value);
                        lock (DependencyInjectionFactory.bindings)
                        {
                            // A repeated IID throws instead of overwriting the earlier entry. The
                            // check runs as soon as the IID attribute is read, before Type and
                            // Assembly are looked at.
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
                // Elements with no IID attribute are dropped silently and never reach the binding
                // table.
                if (!Guid.Empty.Equals(iid))
                {
                    lock (DependencyInjectionFactory.bindings)
                    {
                        DependencyInjectionFactory.bindings.Add(iid, new BindingInfo(t, asm));
                    }
                }
            }
            // True whenever no exception occurred, even if no element produced a binding.
            return true;
        }

        internal static bool IsBindableAssembly(string basm)
        {
            // False when the name matches any of the three assembly-name constants under the Eq
            // extension; every other name counts as bindable.
            return !basm.Eq(Lanvemex.Components.Data.Constants.phxasm) && !basm.Eq(Lanvemex.Constants.PHXASM) && !basm.Eq(Lanvemex.Components.Infrastructure.Version.Constants.phxasm);
        }



        #endregion Methods

        /// <summary>
        /// Holds the result of the per-type attribute reflection for the parameterless
        /// GetInstance&lt;T&gt;. Both fields are fixed at construction, so a cached instance is
        /// shared between threads without locking.
        /// </summary>
        private sealed class InterfaceInfo
        {
            #region Fields

            /// <summary>
            /// Guid.Empty marks an interface without GuidAttribute, and GetInstance&lt;T&gt;
            /// answers such an interface with null.
            /// </summary>
            internal readonly Guid Iid;

            internal readonly bool IsSingleton;

            #endregion Fields

            #region Constructors

            internal InterfaceInfo(Type t)
            {
                // Only attributes declared on the type itself are considered, because both lookups
                // pass inherit as false.
                GuidAttribute gatt = Attribute.GetCustomAttribute(t, typeof(GuidAttribute), false) as GuidAttribute;
                if (gatt == null)
                {
                    Debug.WriteLine("Interface does not contain a valid GUID attribute: {0}", t);
                    this.Iid = Guid.Empty;
                    // Overwritten below, since IsSingleton is always taken from SingletonAttribute
                    // whether or not a GUID was found.
                    IsSingleton = false;
                }
                else
                {
                    this.Iid = new Guid(gatt.Value);
                }
                SingletonAttribute catt = Attribute.GetCustomAttribute(t, typeof(SingletonAttribute), false) as SingletonAttribute;
                // An interface with SingletonAttribute but no GUID is still marked singleton, but
                // it never reaches TryLink because of its empty GUID.
                this.IsSingleton = catt != null;
            }

            #endregion Constructors
        }
    }
}
