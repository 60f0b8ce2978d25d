/*
 * Exposes an IConfigurationData object to UI bindings as a flat set of properties and relays its
 * change notifications back to those bindings. Each getter reads straight from ConfigurationData,
 * and each setter writes to it only when the new value differs, so this class keeps no copy of any
 * value. Updates travel the other way through events. ConfigurationData.Changed reaches
 * OnConfigurationChanged, which turns the ConfigurationProperties member into a property-changed
 * notification for the matching property and then re-raises the change on ConfigurationChanged. A
 * setter therefore updates its bindings only if ConfigurationData raises Changed for that write.
 */
using System;
using System.Linq.Expressions;
using Lanvemex.Components.Data;
using Lanvemex.Components.Data.PatternData;
using Lanvemex.Components.Data.PatternData.Config;
using Lanvemex.Components.Data.PatternData.State;
using Lanvemex.Components.Infrastructure;

namespace Lanvemex.Components.ViewModelFactory
{
    /// <summary>
    /// Each constructor stores one parent view model, either PatternDataViewModel or
    /// DesignRegionViewModel, and leaves the other null, so callers must check which one is set.
    /// All configuration state lives in ConfigurationData. Two instances that wrap the same
    /// IConfigurationData therefore read and write the same values, and both receive its Changed
    /// events.
    /// </summary>
    public class ConfigurationViewModel : RepositoryBindingBase, IConfigurationViewModel
    {
        /// <summary>
        /// Holds the subscribers of ConfigurationChanged. The custom add and remove accessors hand
        /// handlers to this UiWeakEvent instead of a compiler-generated delegate field, and
        /// OnConfigurationChanged raises them through its FireEvent.
        /// </summary>
        private readonly UiWeakEvent configurationChangedEvent = new UiWeakEvent();

        /// <summary>
        /// This is the pattern-data variant, and DesignRegionViewModel stays null.
        /// configurationData must not be null, because the constructor dereferences it right away
        /// to subscribe.
        /// </summary>
        public ConfigurationViewModel(PatternDataViewModel patternDataViewModel, IConfigurationData configurationData)
        {
            PatternDataViewModel = patternDataViewModel;
            ConfigurationData = configurationData;
            // This subscription keeps the bindings current. Without it, writes made to
            // ConfigurationData by other code would never reach OnConfigurationChanged, and the
            // properties here would give no notification of the change.
            ConfigurationData.Changed += OnConfigurationChanged;
        }

        /// <summary>
        /// This is the design-region variant, and PatternDataViewModel stays null. Apart from which
        /// parent it stores, it builds the same state and attaches the same handler as the other
        /// constructor, and it has the same non-null requirement on configurationData.
        /// </summary>
        public ConfigurationViewModel(DesignRegionViewModel designRegionViewModel, IConfigurationData configurationData)
        {
            DesignRegionViewModel = designRegionViewModel;
            ConfigurationData = configurationData;
            ConfigurationData.Changed += OnConfigurationChanged;
        }

        /// <summary>
        /// Raised once for each ConfigurationData.Changed event, after the property-changed
        /// notification. It carries the same ConfigurationProperties member, with this view model
        /// as the sender. Subscribers are kept in configurationChangedEvent, not in a delegate
        /// field of this class.
        /// </summary>
        public event EventHandler<EventArgs<ConfigurationProperties>> ConfigurationChanged
        {
            add { configurationChangedEvent.Add(value); }
            remove { configurationChangedEvent.Remove(value); }
        }

        /// <summary>
        /// ushort limits the value to 0 to 65535, and nothing here checks a narrower range. Like
        /// every settable property in this class, the setter compares the new value with the one
        /// currently read from ConfigurationData and writes only when they differ. With 12 stored,
        /// assigning 12 makes no call into ConfigurationData, while assigning 13 writes once.
        /// </summary>
        public ushort AdditionalDistanceForYcCorrection
        {
            get => ConfigurationData.AdditionalDistanceForYcCorrection;
            set
            {
                // The comparison reads through the getter, not through a cached field. It
                // therefore sees any change that another holder of the same ConfigurationData made
                // in the meantime.
                if (AdditionalDistanceForYcCorrection != value)
                {
                    ConfigurationData.AdditionalDistanceForYcCorrection = value;
                }
            }
        }

        /// <summary>
        /// UnionKeyOrId values are compared with the != operator as that type defines it, and the
        /// write is skipped only when that operator reports equality. Changes to this value arrive
        /// as ConfigurationProperties.AdjustingFabricKe, a member whose name differs from the
        /// property's.
        /// </summary>
        public UnionKeyOrId AdjustingProgramKe
        {
            get => ConfigurationData.AdjustingProgramKe;
            set
            {
                if (AdjustingProgramKe != value)
                {
                    ConfigurationData.AdjustingProgramKe = value;
                }
            }
        }

        /// <summary>
        /// Changes arrive as the enum member DifferentStichLengthOnRows, which is plural and has no
        /// Can prefix. Renaming either side means updating the matching case in
        /// OnConfigurationChanged.
        /// </summary>
        public bool CanHaveDifferentStichLengthOnRow
        {
            get => ConfigurationData.CanHaveDifferentStichLengthOnRow;
            set
            {
                if (CanHaveDifferentStichLengthOnRow != value)
                {
                    ConfigurationData.CanHaveDifferentStichLengthOnRow = value;
                }
            }
        }

        /// <summary>
        /// The matching enum member is DifferentStichLengthShapeEdge, the property name without its
        /// Can prefix. It is independent of the per-row setting above.
        /// </summary>
        public bool CanHaveDifferentStichLengthShapeEdge
        {
            get => ConfigurationData.CanHaveDifferentStichLengthShapeEdge;
            set
            {
                if (CanHaveDifferentStichLengthShapeEdge != value)
                {
                    ConfigurationData.CanHaveDifferentStichLengthShapeEdge = value;
                }
            }
        }

        /// <summary>
        /// Changes arrive as ConfigurationProperties.KnitInOverwidth; the Can prefix exists only on
        /// this side of the mapping.
        /// </summary>
        public bool CanKnitInOverwidth
        {
            get => ConfigurationData.CanKnitInOverwidth;
            set
            {
                if (CanKnitInOverwidth != value)
                {
                    ConfigurationData.CanKnitInOverwidth = value;
                }
            }
        }

        /// <summary>
        /// Changes arrive as ConfigurationProperties.AllowOneNeedlePickUp. Its wording does not
        /// follow the property name, so searching for the name will not find the link; only the
        /// switch case connects them.
        /// </summary>
        public bool CanPickUpOneNeedle
        {
            get => ConfigurationData.CanPickUpOneNeedle;
            set
            {
                if (CanPickUpOneNeedle != value)
                {
                    ConfigurationData.CanPickUpOneNeedle = value;
                }
            }
        }

        /// <summary>
        /// Changes arrive as ConfigurationProperties.ReducedCombHooks. A bool is compared by value,
        /// so switching false to true writes once and assigning true again does nothing.
        /// </summary>
        public bool CanReducedCombHooks
        {
            get => ConfigurationData.CanReducedCombHooks;
            set
            {
                if (CanReducedCombHooks != value)
                {
                    ConfigurationData.CanReducedCombHooks = value;
                }
            }
        }

        /// <summary>
        /// Changes arrive as KnittingInRackingShiftNeedleAction. UseKnittingInRacking and
        /// KnittingInRackingCollect have their own enum members, so each of the three raises a
        /// notification only for itself.
        /// </summary>
        public bool CanShiftNeedleActionWhileKnitInRacking
        {
            get => ConfigurationData.CanShiftNeedleActionWhileKnitInRacking;
            set
            {
                if (CanShiftNeedleActionWhileKnitInRacking != value)
                {
                    ConfigurationData.CanShiftNeedleActionWhileKnitInRacking = value;
                }
            }
        }

        /// <summary>
        /// This read-only pass-through has no setter; the object is replaced through
        /// SetCombAndClampData. A ConfigurationProperties.CombAndClampData event is what refreshes
        /// bindings to it, and each read returns whatever object ConfigurationData holds at that
        /// moment.
        /// </summary>
        public ICombAndClampData CombAndClampData => ConfigurationData.CombAndClampData;

        /// <summary>
        /// This is one of a pair of one-part and two-parts values. Each has its own enum member, so
        /// changing one does not notify bindings of the other.
        /// </summary>
        public UnionKeyOrId CombThreadOnePartKe
        {
            get => ConfigurationData.CombThreadOnePartKe;
            set
            {
                if (CombThreadOnePartKe != value)
                {
                    ConfigurationData.CombThreadOnePartKe = value;
                }
            }
        }

        /// <summary>
        /// The two-parts counterpart of CombThreadOnePartKe, compared with UnionKeyOrId's != in the
        /// same way as the other Ke properties.
        /// </summary>
        public UnionKeyOrId CombThreadTwoPartsKe
        {
            get => ConfigurationData.CombThreadTwoPartsKe;
            set
            {
                if (CombThreadTwoPartsKe != value)
                {
                    ConfigurationData.CombThreadTwoPartsKe = value;
                }
            }
        }

        /// <summary>
        /// != on strings compares content, so an equal string from a different instance causes no
        /// write. null and the empty string count as different, so replacing null with an empty
        /// string does write.
        /// </summary>
        public string CommentMsecC
        {
            get => ConfigurationData.CommentMsecC;
            set
            {
                if (CommentMsecC != value)
                {
                    ConfigurationData.CommentMsecC = value;
                }
            }
        }

        /// <summary>
        /// Uses the same string comparison as CommentMsecC. The numeric partner ValueMsecI has its
        /// own enum member, so editing one of them does not refresh bindings of the other.
        /// </summary>
        public string CommentMsecI
        {
            get => ConfigurationData.CommentMsecI;
            set
            {
                if (CommentMsecI != value)
                {
                    ConfigurationData.CommentMsecI = value;
                }
            }
        }

        /// <summary>
        /// This text belongs with ValueMsecK and MsecKRows, and each of the three is notified
        /// separately by its own case.
        /// </summary>
        public string CommentMsecK
        {
            get => ConfigurationData.CommentMsecK;
            set
            {
                if (CommentMsecK != value)
                {
                    ConfigurationData.CommentMsecK = value;
                }
            }
        }

        /// <summary>
        /// This text belongs with ValueMsecNpj. The switch does not tie it to UseCarriageSpeedNpj,
        /// so toggling that flag does not refresh this text.
        /// </summary>
        public string CommentMsecNpj
        {
            get => ConfigurationData.CommentMsecNpj;
            set
            {
                if (CommentMsecNpj != value)
                {
                    ConfigurationData.CommentMsecNpj = value;
                }
            }
        }

        /// <summary>
        /// Holds text for ValueNpk; the two are stored and notified independently.
        /// </summary>
        public string CommentNpk
        {
            get => ConfigurationData.CommentNpk;
            set
            {
                if (CommentNpk != value)
                {
                    ConfigurationData.CommentNpk = value;
                }
            }
        }

        /// <summary>
        /// One comment string sits beside the four ValueNpr direction properties, and it has its
        /// own case. A change to any of those four values does not raise a notification for this
        /// text.
        /// </summary>
        public string CommentNpr
        {
            get => ConfigurationData.CommentNpr;
            set
            {
                if (CommentNpr != value)
                {
                    ConfigurationData.CommentNpr = value;
                }
            }
        }

        /// <summary>
        /// Holds text for ValueNpsk; a write here never touches the short value.
        /// </summary>
        public string CommentNpsk
        {
            get => ConfigurationData.CommentNpsk;
            set
            {
                if (CommentNpsk != value)
                {
                    ConfigurationData.CommentNpsk = value;
                }
            }
        }

        /// <summary>
        /// Holds text for ValueWmKP. Its notification comes from CommentWmKP, not from the value's
        /// member.
        /// </summary>
        public string CommentWmKP
        {
            get => ConfigurationData.CommentWmKP;
            set
            {
                if (CommentWmKP != value)
                {
                    ConfigurationData.CommentWmKP = value;
                }
            }
        }

        /// <summary>
        /// Holds text for ValueWmP, compared by content like the other strings.
        /// </summary>
        public string CommentWmP
        {
            get => ConfigurationData.CommentWmP;
            set
            {
                if (CommentWmP != value)
                {
                    ConfigurationData.CommentWmP = value;
                }
            }
        }

        /// <summary>
        /// Set once in the constructor and never replaced, so the Changed subscription stays on the
        /// same object for the life of this view model. Every getter and setter in the class goes
        /// through it.
        /// </summary>
        public IConfigurationData ConfigurationData { get; }

        /// <summary>
        /// Setup1 and Setup2 are separate slots with separate enum members. Writing one leaves the
        /// bindings of the other untouched.
        /// </summary>
        public CycleSwitchInSintral CycleSwitchInSintralSetup1
        {
            get => ConfigurationData.CycleSwitchInSintralSetup1;
            set
            {
                if (CycleSwitchInSintralSetup1 != value)
                {
                    ConfigurationData.CycleSwitchInSintralSetup1 = value;
                }
            }
        }

        /// <summary>
        /// The second setup slot, compared with the != of the CycleSwitchInSintral type.
        /// </summary>
        public CycleSwitchInSintral CycleSwitchInSintralSetup2
        {
            get => ConfigurationData.CycleSwitchInSintralSetup2;
            set
            {
                if (CycleSwitchInSintralSetup2 != value)
                {
                    ConfigurationData.CycleSwitchInSintralSetup2 = value;
                }
            }
        }

        /// <summary>
        /// Null when the PatternDataViewModel constructor was used.
        /// </summary>
        public DesignRegionViewModel DesignRegionViewModel { get; }

        /// <summary>
        /// Changes arrive as EqualizeRackingOnStroke, the member name without the Do prefix. It is
        /// independent of the single-bed variant below.
        /// </summary>
        public bool DoEqualizeRackingOnStroke
        {
            get => ConfigurationData.DoEqualizeRackingOnStroke;
            set
            {
                if (DoEqualizeRackingOnStroke != value)
                {
                    ConfigurationData.DoEqualizeRackingOnStroke = value;
                }
            }
        }

        /// <summary>
        /// Changes arrive as EqualizeRackingOnStrokeInSingleBedKnitting. Setting it does not change
        /// DoEqualizeRackingOnStroke or notify its bindings.
        /// </summary>
        public bool DoEqualizeRackingOnStrokeInSingleBedKnitting
        {
            get => ConfigurationData.DoEqualizeRackingOnStrokeInSingleBedKnitting;
            set
            {
                if (DoEqualizeRackingOnStrokeInSingleBedKnitting != value)
                {
                    ConfigurationData.DoEqualizeRackingOnStrokeInSingleBedKnitting = value;
                }
            }
        }

        /// <summary>
        /// Changes arrive as ConfigurationProperties.GroupTransferRows.
        /// </summary>
        public bool DoGroupTransferRows
        {
            get => ConfigurationData.DoGroupTransferRows;
            set
            {
                if (DoGroupTransferRows != value)
                {
                    ConfigurationData.DoGroupTransferRows = value;
                }
            }
        }

        /// <summary>
        /// Changes arrive as ConfigurationProperties.KnitInUpToCenter.
        /// </summary>
        public bool DoKnitInUpToCenter
        {
            get => ConfigurationData.DoKnitInUpToCenter;
            set
            {
                if (DoKnitInUpToCenter != value)
                {
                    ConfigurationData.DoKnitInUpToCenter = value;
                }
            }
        }

        /// <summary>
        /// Changes arrive as KnotForKnitIn, which puts the words in a different order from the
        /// property name.
        /// </summary>
        public bool DoKnitInWithKnot
        {
            get => ConfigurationData.DoKnitInWithKnot;
            set
            {
                if (DoKnitInWithKnot != value)
                {
                    ConfigurationData.DoKnitInWithKnot = value;
                }
            }
        }

        /// <summary>
        /// Changes arrive as KnotForKnitOut, which is independent of the knit-in knot flag.
        /// </summary>
        public bool DoKnitOutWithKnot
        {
            get => ConfigurationData.DoKnitOutWithKnot;
            set
            {
                if (DoKnitOutWithKnot != value)
                {
                    ConfigurationData.DoKnitOutWithKnot = value;
                }
            }
        }

        /// <summary>
        /// Changes arrive as ConfigurationProperties.MinimizeSintralByFunction.
        /// </summary>
        public bool DoMinimizeSintralByFunction
        {
            get => ConfigurationData.DoMinimizeSintralByFunction;
            set
            {
                if (DoMinimizeSintralByFunction != value)
                {
                    ConfigurationData.DoMinimizeSintralByFunction = value;
                }
            }
        }

        /// <summary>
        /// Changes arrive as OptimizeStrokeOnSecondTechRun. This flag and DoOptimizeStrokeOnTechRun
        /// are stored separately, and neither setter changes the other.
        /// </summary>
        public bool DoOptimizeStrokeOnSecondTechRun
        {
            get => ConfigurationData.DoOptimizeStrokeOnSecondTechRun;
            set
            {
                if (DoOptimizeStrokeOnSecondTechRun != value)
                {
                    ConfigurationData.DoOptimizeStrokeOnSecondTechRun = value;
                }
            }
        }

        /// <summary>
        /// Changes arrive as ConfigurationProperties.OptimizeStrokeOnTechRun.
        /// </summary>
        public bool DoOptimizeStrokeOnTechRun
        {
            get => ConfigurationData.DoOptimizeStrokeOnTechRun;
            set
            {
                if (DoOptimizeStrokeOnTechRun != value)
                {
                    ConfigurationData.DoOptimizeStrokeOnTechRun = value;
                }
            }
        }

        /// <summary>
        /// Changes arrive as ConfigurationProperties.YdOptimized, a member named differently from
        /// the property.
        /// </summary>
        public bool DoOptimizeYd
        {
            get => ConfigurationData.DoOptimizeYd;
            set
            {
                if (DoOptimizeYd != value)
                {
                    ConfigurationData.DoOptimizeYd = value;
                }
            }
        }

        /// <summary>
        /// Changes arrive as ConfigurationProperties.S0YBeforeMcStop.
        /// </summary>
        public bool DoS0YBeforeMcStop
        {
            get => ConfigurationData.DoS0YBeforeMcStop;
            set
            {
                if (DoS0YBeforeMcStop != value)
                {
                    ConfigurationData.DoS0YBeforeMcStop = value;
                }
            }
        }

        /// <summary>
        /// Changes arrive as ConfigurationProperties.S0YOnMcStart.
        /// </summary>
        public bool DoS0YOnMcStart
        {
            get => ConfigurationData.DoS0YOnMcStart;
            set
            {
                if (DoS0YOnMcStart != value)
                {
                    ConfigurationData.DoS0YOnMcStart = value;
                }
            }
        }

        /// <summary>
        /// Changes arrive as ConfigurationProperties.SizeCorrection. The size-correction switch
        /// values and SizeTableSwitch are separate values, and this setter does not adjust them.
        /// </summary>
        public bool DoSizeCorrection
        {
            get => ConfigurationData.DoSizeCorrection;
            set
            {
                if (DoSizeCorrection != value)
                {
                    ConfigurationData.DoSizeCorrection = value;
                }
            }
        }

        /// <summary>
        /// Here the enum member keeps the Do prefix, ConfigurationProperties.DoDalranixIkatPlating,
        /// unlike the other Do properties, whose members drop it.
        /// </summary>
        public bool DoDalranixIkatPlating
        {
            get => ConfigurationData.DoDalranixIkatPlating;
            set
            {
                if (DoDalranixIkatPlating != value)
                {
                    ConfigurationData.DoDalranixIkatPlating = value;
                }
            }
        }

        /// <summary>
        /// Changes arrive as ConfigurationProperties.WriteSetupToSintral.
        /// </summary>
        public bool DoWriteSetupToSintral
        {
            get => ConfigurationData.DoWriteSetupToSintral;
            set
            {
                if (DoWriteSetupToSintral != value)
                {
                    ConfigurationData.DoWriteSetupToSintral = value;
                }
            }
        }

        /// <summary>
        /// byte limits the value to 0 to 255. With 4 stored, assigning 4 skips the write. Assigning
        /// 5 writes, and any FloatBindingDistance event that ConfigurationData raises comes back
        /// through OnConfigurationChanged as a notification for this property.
        /// </summary>
        public byte FloatBindingDistance
        {
            get => ConfigurationData.FloatBindingDistance;
            set
            {
                if (FloatBindingDistance != value)
                {
                    ConfigurationData.FloatBindingDistance = value;
                }
            }
        }

        /// <summary>
        /// This free text is compared by content like the other strings; no trimming or length
        /// limit is applied here.
        /// </summary>
        public string FurtherCommands
        {
            get => ConfigurationData.FurtherCommands;
            set
            {
                if (FurtherCommands != value)
                {
                    ConfigurationData.FurtherCommands = value;
                }
            }
        }

        /// <summary>
        /// The ushort range is 0 to 65535, and the value goes to ConfigurationData unchanged.
        /// </summary>
        public ushort IkatNeedleCountForSystemSplit
        {
            get => ConfigurationData.IkatNeedleCountForSystemSplit;
            set
            {
                if (IkatNeedleCountForSystemSplit != value)
                {
                    ConfigurationData.IkatNeedleCountForSystemSplit = value;
                }
            }
        }

        /// <summary>
        /// The four Intarsia binding and feeding values for knit-in and knit-out each map to an
        /// enum member with exactly the same name.
        /// </summary>
        public UnionKeyOrId IntarsiaKnitInBindingKe
        {
            get => ConfigurationData.IntarsiaKnitInBindingKe;
            set
            {
                if (IntarsiaKnitInBindingKe != value)
                {
                    ConfigurationData.IntarsiaKnitInBindingKe = value;
                }
            }
        }

        /// <summary>
        /// The feeding counterpart of IntarsiaKnitInBindingKe, with its own case and notification.
        /// </summary>
        public UnionKeyOrId IntarsiaKnitInFeedingKe
        {
            get => ConfigurationData.IntarsiaKnitInFeedingKe;
            set
            {
                if (IntarsiaKnitInFeedingKe != value)
                {
                    ConfigurationData.IntarsiaKnitInFeedingKe = value;
                }
            }
        }

        /// <summary>
        /// The knit-out binding value; changing it does not refresh the knit-in values.
        /// </summary>
        public UnionKeyOrId IntarsiaKnitOutBindingKe
        {
            get => ConfigurationData.IntarsiaKnitOutBindingKe;
            set
            {
                if (IntarsiaKnitOutBindingKe != value)
                {
                    ConfigurationData.IntarsiaKnitOutBindingKe = value;
                }
            }
        }

        /// <summary>
        /// The knit-out feeding value, compared with UnionKeyOrId's !=.
        /// </summary>
        public UnionKeyOrId IntarsiaKnitOutFeedingKe
        {
            get => ConfigurationData.IntarsiaKnitOutFeedingKe;
            set
            {
                if (IntarsiaKnitOutFeedingKe != value)
                {
                    ConfigurationData.IntarsiaKnitOutFeedingKe = value;
                }
            }
        }

        /// <summary>
        /// Changes arrive as ConfigurationProperties.ClampingDisableAfterKnitIn.
        /// </summary>
        public bool IsClampingDisableAfterKnitIn
        {
            get => ConfigurationData.IsClampingDisableAfterKnitIn;
            set
            {
                if (IsClampingDisableAfterKnitIn != value)
                {
                    ConfigurationData.IsClampingDisableAfterKnitIn = value;
                }
            }
        }

        /// <summary>
        /// This value is read-only and has no case in OnConfigurationChanged, so this class raises
        /// no property-changed notification when it changes. Bindings see a new value only when
        /// they read it again.
        /// </summary>
        public bool IsConfigurationInitialized => ConfigurationData.IsConfigurationInitialized;

        /// <summary>
        /// Changes arrive as ConfigurationProperties.KnitInBeforeStart.
        /// </summary>
        public bool IsKnitInBeforeStart
        {
            get => ConfigurationData.IsKnitInBeforeStart;
            set
            {
                if (IsKnitInBeforeStart != value)
                {
                    ConfigurationData.IsKnitInBeforeStart = value;
                }
            }
        }

        /// <summary>
        /// Like IsConfigurationInitialized, this has no case in the switch, so edits through any
        /// setter here do not produce a notification for IsModified from this class.
        /// </summary>
        public bool IsModified => ConfigurationData.IsModified;

        /// <summary>
        /// The enum member for this property is StitchLengthInMM, without the property's "Is"
        /// prefix. The mapping between the two is made by hand in
        /// OnConfigurationChanged and must be kept that way.
        /// </summary>
        public bool IsStitchLengthInMM
        {
            get => ConfigurationData.IsStitchLengthInMM;
            set
            {
                // Assigning the value already stored leaves ConfigurationData untouched, so this
                // setter causes no write for an unchanged bool.
                if (IsStitchLengthInMM != value)
                {
                    ConfigurationData.IsStitchLengthInMM = value;
                }
            }
        }

        /// <summary>
        /// The enum member is spelled SwitchOfFabriceSensorOnW0, with Of where the property has
        /// Off. Match that spelling exactly when editing the switch.
        /// </summary>
        public bool IsSwitchOffFabriceSensorOnW0
        {
            get => ConfigurationData.IsSwitchOffFabriceSensorOnW0;
            set
            {
                if (IsSwitchOffFabriceSensorOnW0 != value)
                {
                    ConfigurationData.IsSwitchOffFabriceSensorOnW0 = value;
                }
            }
        }

        /// <summary>
        /// The Jacquard block and intarsia start and end values each map to an enum member with the
        /// same name.
        /// </summary>
        public UnionKeyOrId JacquardBlockEndKe
        {
            get => ConfigurationData.JacquardBlockEndKe;
            set
            {
                if (JacquardBlockEndKe != value)
                {
                    ConfigurationData.JacquardBlockEndKe = value;
                }
            }
        }

        /// <summary>
        /// The start counterpart of JacquardBlockEndKe, with its own case and notification.
        /// </summary>
        public UnionKeyOrId JacquardBlockStartKe
        {
            get => ConfigurationData.JacquardBlockStartKe;
            set
            {
                if (JacquardBlockStartKe != value)
                {
                    ConfigurationData.JacquardBlockStartKe = value;
                }
            }
        }

        /// <summary>
        /// The intarsia end value, independent of the block values.
        /// </summary>
        public UnionKeyOrId JacquardIntarsiaEndKe
        {
            get => ConfigurationData.JacquardIntarsiaEndKe;
            set
            {
                if (JacquardIntarsiaEndKe != value)
                {
                    ConfigurationData.JacquardIntarsiaEndKe = value;
                }
            }
        }

        /// <summary>
        /// The intarsia start value, compared with UnionKeyOrId's !=.
        /// </summary>
        public UnionKeyOrId JacquardIntarsiaStartKe
        {
            get => ConfigurationData.JacquardIntarsiaStartKe;
            set
            {
                if (JacquardIntarsiaStartKe != value)
                {
                    ConfigurationData.JacquardIntarsiaStartKe = value;
                }
            }
        }

        /// <summary>
        /// Changes arrive as ConfigurationProperties.KnitInBetweenPartsKe.
        /// </summary>
        public UnionKeyOrId KnitInBetweenPartsKe
        {
            get => ConfigurationData.KnitInBetweenPartsKe;
            set
            {
                if (KnitInBetweenPartsKe != value)
                {
                    ConfigurationData.KnitInBetweenPartsKe = value;
                }
            }
        }

        /// <summary>
        /// KnitInInch and KnitInNeedles are stored separately. Setting one does not convert or
        /// update the other here, and each raises only its own notification.
        /// </summary>
        public uint KnitInInch
        {
            get => ConfigurationData.KnitInInch;
            set
            {
                if (KnitInInch != value)
                {
                    ConfigurationData.KnitInInch = value;
                }
            }
        }

        /// <summary>
        /// The uint type means no negative count can be assigned; larger values go to
        /// ConfigurationData unchecked.
        /// </summary>
        public uint KnitInNeedles
        {
            get => ConfigurationData.KnitInNeedles;
            set
            {
                if (KnitInNeedles != value)
                {
                    ConfigurationData.KnitInNeedles = value;
                }
            }
        }

        /// <summary>
        /// The one-part knit-in value. The two-parts and between-parts values have separate
        /// members.
        /// </summary>
        public UnionKeyOrId KnitInOnePartKe
        {
            get => ConfigurationData.KnitInOnePartKe;
            set
            {
                if (KnitInOnePartKe != value)
                {
                    ConfigurationData.KnitInOnePartKe = value;
                }
            }
        }

        /// <summary>
        /// The two-parts knit-in value, notified independently of KnitInOnePartKe.
        /// </summary>
        public UnionKeyOrId KnitInTwoPartsKe
        {
            get => ConfigurationData.KnitInTwoPartsKe;
            set
            {
                if (KnitInTwoPartsKe != value)
                {
                    ConfigurationData.KnitInTwoPartsKe = value;
                }
            }
        }

        /// <summary>
        /// Compared with the != of the KnittingInRackingCollect type, and notified through the enum
        /// member with the same name.
        /// </summary>
        public KnittingInRackingCollect KnittingInRackingCollect
        {
            get => ConfigurationData.KnittingInRackingCollect;
            set
            {
                if (KnittingInRackingCollect != value)
                {
                    ConfigurationData.KnittingInRackingCollect = value;
                }
            }
        }

        /// <summary>
        /// Changes arrive as ConfigurationProperties.KnitYgHomeKe.
        /// </summary>
        public UnionKeyOrId KnitYgHomeKe
        {
            get => ConfigurationData.KnitYgHomeKe;
            set
            {
                if (KnitYgHomeKe != value)
                {
                    ConfigurationData.KnitYgHomeKe = value;
                }
            }
        }

        /// <summary>
        /// This text is compared by content, so null and the empty string count as different
        /// values.
        /// </summary>
        public string MessageTextMcStop
        {
            get => ConfigurationData.MessageTextMcStop;
            set
            {
                if (MessageTextMcStop != value)
                {
                    ConfigurationData.MessageTextMcStop = value;
                }
            }
        }

        /// <summary>
        /// Belongs with ValueMsecK, and is stored as a separate ushort with its own case.
        /// </summary>
        public ushort MsecKRows
        {
            get => ConfigurationData.MsecKRows;
            set
            {
                if (MsecKRows != value)
                {
                    ConfigurationData.MsecKRows = value;
                }
            }
        }

        /// <summary>
        /// The coarse-to-fine and fine-to-coarse values are separate, and each maps to an enum
        /// member with the same name.
        /// </summary>
        public UnionKeyOrId MultiGaugeCoarseToFineKe
        {
            get => ConfigurationData.MultiGaugeCoarseToFineKe;
            set
            {
                if (MultiGaugeCoarseToFineKe != value)
                {
                    ConfigurationData.MultiGaugeCoarseToFineKe = value;
                }
            }
        }

        /// <summary>
        /// The reverse direction of MultiGaugeCoarseToFineKe; a write here does not touch that
        /// value.
        /// </summary>
        public UnionKeyOrId MultiGaugeFineToCoarseKe
        {
            get => ConfigurationData.MultiGaugeFineToCoarseKe;
            set
            {
                if (MultiGaugeFineToCoarseKe != value)
                {
                    ConfigurationData.MultiGaugeFineToCoarseKe = value;
                }
            }
        }

        /// <summary>
        /// Six auxiliary counters, three per part, are each a ushort with their own enum member. No
        /// check between the two parts is made here.
        /// </summary>
        public ushort Part1AuxCounter1
        {
            get => ConfigurationData.Part1AuxCounter1;
            set
            {
                if (Part1AuxCounter1 != value)
                {
                    ConfigurationData.Part1AuxCounter1 = value;
                }
            }
        }

        /// <summary>
        /// The second counter of part 1; range 0 to 65535.
        /// </summary>
        public ushort Part1AuxCounter2
        {
            get => ConfigurationData.Part1AuxCounter2;
            set
            {
                if (Part1AuxCounter2 != value)
                {
                    ConfigurationData.Part1AuxCounter2 = value;
                }
            }
        }

        /// <summary>
        /// The third counter of part 1.
        /// </summary>
        public ushort Part1AuxCounter3
        {
            get => ConfigurationData.Part1AuxCounter3;
            set
            {
                if (Part1AuxCounter3 != value)
                {
                    ConfigurationData.Part1AuxCounter3 = value;
                }
            }
        }

        /// <summary>
        /// The first counter of part 2, independent of the part 1 counters.
        /// </summary>
        public ushort Part2AuxCounter1
        {
            get => ConfigurationData.Part2AuxCounter1;
            set
            {
                if (Part2AuxCounter1 != value)
                {
                    ConfigurationData.Part2AuxCounter1 = value;
                }
            }
        }

        /// <summary>
        /// The second counter of part 2.
        /// </summary>
        public ushort Part2AuxCounter2
        {
            get => ConfigurationData.Part2AuxCounter2;
            set
            {
                if (Part2AuxCounter2 != value)
                {
                    ConfigurationData.Part2AuxCounter2 = value;
                }
            }
        }

        /// <summary>
        /// The third counter of part 2.
        /// </summary>
        public ushort Part2AuxCounter3
        {
            get => ConfigurationData.Part2AuxCounter3;
            set
            {
                if (Part2AuxCounter3 != value)
                {
                    ConfigurationData.Part2AuxCounter3 = value;
                }
            }
        }

        /// <summary>
        /// Null when the DesignRegionViewModel constructor was used.
        /// </summary>
        public PatternDataViewModel PatternDataViewModel { get; }

        /// <summary>
        /// Key16 is compared with a negated Equals rather than !=. The write is skipped when Equals
        /// reports the stored key equal to the new one.
        /// </summary>
        public Key16 ProtectionRowColorKey
        {
            get => ConfigurationData.ProtectionRowColorKey;
            set
            {
                if (!ProtectionRowColorKey.Equals(value))
                {
                    ConfigurationData.ProtectionRowColorKey = value;
                }
            }
        }

        /// <summary>
        /// Changes arrive as ConfigurationProperties.ProtectionRowKnotKe.
        /// </summary>
        public UnionKeyOrId ProtectionRowKnotKe
        {
            get => ConfigurationData.ProtectionRowKnotKe;
            set
            {
                if (ProtectionRowKnotKe != value)
                {
                    ConfigurationData.ProtectionRowKnotKe = value;
                }
            }
        }

        /// <summary>
        /// The with-comb and without-comb protection row values are stored and notified separately.
        /// </summary>
        public UnionKeyOrId ProtectionRowWithCombKe
        {
            get => ConfigurationData.ProtectionRowWithCombKe;
            set
            {
                if (ProtectionRowWithCombKe != value)
                {
                    ConfigurationData.ProtectionRowWithCombKe = value;
                }
            }
        }

        /// <summary>
        /// The without-comb counterpart; changing UseComb does not refresh it.
        /// </summary>
        public UnionKeyOrId ProtectionRowWithoutCombKe
        {
            get => ConfigurationData.ProtectionRowWithoutCombKe;
            set
            {
                if (ProtectionRowWithoutCombKe != value)
                {
                    ConfigurationData.ProtectionRowWithoutCombKe = value;
                }
            }
        }

        /// <summary>
        /// The uint type rules out negative indices, and the value is not checked against any
        /// needle count here.
        /// </summary>
        public uint Sen1StartAtNeedleIndex
        {
            get => ConfigurationData.Sen1StartAtNeedleIndex;
            set
            {
                if (Sen1StartAtNeedleIndex != value)
                {
                    ConfigurationData.Sen1StartAtNeedleIndex = value;
                }
            }
        }

        /// <summary>
        /// Compared with the != of the Sen1StartPosition type. It is independent of
        /// Sen1StartAtNeedleIndex.
        /// </summary>
        public Sen1StartPosition Sen1StartPosition
        {
            get => ConfigurationData.Sen1StartPosition;
            set
            {
                if (Sen1StartPosition != value)
                {
                    ConfigurationData.Sen1StartPosition = value;
                }
            }
        }

        /// <summary>
        /// A uint, passed through unchanged.
        /// </summary>
        public uint SenDistance
        {
            get => ConfigurationData.SenDistance;
            set
            {
                if (SenDistance != value)
                {
                    ConfigurationData.SenDistance = value;
                }
            }
        }

        /// <summary>
        /// byte limits the value to 0 to 255.
        /// </summary>
        public byte SensUsed
        {
            get => ConfigurationData.SensUsed;
            set
            {
                if (SensUsed != value)
                {
                    ConfigurationData.SensUsed = value;
                }
            }
        }

        /// <summary>
        /// Compared with the != of its own type, and notified through the member with the same
        /// name.
        /// </summary>
        public SeparatePatternAreasInstruction SeparatePatternAreasInstruction
        {
            get => ConfigurationData.SeparatePatternAreasInstruction;
            set
            {
                if (SeparatePatternAreasInstruction != value)
                {
                    ConfigurationData.SeparatePatternAreasInstruction = value;
                }
            }
        }

        /// <summary>
        /// Compared through Equals in the same way as ProtectionRowColorKey.
        /// </summary>
        public Key16 SintralPrintKeyRs17
        {
            get => ConfigurationData.SintralPrintKeyRs17;
            set
            {
                if (!SintralPrintKeyRs17.Equals(value))
                {
                    ConfigurationData.SintralPrintKeyRs17 = value;
                }
            }
        }

        /// <summary>
        /// The left and right switches are separate ushort values, neither derived from
        /// DoSizeCorrection.
        /// </summary>
        public ushort SizeCorrectionSwitchLeft
        {
            get => ConfigurationData.SizeCorrectionSwitchLeft;
            set
            {
                if (SizeCorrectionSwitchLeft != value)
                {
                    ConfigurationData.SizeCorrectionSwitchLeft = value;
                }
            }
        }

        /// <summary>
        /// The right-hand counterpart, with its own case.
        /// </summary>
        public ushort SizeCorrectionSwitchRight
        {
            get => ConfigurationData.SizeCorrectionSwitchRight;
            set
            {
                if (SizeCorrectionSwitchRight != value)
                {
                    ConfigurationData.SizeCorrectionSwitchRight = value;
                }
            }
        }

        /// <summary>
        /// A ushort with its own case. It is not linked to the size-correction switch values.
        /// </summary>
        public ushort SizeTableSwitch
        {
            get => ConfigurationData.SizeTableSwitch;
            set
            {
                if (SizeTableSwitch != value)
                {
                    ConfigurationData.SizeTableSwitch = value;
                }
            }
        }

        /// <summary>
        /// Compared with the != of the TakeDownInEmptyRows type.
        /// </summary>
        public TakeDownInEmptyRows TakeDownInEmptyRows
        {
            get => ConfigurationData.TakeDownInEmptyRows;
            set
            {
                if (TakeDownInEmptyRows != value)
                {
                    ConfigurationData.TakeDownInEmptyRows = value;
                }
            }
        }

        /// <summary>
        /// Changes arrive as AdjustingFabric. AdjustingProgramKe is a separate value and is not
        /// refreshed when this flag changes.
        /// </summary>
        public bool UseAdjustingProgram
        {
            get => ConfigurationData.UseAdjustingProgram;
            set
            {
                if (UseAdjustingProgram != value)
                {
                    ConfigurationData.UseAdjustingProgram = value;
                }
            }
        }

        /// <summary>
        /// Changes arrive as ConfigurationProperties.UseCarriageSpeedNpj.
        /// </summary>
        public bool UseCarriageSpeedNpj
        {
            get => ConfigurationData.UseCarriageSpeedNpj;
            set
            {
                if (UseCarriageSpeedNpj != value)
                {
                    ConfigurationData.UseCarriageSpeedNpj = value;
                }
            }
        }

        /// <summary>
        /// Changes arrive as ConfigurationProperties.UseComb. It is independent of
        /// UseCombFromSintralPrint.
        /// </summary>
        public bool UseComb
        {
            get => ConfigurationData.UseComb;
            set
            {
                if (UseComb != value)
                {
                    ConfigurationData.UseComb = value;
                }
            }
        }

        /// <summary>
        /// Changes arrive as CombBySintralPrint, whose wording differs from the property name.
        /// </summary>
        public bool UseCombFromSintralPrint
        {
            get => ConfigurationData.UseCombFromSintralPrint;
            set
            {
                if (UseCombFromSintralPrint != value)
                {
                    ConfigurationData.UseCombFromSintralPrint = value;
                }
            }
        }

        /// <summary>
        /// Compared with the != of the CombThreadType type, and notified through
        /// UsedCombThreadType.
        /// </summary>
        public CombThreadType UsedCombThreadType
        {
            get => ConfigurationData.UsedCombThreadType;
            set
            {
                if (UsedCombThreadType != value)
                {
                    ConfigurationData.UsedCombThreadType = value;
                }
            }
        }

        /// <summary>
        /// Changes arrive as KnittingInRacking, the member name without the Use prefix.
        /// </summary>
        public bool UseKnittingInRacking
        {
            get => ConfigurationData.UseKnittingInRacking;
            set
            {
                if (UseKnittingInRacking != value)
                {
                    ConfigurationData.UseKnittingInRacking = value;
                }
            }
        }

        /// <summary>
        /// Changes arrive as ConfigurationProperties.UseMiddleRacking.
        /// </summary>
        public bool UseMiddleRacking
        {
            get => ConfigurationData.UseMiddleRacking;
            set
            {
                if (UseMiddleRacking != value)
                {
                    ConfigurationData.UseMiddleRacking = value;
                }
            }
        }

        /// <summary>
        /// Changes arrive as ProtectionRowsUsed, which is both plural and reordered compared with
        /// the property name.
        /// </summary>
        public bool UseProtectionRow
        {
            get => ConfigurationData.UseProtectionRow;
            set
            {
                if (UseProtectionRow != value)
                {
                    ConfigurationData.UseProtectionRow = value;
                }
            }
        }

        /// <summary>
        /// Changes arrive as ConfigurationProperties.UseProtectionRowKeColor.
        /// </summary>
        public bool UseProtectionRowKeColor
        {
            get => ConfigurationData.UseProtectionRowKeColor;
            set
            {
                if (UseProtectionRowKeColor != value)
                {
                    ConfigurationData.UseProtectionRowKeColor = value;
                }
            }
        }

        /// <summary>
        /// The ushort Value properties accept 0 to 65535 and are passed through without scaling.
        /// </summary>
        public ushort ValueMsecC
        {
            get => ConfigurationData.ValueMsecC;
            set
            {
                if (ValueMsecC != value)
                {
                    ConfigurationData.ValueMsecC = value;
                }
            }
        }

        /// <summary>
        /// Has its own case, separate from CommentMsecI.
        /// </summary>
        public ushort ValueMsecI
        {
            get => ConfigurationData.ValueMsecI;
            set
            {
                if (ValueMsecI != value)
                {
                    ConfigurationData.ValueMsecI = value;
                }
            }
        }

        /// <summary>
        /// Has its own case, separate from MsecKRows and CommentMsecK.
        /// </summary>
        public ushort ValueMsecK
        {
            get => ConfigurationData.ValueMsecK;
            set
            {
                if (ValueMsecK != value)
                {
                    ConfigurationData.ValueMsecK = value;
                }
            }
        }

        /// <summary>
        /// Has its own case, separate from UseCarriageSpeedNpj.
        /// </summary>
        public ushort ValueMsecNpj
        {
            get => ConfigurationData.ValueMsecNpj;
            set
            {
                if (ValueMsecNpj != value)
                {
                    ConfigurationData.ValueMsecNpj = value;
                }
            }
        }

        /// <summary>
        /// ValueNpjN and ValueNpjP are separate ushort values with separate members.
        /// </summary>
        public ushort ValueNpjN
        {
            get => ConfigurationData.ValueNpjN;
            set
            {
                if (ValueNpjN != value)
                {
                    ConfigurationData.ValueNpjN = value;
                }
            }
        }

        /// <summary>
        /// The P counterpart of ValueNpjN.
        /// </summary>
        public ushort ValueNpjP
        {
            get => ConfigurationData.ValueNpjP;
            set
            {
                if (ValueNpjP != value)
                {
                    ConfigurationData.ValueNpjP = value;
                }
            }
        }

        /// <summary>
        /// short allows -32768 to 32767, so unlike the ushort values, negative numbers are
        /// accepted.
        /// </summary>
        public short ValueNpk
        {
            get => ConfigurationData.ValueNpk;
            set
            {
                if (ValueNpk != value)
                {
                    ConfigurationData.ValueNpk = value;
                }
            }
        }

        /// <summary>
        /// Each of the four Npr direction values has its own enum member, so writing one refreshes
        /// only its own bindings.
        /// </summary>
        public short ValueNprFrontToLeft
        {
            get => ConfigurationData.ValueNprFrontToLeft;
            set
            {
                if (ValueNprFrontToLeft != value)
                {
                    ConfigurationData.ValueNprFrontToLeft = value;
                }
            }
        }

        /// <summary>
        /// The front-to-right value, a signed short.
        /// </summary>
        public short ValueNprFrontToRight
        {
            get => ConfigurationData.ValueNprFrontToRight;
            set
            {
                if (ValueNprFrontToRight != value)
                {
                    ConfigurationData.ValueNprFrontToRight = value;
                }
            }
        }

        /// <summary>
        /// The rear-to-left value, a signed short.
        /// </summary>
        public short ValueNprRearToLeft
        {
            get => ConfigurationData.ValueNprRearToLeft;
            set
            {
                if (ValueNprRearToLeft != value)
                {
                    ConfigurationData.ValueNprRearToLeft = value;
                }
            }
        }

        /// <summary>
        /// The rear-to-right value, a signed short.
        /// </summary>
        public short ValueNprRearToRight
        {
            get => ConfigurationData.ValueNprRearToRight;
            set
            {
                if (ValueNprRearToRight != value)
                {
                    ConfigurationData.ValueNprRearToRight = value;
                }
            }
        }

        /// <summary>
        /// A signed short with its own case, separate from CommentNpsk.
        /// </summary>
        public short ValueNpsk
        {
            get => ConfigurationData.ValueNpsk;
            set
            {
                if (ValueNpsk != value)
                {
                    ConfigurationData.ValueNpsk = value;
                }
            }
        }

        /// <summary>
        /// A signed short that belongs with CommentWmKP.
        /// </summary>
        public short ValueWmKP
        {
            get => ConfigurationData.ValueWmKP;
            set
            {
                if (ValueWmKP != value)
                {
                    ConfigurationData.ValueWmKP = value;
                }
            }
        }

        /// <summary>
        /// A signed short that belongs with CommentWmP.
        /// </summary>
        public short ValueWmP
        {
            get => ConfigurationData.ValueWmP;
            set
            {
                if (ValueWmP != value)
                {
                    ConfigurationData.ValueWmP = value;
                }
            }
        }

        /// <summary>
        /// Changes arrive as YlcCw. Each yarn-length-control value has a Description string beside
        /// it, with its own member ending in D.
        /// </summary>
        public short YarnLengthControlCorrectionAllWheels
        {
            get => ConfigurationData.YarnLengthControlCorrectionAllWheels;
            set
            {
                if (YarnLengthControlCorrectionAllWheels != value)
                {
                    ConfigurationData.YarnLengthControlCorrectionAllWheels = value;
                }
            }
        }

        /// <summary>
        /// Changes arrive as YlcCwD, and the string is compared by content.
        /// </summary>
        public string YarnLengthControlCorrectionAllWheelsDescription
        {
            get => ConfigurationData.YarnLengthControlCorrectionAllWheelsDescription;
            set
            {
                if (YarnLengthControlCorrectionAllWheelsDescription != value)
                {
                    ConfigurationData.YarnLengthControlCorrectionAllWheelsDescription = value;
                }
            }
        }

        /// <summary>
        /// Changes arrive as YlcCo.
        /// </summary>
        public short YarnLengthControlCorrectionOriginal
        {
            get => ConfigurationData.YarnLengthControlCorrectionOriginal;
            set
            {
                if (YarnLengthControlCorrectionOriginal != value)
                {
                    ConfigurationData.YarnLengthControlCorrectionOriginal = value;
                }
            }
        }

        /// <summary>
        /// Changes arrive as YlcCoD.
        /// </summary>
        public string YarnLengthControlCorrectionOriginalDescription
        {
            get => ConfigurationData.YarnLengthControlCorrectionOriginalDescription;
            set
            {
                if (YarnLengthControlCorrectionOriginalDescription != value)
                {
                    ConfigurationData.YarnLengthControlCorrectionOriginalDescription = value;
                }
            }
        }

        /// <summary>
        /// Changes arrive as YlcMdr; a ushort, so it cannot be negative.
        /// </summary>
        public ushort YarnLengthControlMaxDeviationPerRow
        {
            get => ConfigurationData.YarnLengthControlMaxDeviationPerRow;
            set
            {
                if (YarnLengthControlMaxDeviationPerRow != value)
                {
                    ConfigurationData.YarnLengthControlMaxDeviationPerRow = value;
                }
            }
        }

        /// <summary>
        /// Changes arrive as YlcMdrD.
        /// </summary>
        public string YarnLengthControlMaxDeviationPerRowDescription
        {
            get => ConfigurationData.YarnLengthControlMaxDeviationPerRowDescription;
            set
            {
                if (YarnLengthControlMaxDeviationPerRowDescription != value)
                {
                    ConfigurationData.YarnLengthControlMaxDeviationPerRowDescription = value;
                }
            }
        }

        /// <summary>
        /// Changes arrive as YlcMdo.
        /// </summary>
        public short YarnLengthControlMinDistanceOriginal
        {
            get => ConfigurationData.YarnLengthControlMinDistanceOriginal;
            set
            {
                if (YarnLengthControlMinDistanceOriginal != value)
                {
                    ConfigurationData.YarnLengthControlMinDistanceOriginal = value;
                }
            }
        }

        /// <summary>
        /// Changes arrive as YlcMdoN, the only Ylc member with an N suffix.
        /// </summary>
        public short YarnLengthControlMinDistanceOriginalChangedNeedles
        {
            get => ConfigurationData.YarnLengthControlMinDistanceOriginalChangedNeedles;
            set
            {
                if (YarnLengthControlMinDistanceOriginalChangedNeedles != value)
                {
                    ConfigurationData.YarnLengthControlMinDistanceOriginalChangedNeedles = value;
                }
            }
        }

        /// <summary>
        /// Changes arrive as YlcMdoD.
        /// </summary>
        public string YarnLengthControlMinDistanceOriginalDescription
        {
            get => ConfigurationData.YarnLengthControlMinDistanceOriginalDescription;
            set
            {
                if (YarnLengthControlMinDistanceOriginalDescription != value)
                {
                    ConfigurationData.YarnLengthControlMinDistanceOriginalDescription = value;
                }
            }
        }

        /// <summary>
        /// Changes arrive as YlcWm, and the value is compared with the != of its own type.
        /// </summary>
        public YarnLengthControlWorkingMode YarnLengthControlWorkingMode
        {
            get => ConfigurationData.YarnLengthControlWorkingMode;
            set
            {
                if (YarnLengthControlWorkingMode != value)
                {
                    ConfigurationData.YarnLengthControlWorkingMode = value;
                }
            }
        }

        /// <summary>
        /// Changes arrive as YlcWmD.
        /// </summary>
        public string YarnLengthControlWorkingModeDescription
        {
            get => ConfigurationData.YarnLengthControlWorkingModeDescription;
            set
            {
                if (YarnLengthControlWorkingModeDescription != value)
                {
                    ConfigurationData.YarnLengthControlWorkingModeDescription = value;
                }
            }
        }

        /// <summary>
        /// Typed with the YcCombine type nested in IControlDataEnums, and notified through
        /// YcCombineInstruction.
        /// </summary>
        public IControlDataEnums.YcCombine YcCombineInstruction
        {
            get => ConfigurationData.YcCombineInstruction;
            set
            {
                if (YcCombineInstruction != value)
                {
                    ConfigurationData.YcCombineInstruction = value;
                }
            }
        }

        /// <summary>
        /// Changes arrive as ConfigurationProperties.YdDistanceFirstYc.
        /// </summary>
        public ushort YdDistanceFirstYc
        {
            get => ConfigurationData.YdDistanceFirstYc;
            set
            {
                if (YdDistanceFirstYc != value)
                {
                    ConfigurationData.YdDistanceFirstYc = value;
                }
            }
        }

        /// <summary>
        /// Changes arrive as ConfigurationProperties.YdDistanceYcStaggering.
        /// </summary>
        public ushort YdDistanceYcStaggering
        {
            get => ConfigurationData.YdDistanceYcStaggering;
            set
            {
                if (YdDistanceYcStaggering != value)
                {
                    ConfigurationData.YdDistanceYcStaggering = value;
                }
            }
        }

        /// <summary>
        /// Changes arrive as ConfigurationProperties.YDF, the first case in the switch.
        /// </summary>
        public ushort YDF
        {
            get => ConfigurationData.YDF;
            set
            {
                if (YDF != value)
                {
                    ConfigurationData.YDF = value;
                }
            }
        }

        /// <summary>
        /// A ushort with its own case. It is not tied to DoOptimizeYd.
        /// </summary>
        public ushort YdOptPositions
        {
            get => ConfigurationData.YdOptPositions;
            set
            {
                if (YdOptPositions != value)
                {
                    ConfigurationData.YdOptPositions = value;
                }
            }
        }

        /// <summary>
        /// Changes arrive as ConfigurationProperties.YgForOpenNeckKe.
        /// </summary>
        public UnionKeyOrId YgForOpenNeckKe
        {
            get => ConfigurationData.YgForOpenNeckKe;
            set
            {
                if (YgForOpenNeckKe != value)
                {
                    ConfigurationData.YgForOpenNeckKe = value;
                }
            }
        }

        /// <summary>
        /// Replaces the comb-and-clamp object inside ConfigurationData. The CombAndClampData getter
        /// returns the new object right away, and bindings to it refresh once ConfigurationData
        /// raises Changed with CombAndClampData.
        /// </summary>
        public void SetCombAndClampData(ICombAndClampDataRw combAndClampDataRw)
        {
            ConfigurationData.SetCombAndClampData(combAndClampDataRw);
        }

        /// <summary>
        /// An empty override of the base-class hook; this class adds no steps of its own when it
        /// runs.
        /// </summary>
        public override void Cleanup() { }

        /// <summary>
        /// An empty override; no notifications are raised here when the language changes.
        /// </summary>
        public override void OnLanguageChanged() { }

        /// <summary>
        /// Handles ConfigurationData.Changed. It turns the ConfigurationProperties member into a
        /// property-changed notification for the property that reads the same value, then forwards
        /// the event through ConfigurationChanged. Each settable property in this class has exactly
        /// one case, and a member with no case skips the notification but is still forwarded. For
        /// example, an event carrying SizeCorrection notifies DoSizeCorrection and then fires
        /// ConfigurationChanged with SizeCorrection.
        /// </summary>
        private void OnConfigurationChanged(object sender, EventArgs<ConfigurationProperties> e)
        {
            // Cases match on the enum value, not on names, so a property named differently from
            // its member still gets the right notification. A new settable property needs a case
            // here, or its bindings will not follow changes made directly on ConfigurationData.
            switch (e.Argument)
            {
                case ConfigurationProperties.YDF:
                    // A lambda that refers to a missing property fails to compile, so renaming a
                    // property breaks this build instead of silently notifying a stale name.
                    OnPropertyChanged(() => YDF);
                    break;
                // The enum member lacks the property's "Is" prefix. The lambda
                // names the property, so the binding receives IsStitchLengthInMM.
                case ConfigurationProperties.StitchLengthInMM:
                    OnPropertyChanged(() => IsStitchLengthInMM);
                    break;
                // The enum member drops the property's Do prefix.
                case ConfigurationProperties.S0YOnMcStart:
                    OnPropertyChanged(() => DoS0YOnMcStart);
                    break;
                case ConfigurationProperties.S0YBeforeMcStop:
                    OnPropertyChanged(() => DoS0YBeforeMcStop);
                    break;
                case ConfigurationProperties.MessageTextMcStop:
                    OnPropertyChanged(() => MessageTextMcStop);
                    break;
                case ConfigurationProperties.FurtherCommands:
                    OnPropertyChanged(() => FurtherCommands);
                    break;
                // The member WriteSetupToSintral maps to the property with the Do prefix.
                case ConfigurationProperties.WriteSetupToSintral:
                    OnPropertyChanged(() => DoWriteSetupToSintral);
                    break;
                // GroupTransferRows maps to DoGroupTransferRows.
                case ConfigurationProperties.GroupTransferRows:
                    OnPropertyChanged(() => DoGroupTransferRows);
                    break;
                case ConfigurationProperties.MinimizeSintralByFunction:
                    OnPropertyChanged(() => DoMinimizeSintralByFunction);
                    break;
                case ConfigurationProperties.CycleSwitchInSintralSetup1:
                    OnPropertyChanged(() => CycleSwitchInSintralSetup1);
                    break;
                case ConfigurationProperties.CycleSwitchInSintralSetup2:
                    OnPropertyChanged(() => CycleSwitchInSintralSetup2);
                    break;
                case ConfigurationProperties.ValueMsecK:
                    OnPropertyChanged(() => ValueMsecK);
                    break;
                case ConfigurationProperties.MsecKRows:
                    OnPropertyChanged(() => MsecKRows);
                    break;
                case ConfigurationProperties.CommentMsecK:
                    OnPropertyChanged(() => CommentMsecK);
                    break;
                case ConfigurationProperties.ValueMsecI:
                    OnPropertyChanged(() => ValueMsecI);
                    break;
                case ConfigurationProperties.CommentMsecI:
                    OnPropertyChanged(() => CommentMsecI);
                    break;
                case ConfigurationProperties.ValueMsecC:
                    OnPropertyChanged(() => ValueMsecC);
                    break;
                case ConfigurationProperties.CommentMsecC:
                    OnPropertyChanged(() => CommentMsecC);
                    break;
                case ConfigurationProperties.UseCarriageSpeedNpj:
                    OnPropertyChanged(() => UseCarriageSpeedNpj);
                    break;
                case ConfigurationProperties.ValueMsecNpj:
                    OnPropertyChanged(() => ValueMsecNpj);
                    break;
                case ConfigurationProperties.CommentMsecNpj:
                    OnPropertyChanged(() => CommentMsecNpj);
                    break;
                case ConfigurationProperties.ValueNpk:
                    OnPropertyChanged(() => ValueNpk);
                    break;
                case ConfigurationProperties.CommentNpk:
                    OnPropertyChanged(() => CommentNpk);
                    break;
                case ConfigurationProperties.ValueNpsk:
                    OnPropertyChanged(() => ValueNpsk);
                    break;
                case ConfigurationProperties.CommentNpsk:
                    OnPropertyChanged(() => CommentNpsk);
                    break;
                case ConfigurationProperties.ValueNprRearToRight:
                    OnPropertyChanged(() => ValueNprRearToRight);
                    break;
                case ConfigurationProperties.ValueNprRearToLeft:
                    OnPropertyChanged(() => ValueNprRearToLeft);
                    break;
                case ConfigurationProperties.ValueNprFrontToRight:
                    OnPropertyChanged(() => ValueNprFrontToRight);
                    break;
                case ConfigurationProperties.ValueNprFrontToLeft:
                    OnPropertyChanged(() => ValueNprFrontToLeft);
                    break;
                case ConfigurationProperties.CommentNpr:
                    OnPropertyChanged(() => CommentNpr);
                    break;
                case ConfigurationProperties.ValueWmP:
                    OnPropertyChanged(() => ValueWmP);
                    break;
                case ConfigurationProperties.CommentWmP:
                    OnPropertyChanged(() => CommentWmP);
                    break;
                case ConfigurationProperties.ValueWmKP:
                    OnPropertyChanged(() => ValueWmKP);
                    break;
                case ConfigurationProperties.CommentWmKP:
                    OnPropertyChanged(() => CommentWmKP);
                    break;
                case ConfigurationProperties.Sen1StartPosition:
                    OnPropertyChanged(() => Sen1StartPosition);
                    break;
                case ConfigurationProperties.Sen1StartAtNeedleIndex:
                    OnPropertyChanged(() => Sen1StartAtNeedleIndex);
                    break;
                case ConfigurationProperties.SensUsed:
                    OnPropertyChanged(() => SensUsed);
                    break;
                case ConfigurationProperties.SenDistance:
                    OnPropertyChanged(() => SenDistance);
                    break;
                case ConfigurationProperties.KnitYgHomeKe:
                    OnPropertyChanged(() => KnitYgHomeKe);
                    break;
                case ConfigurationProperties.YgForOpenNeckKe:
                    OnPropertyChanged(() => YgForOpenNeckKe);
                    break;
                // The plural ProtectionRowsUsed maps to UseProtectionRow.
                case ConfigurationProperties.ProtectionRowsUsed:
                    OnPropertyChanged(() => UseProtectionRow);
                    break;
                case ConfigurationProperties.ProtectionRowWithCombKe:
                    OnPropertyChanged(() => ProtectionRowWithCombKe);
                    break;
                case ConfigurationProperties.ProtectionRowWithoutCombKe:
                    OnPropertyChanged(() => ProtectionRowWithoutCombKe);
                    break;
                case ConfigurationProperties.UseProtectionRowKeColor:
                    OnPropertyChanged(() => UseProtectionRowKeColor);
                    break;
                case ConfigurationProperties.ProtectionRowColorKey:
                    OnPropertyChanged(() => ProtectionRowColorKey);
                    break;
                case ConfigurationProperties.ProtectionRowKnotKe:
                    OnPropertyChanged(() => ProtectionRowKnotKe);
                    break;
                case ConfigurationProperties.SizeTableSwitch:
                    OnPropertyChanged(() => SizeTableSwitch);
                    break;
                // SizeCorrection maps to DoSizeCorrection, not to the switch values.
                case ConfigurationProperties.SizeCorrection:
                    OnPropertyChanged(() => DoSizeCorrection);
                    break;
                case ConfigurationProperties.SizeCorrectionSwitchLeft:
                    OnPropertyChanged(() => SizeCorrectionSwitchLeft);
                    break;
                case ConfigurationProperties.SizeCorrectionSwitchRight:
                    OnPropertyChanged(() => SizeCorrectionSwitchRight);
                    break;
                case ConfigurationProperties.Part1AuxCounter1:
                    OnPropertyChanged(() => Part1AuxCounter1);
                    break;
                case ConfigurationProperties.Part1AuxCounter2:
                    OnPropertyChanged(() => Part1AuxCounter2);
                    break;
                case ConfigurationProperties.Part1AuxCounter3:
                    OnPropertyChanged(() => Part1AuxCounter3);
                    break;
                case ConfigurationProperties.Part2AuxCounter1:
                    OnPropertyChanged(() => Part2AuxCounter1);
                    break;
                case ConfigurationProperties.Part2AuxCounter2:
                    OnPropertyChanged(() => Part2AuxCounter2);
                    break;
                case ConfigurationProperties.Part2AuxCounter3:
                    OnPropertyChanged(() => Part2AuxCounter3);
                    break;
                case ConfigurationProperties.MultiGaugeCoarseToFineKe:
                    OnPropertyChanged(() => MultiGaugeCoarseToFineKe);
                    break;
                case ConfigurationProperties.MultiGaugeFineToCoarseKe:
                    OnPropertyChanged(() => MultiGaugeFineToCoarseKe);
                    break;
                // AdjustingFabric maps to UseAdjustingProgram, and the Ke member below maps to
                // AdjustingProgramKe.
                case ConfigurationProperties.AdjustingFabric:
                    OnPropertyChanged(() => UseAdjustingProgram);
                    break;
                case ConfigurationProperties.AdjustingFabricKe:
                    OnPropertyChanged(() => AdjustingProgramKe);
                    break;
                // KnotForKnitIn maps to DoKnitInWithKnot.
                case ConfigurationProperties.KnotForKnitIn:
                    OnPropertyChanged(() => DoKnitInWithKnot);
                    break;
                case ConfigurationProperties.IntarsiaKnitInBindingKe:
                    OnPropertyChanged(() => IntarsiaKnitInBindingKe);
                    break;
                case ConfigurationProperties.IntarsiaKnitInFeedingKe:
                    OnPropertyChanged(() => IntarsiaKnitInFeedingKe);
                    break;
                // KnotForKnitOut maps to DoKnitOutWithKnot.
                case ConfigurationProperties.KnotForKnitOut:
                    OnPropertyChanged(() => DoKnitOutWithKnot);
                    break;
                case ConfigurationProperties.IntarsiaKnitOutBindingKe:
                    OnPropertyChanged(() => IntarsiaKnitOutBindingKe);
                    break;
                case ConfigurationProperties.IntarsiaKnitOutFeedingKe:
                    OnPropertyChanged(() => IntarsiaKnitOutFeedingKe);
                    break;
                // The member lacks the property's Can prefix.
                case ConfigurationProperties.ReducedCombHooks:
                    OnPropertyChanged(() => CanReducedCombHooks);
                    break;
                // The member lacks the property's Is prefix.
                case ConfigurationProperties.ClampingDisableAfterKnitIn:
                    OnPropertyChanged(() => IsClampingDisableAfterKnitIn);
                    break;
                case ConfigurationProperties.UsedCombThreadType:
                    OnPropertyChanged(() => UsedCombThreadType);
                    break;
                case ConfigurationProperties.CombThreadOnePartKe:
                    OnPropertyChanged(() => CombThreadOnePartKe);
                    break;
                case ConfigurationProperties.CombThreadTwoPartsKe:
                    OnPropertyChanged(() => CombThreadTwoPartsKe);
                    break;
                // KnitInBeforeStart maps to IsKnitInBeforeStart.
                case ConfigurationProperties.KnitInBeforeStart:
                    OnPropertyChanged(() => IsKnitInBeforeStart);
                    break;
                case ConfigurationProperties.KnitInOnePartKe:
                    OnPropertyChanged(() => KnitInOnePartKe);
                    break;
                case ConfigurationProperties.KnitInTwoPartsKe:
                    OnPropertyChanged(() => KnitInTwoPartsKe);
                    break;
                case ConfigurationProperties.KnitInBetweenPartsKe:
                    OnPropertyChanged(() => KnitInBetweenPartsKe);
                    break;
                // KnitInOverwidth maps to CanKnitInOverwidth.
                case ConfigurationProperties.KnitInOverwidth:
                    OnPropertyChanged(() => CanKnitInOverwidth);
                    break;
                // KnitInUpToCenter maps to DoKnitInUpToCenter.
                case ConfigurationProperties.KnitInUpToCenter:
                    OnPropertyChanged(() => DoKnitInUpToCenter);
                    break;
                case ConfigurationProperties.KnitInNeedles:
                    OnPropertyChanged(() => KnitInNeedles);
                    break;
                case ConfigurationProperties.KnitInInch:
                    OnPropertyChanged(() => KnitInInch);
                    break;
                // The notification names the whole object, so bindings to its inner values refresh
                // only by reading the object again.
                case ConfigurationProperties.CombAndClampData:
                    OnPropertyChanged(() => CombAndClampData);
                    break;
                case ConfigurationProperties.SintralPrintKeyRs17:
                    OnPropertyChanged(() => SintralPrintKeyRs17);
                    break;
                // CombBySintralPrint maps to UseCombFromSintralPrint.
                case ConfigurationProperties.CombBySintralPrint:
                    OnPropertyChanged(() => UseCombFromSintralPrint);
                    break;
                case ConfigurationProperties.UseComb:
                    OnPropertyChanged(() => UseComb);
                    break;
                case ConfigurationProperties.SeparatePatternAreasInstruction:
                    OnPropertyChanged(() => SeparatePatternAreasInstruction);
                    break;
                // The plural DifferentStichLengthOnRows maps to the singular property
                // CanHaveDifferentStichLengthOnRow.
                case ConfigurationProperties.DifferentStichLengthOnRows:
                    OnPropertyChanged(() => CanHaveDifferentStichLengthOnRow);
                    break;
                case ConfigurationProperties.DifferentStichLengthShapeEdge:
                    OnPropertyChanged(() => CanHaveDifferentStichLengthShapeEdge);
                    break;
                case ConfigurationProperties.ValueNpjP:
                    OnPropertyChanged(() => ValueNpjP);
                    break;
                case ConfigurationProperties.ValueNpjN:
                    OnPropertyChanged(() => ValueNpjN);
                    break;
                // The member is spelled with Of, while the property uses Off.
                case ConfigurationProperties.SwitchOfFabriceSensorOnW0:
                    OnPropertyChanged(() => IsSwitchOffFabriceSensorOnW0);
                    break;
                case ConfigurationProperties.TakeDownInEmptyRows:
                    OnPropertyChanged(() => TakeDownInEmptyRows);
                    break;
                case ConfigurationProperties.YcCombineInstruction:
                    OnPropertyChanged(() => YcCombineInstruction);
                    break;
                case ConfigurationProperties.AdditionalDistanceForYcCorrection:
                    OnPropertyChanged(() => AdditionalDistanceForYcCorrection);
                    break;
                case ConfigurationProperties.KnittingInRackingCollect:
                    OnPropertyChanged(() => KnittingInRackingCollect);
                    break;
                // KnittingInRackingShiftNeedleAction maps to
                // CanShiftNeedleActionWhileKnitInRacking.
                case ConfigurationProperties.KnittingInRackingShiftNeedleAction:
                    OnPropertyChanged(() => CanShiftNeedleActionWhileKnitInRacking);
                    break;
                // KnittingInRacking maps to UseKnittingInRacking, not to KnittingInRackingCollect.
                case ConfigurationProperties.KnittingInRacking:
                    OnPropertyChanged(() => UseKnittingInRacking);
                    break;
                // Each abbreviated Ylc member maps to one yarn-length-control property, and the
                // member with an added D goes to the matching Description string.
                case ConfigurationProperties.YlcWm:
                    OnPropertyChanged(() => YarnLengthControlWorkingMode);
                    break;
                case ConfigurationProperties.YlcWmD:
                    OnPropertyChanged(() => YarnLengthControlWorkingModeDescription);
                    break;
                case ConfigurationProperties.YlcCw:
                    OnPropertyChanged(() => YarnLengthControlCorrectionAllWheels);
                    break;
                case ConfigurationProperties.YlcCwD:
                    OnPropertyChanged(() => YarnLengthControlCorrectionAllWheelsDescription);
                    break;
                case ConfigurationProperties.YlcMdr:
                    OnPropertyChanged(() => YarnLengthControlMaxDeviationPerRow);
                    break;
                case ConfigurationProperties.YlcMdrD:
                    OnPropertyChanged(() => YarnLengthControlMaxDeviationPerRowDescription);
                    break;
                case ConfigurationProperties.YlcCo:
                    OnPropertyChanged(() => YarnLengthControlCorrectionOriginal);
                    break;
                case ConfigurationProperties.YlcCoD:
                    OnPropertyChanged(() => YarnLengthControlCorrectionOriginalDescription);
                    break;
                case ConfigurationProperties.YlcMdo:
                    OnPropertyChanged(() => YarnLengthControlMinDistanceOriginal);
                    break;
                // The N-suffixed member maps to the ChangedNeedles variant, not to a Description.
                case ConfigurationProperties.YlcMdoN:
                    OnPropertyChanged(() => YarnLengthControlMinDistanceOriginalChangedNeedles);
                    break;
                case ConfigurationProperties.YlcMdoD:
                    OnPropertyChanged(() => YarnLengthControlMinDistanceOriginalDescription);
                    break;
                // The member drops the Do prefix, as do the racking and stroke members that
                // follow.
                case ConfigurationProperties.EqualizeRackingOnStroke:
                    OnPropertyChanged(() => DoEqualizeRackingOnStroke);
                    break;
                case ConfigurationProperties.UseMiddleRacking:
                    OnPropertyChanged(() => UseMiddleRacking);
                    break;
                case ConfigurationProperties.EqualizeRackingOnStrokeInSingleBedKnitting:
                    OnPropertyChanged(() => DoEqualizeRackingOnStrokeInSingleBedKnitting);
                    break;
                case ConfigurationProperties.OptimizeStrokeOnTechRun:
                    OnPropertyChanged(() => DoOptimizeStrokeOnTechRun);
                    break;
                case ConfigurationProperties.OptimizeStrokeOnSecondTechRun:
                    OnPropertyChanged(() => DoOptimizeStrokeOnSecondTechRun);
                    break;
                // YdOptimized maps to DoOptimizeYd.
                case ConfigurationProperties.YdOptimized:
                    OnPropertyChanged(() => DoOptimizeYd);
                    break;
                case ConfigurationProperties.YdDistanceFirstYc:
                    OnPropertyChanged(() => YdDistanceFirstYc);
                    break;
                case ConfigurationProperties.YdDistanceYcStaggering:
                    OnPropertyChanged(() => YdDistanceYcStaggering);
                    break;
                case ConfigurationProperties.YdOptPositions:
                    OnPropertyChanged(() => YdOptPositions);
                    break;
                // Here the member and the property share the same name, including the Do prefix.
                case ConfigurationProperties.DoDalranixIkatPlating:
                    OnPropertyChanged(() => DoDalranixIkatPlating);
                    break;
                case ConfigurationProperties.IkatNeedleCountForSystemSplit:
                    OnPropertyChanged(() => IkatNeedleCountForSystemSplit);
                    break;
                case ConfigurationProperties.FloatBindingDistance:
                    OnPropertyChanged(() => FloatBindingDistance);
                    break;
                // AllowOneNeedlePickUp maps to CanPickUpOneNeedle.
                case ConfigurationProperties.AllowOneNeedlePickUp:
                    OnPropertyChanged(() => CanPickUpOneNeedle);
                    break;
                case ConfigurationProperties.JacquardIntarsiaStartKe:
                    OnPropertyChanged(() => JacquardIntarsiaStartKe);
                    break;
                case ConfigurationProperties.JacquardIntarsiaEndKe:
                    OnPropertyChanged(() => JacquardIntarsiaEndKe);
                    break;
                case ConfigurationProperties.JacquardBlockStartKe:
                    OnPropertyChanged(() => JacquardBlockStartKe);
                    break;
                case ConfigurationProperties.JacquardBlockEndKe:
                    OnPropertyChanged(() => JacquardBlockEndKe);
                    break;
            }

            // Runs after the switch for every event, whether or not a case matched. A new
            // EventArgs is built with the same member, and this view model becomes the sender, so
            // subscribers of ConfigurationChanged do not receive the original ConfigurationData
            // sender.
            configurationChangedEvent.FireEvent(this, new EventArgs<ConfigurationProperties>(e.Argument));
        }
    }
}
