/*
 * Builds the view-model tree for one pattern data object: a view model per design region, plus
 * configuration, machine, shape, knitting-element, pattern-element and colour-related table view
 * models, created in the constructor from the pattern's data. Once subscribed to the event
 * aggregator, it routes state, Sintral, technic-state, output-window and floating-shape messages
 * either to the matching region view model or to every region. Region additions and removals in
 * the design state data are mirrored into DesignRegionItems through the UI-thread helpers. Each
 * region's configuration changes feed the stitch-length usage flags of the stitch-length table.
 */
using System;
using System.Collections.ObjectModel;
using System.Linq;
using Lanvemex.Components.Business;
using Lanvemex.Components.Data.PatternData.Machine;
using Lanvemex.Components.Data.PatternData.Start;
using Lanvemex.Components.Infrastructure;
using Lanvemex.Components.UI;
using Lanvemex.Components.Data.PatternData.Pattern;
using Lanvemex.Components.Data.PatternData.Config;
using Lanvemex.Components.Data.PatternData.State;
using Lanvemex.Components.Data.PatternData.Tables;
using Lanvemex.ExtensionMethods;

namespace Lanvemex.Components.ViewModelFactory
{
    public class PatternDataViewModel : TablePresenterViewModel, IPatternDataViewModel,
                                        IEventAggregatorConsumer<StateDataChangedMessage>,
                                        IEventAggregatorConsumer<SintralDataChangedMessage>,
                                        IEventAggregatorConsumer<TechnicStateDataChangedMessage>,
                                        IEventAggregatorConsumer<OutputWindowMessage>,
                                        IEventAggregatorConsumer<FloatingShapeChangedMessage>
    {
        /// <summary>
        /// Backing store for CurrentRegionChanged; the event's add and remove accessors forward to
        /// it, and SetRegionAsCurrent fires it.
        /// </summary>
        private readonly UiWeakEvent currentRegionChangedUiWeakEvent = new UiWeakEvent();
        private readonly UiWeakEvent startDataChangedUiWeakEvent = new UiWeakEvent();

        /// <summary>
        /// Order matters here: UpdateStitchLengthUsage reads the region configurations built by
        /// InitRegions and writes to TableStitchLengthViewModel, so it runs after both InitRegions
        /// and InitTables.
        /// </summary>
        public PatternDataViewModel(IPatternData patternData)
            : base(patternData, TableDataPresenterType.PatternData, false)
        {
            PatternData = patternData;

            DesignRegionItems = new AsyncObservableCollection<IDesignRegionViewModel>();
            InitRegions();
            // Read-only wrapper over DesignRegionItems, so later additions and removals on the
            // inner collection show through it.
            DesignRegionViewModelCollection = new ReadOnlyObservableCollection<IDesignRegionViewModel>(DesignRegionItems);

            PatternElementViewModel = new PatternElementContainerViewModel(PatternData);

            MachineViewModel = ViewModel.Factory.GetMachineViewModel(PatternData.MachineData);

            ConfigurationViewModel = new ConfigurationViewModel(this, PatternData.Configuration);
            ConfigurationViewModel.ConfigurationChanged += OnConfigurationChanged;

            InitTables();
            UpdateStitchLengthUsage();

            TableYarnToColorAssignmentViewModel = new YarnToColorAssignmentViewModel(PatternData.Tables.TableOf<ITableYarnToColorAssignment>(TableKind.YarnToColorAssignment), this);
            TableColorViewModel = ViewModel.Factory.GetColorViewModel(PatternData.Tables.TableOf<ITableColor>(TableKind.Color));
            TableMultiSystemColorViewModel = ViewModel.Factory.GetMultiSystemColorViewModel(PatternData.Tables.TableOf<ITableMultiSystemColor>(TableKind.MultiSystemColor));
            TableYarnCarrierViewModel = ViewModel.Factory.GetYarnCarrierViewModel(PatternData.Tables.TableOf<ITableYarnCarrier>(TableKind.YarnCarrier));
            TablePlatingColorViewModel = ViewModel.Factory.GetPlatingColorViewModel(PatternData.Tables.TableOf<ITablePlatingColor>(TableKind.PlatingColor));
            // The plating, multi-system and yarn carrier view models must already exist, because
            // they are handed to the colour view model as additional information.
            TableColorViewModel.AddAdditionalInfomations(TablePlatingColorViewModel);
            TableColorViewModel.AddAdditionalInfomations(TableMultiSystemColorViewModel);
            TableColorViewModel.AddAdditionalInfomations(TableYarnCarrierViewModel);

            // The shape view model is also registered with the factory against PatternData.Shapes,
            // which requires ViewModel.Factory to be the concrete Factory type for the cast to
            // succeed.
            ShapeDataViewModel = new ShapeDataViewModel(this, PatternData.Shapes);
            ((Factory)ViewModel.Factory).AddViewModel((ShapeDataViewModel)ShapeDataViewModel, PatternData.Shapes);

            KnittingElementViewModel = ViewModel.Factory.GetKnittingElementViewModel();

            // The knitting element presenter is attached only when this pattern is the global
            // top-level data presenter.
            if (DependencyInjectionFactory.GetInstance<IGlobalStatus>().TopLevelDataPresenter == PatternData)
            {
                ((KnittingElementViewModel)KnittingElementViewModel).UseKnittingElementPresenter(PatternData);
            }
        }

        public ConfigurationViewModel ConfigurationViewModel { get; private set; }

        public AsyncObservableCollection<IDesignRegionViewModel> DesignRegionItems { get; private set; }

        public ReadOnlyObservableCollection<IDesignRegionViewModel> DesignRegionViewModelCollection { get; private set; }

        public IKnittingElementViewModel KnittingElementViewModel { get; private set; }

        public IMachineViewModel MachineViewModel { get; private set; }

        public IPatternData PatternData { get; private set; }

        public IPatternElementContainerViewModel PatternElementViewModel { get; private set; }

        public IShapeDataViewModel ShapeDataViewModel { get; private set; }

        public IColorViewModel TableColorViewModel { get; private set; }

        public IMultiSystemColorViewModel TableMultiSystemColorViewModel { get; private set; }

        public IPlatingColorViewModel TablePlatingColorViewModel { get; private set; }
                
        public IYarnCarrierViewModel TableYarnCarrierViewModel { get; private set; }                

        public IYarnToColorAssignmentViewModel TableYarnToColorAssignmentViewModel { get; private set; }  

        public event EventHandler<EventArgs<IDesignRegionViewModel>> CurrentRegionChanged
        {
            add { currentRegionChangedUiWeakEvent.Add(value); }
            remove { currentRegionChangedUiWeakEvent.Remove(value); }
        }

        public event EventHandler<EventArgs<IDesignRegionViewModel, StartDataRefProperties>> DesignRegionStartDataChanged
        {
            add { startDataChangedUiWeakEvent.Add(value); }
            remove { startDataChangedUiWeakEvent.Remove(value); }
        }

        /// <summary>
        /// Matches by reference on the region data that is the floating form item's source; a
        /// message for a region not held here is ignored.
        /// </summary>
        public void Handle(FloatingShapeChangedMessage message)
        {
            var itm = DesignRegionItems.OfType<DesignRegionViewModel>().FirstOrDefault(itm2 => itm2.RegionData == message.FloatingFormItem.SourceRegion);

            if (itm != null)
            {
                itm.HandleFloatingShapeChangedMessage(message);
            }
        }

        public void Handle(OutputWindowMessage message)
        {
            // The message content is not read: any output-window message makes every region
            // recompute its technic state.
            DesignRegionItems.OfType<DesignRegionViewModel>().ForEach(itm => itm.UpdateTechnicState());
        }

        public void Handle(SintralDataChangedMessage message)
        {
            var itm = DesignRegionItems.OfType<DesignRegionViewModel>().FirstOrDefault(itm2 => itm2.Id == message.Id);

            if (itm != null)
            {
                itm.HandleSintralDataChangeMessage(message);
            }
        }

        /// <summary>
        /// Kind is a flag set, so one message can both add and remove regions and also carry
        /// floating-shape or CnC-start changes. Add and remove handling applies only to this
        /// pattern's own design state data, while the final forwarding applies to every message.
        /// </summary>
        public void Handle(StateDataChangedMessage message)
        {
            if (message.StateData == PatternData.DesignStateData)
            {
                if (message.Kind.HasFlag(StateDataChangedMessage.ChangeKind.RegionAdded))
                {
                    foreach (var region in PatternData.DesignStateData.Regions)
                    {
                        // A region gets a view model only if none already wraps it, so repeated
                        // RegionAdded messages create no duplicates.
                        if (DesignRegionItems.OfType<DesignRegionViewModel>().All(itm => itm.RegionData != region))
                        {
                            var l = new DesignRegionViewModel(this, region);
                            l.ConfigurationViewModel.ConfigurationChanged += OnConfigurationChanged;
                            Factory.AddSyncToUiThread(DesignRegionItems, l);
                            UpdateStitchLengthUsage();
                        }
                    }
                }

                if (message.Kind.HasFlag(StateDataChangedMessage.ChangeKind.RegionRemoved))
                {
                    // ToList takes a snapshot because removal changes DesignRegionItems during the
                    // loop; items with null RegionData are never removed here.
                    foreach (var region in DesignRegionItems.OfType<DesignRegionViewModel>().Where(itm => itm.RegionData != null).ToList())
                    {
                        if (PatternData.DesignStateData.Regions.All(itm => itm != region.RegionData))
                        {
                            region.Cleanup();
                            region.ConfigurationViewModel.ConfigurationChanged -= OnConfigurationChanged;
                            Factory.RemoveSyncToUiThread(DesignRegionItems, region);
                            UpdateStitchLengthUsage();
                        }
                    }

                    // When no region is left visible, the region with the highest Index is made
                    // visible; for example, with hidden indices 0, 1 and 2, index 2 is shown.
                    if (DesignRegionItems.Any() && DesignRegionItems.All(itm => itm.IsVisible == false))
                    {
                        var maxPosition = DesignRegionItems.Max(itm => itm.Index);

                        var currentRegion = DesignRegionItems.FirstOrDefault(itm => itm.Index == maxPosition);

                        if (currentRegion != null)
                        {
                            currentRegion.IsVisible = true;
                        }
                    }
                }
            }

            if (message.Kind.HasFlag(StateDataChangedMessage.ChangeKind.FloatingShapeChanged) || message.Kind.HasFlag(StateDataChangedMessage.ChangeKind.IsStartOfCnC))
            {
                DesignRegionItems.OfType<DesignRegionViewModel>().ForEach(d => d.HandleStateDataChangeMessage(message));
            }
        }

        public void Handle(TechnicStateDataChangedMessage message)
        {
            var itm = DesignRegionItems.OfType<DesignRegionViewModel>().FirstOrDefault(itm2 => itm2.TechnicState == message.TechnicState);

            if (itm != null)
            {
                itm.HandleTechnicDataChangedMessage(message);
            }
        }

        /// <summary>
        /// Each child is cleaned up, each region's ConfigurationChanged handler is detached, and
        /// the event aggregator unsubscription happens before the base cleanup.
        /// </summary>
        public override void Cleanup()
        {
            if (PatternElementViewModel != null)
            {
                PatternElementViewModel.Cleanup();
            }

            TableStitchLengthViewModel.Cleanup();

            TableYarnViewModel.Cleanup();
            TableYarnToColorAssignmentViewModel.Cleanup();
            TableColorViewModel.Cleanup();
            TableMultiSystemColorViewModel.Cleanup();
            TableYarnCarrierViewModel.Cleanup();
            TablePlatingColorViewModel.Cleanup();

            ShapeDataViewModel.Cleanup();
            MachineViewModel.Cleanup();
            KnittingElementViewModel.Cleanup();

            foreach (var item in DesignRegionItems.OfType<DesignRegionViewModel>())
            {
                item.Cleanup();
                item.ConfigurationViewModel.ConfigurationChanged -= OnConfigurationChanged;
            }

            EventAggregator.Unsubscribe(this);

            base.Cleanup();
        }

        public override void OnLanguageChanged()
        {
            if (PatternElementViewModel != null)
            {
                PatternElementViewModel.OnLanguageChanged();
            }

            TableStitchLengthViewModel.OnLanguageChanged();

            TableYarnViewModel.OnLanguageChanged();
            TableYarnToColorAssignmentViewModel.OnLanguageChanged();
            TableColorViewModel.OnLanguageChanged();
            TableMultiSystemColorViewModel.OnLanguageChanged();
            TableYarnCarrierViewModel.OnLanguageChanged();
            TablePlatingColorViewModel.OnLanguageChanged();

            ShapeDataViewModel.OnLanguageChanged();
            MachineViewModel.OnLanguageChanged();
            KnittingElementViewModel.OnLanguageChanged();
            TableCycleViewModel.OnLanguageChanged();

            base.OnLanguageChanged();
        }

        /// <summary>
        /// Re-raises a region's start-data change with the region attached, so subscribers learn
        /// which region changed.
        /// </summary>
        internal void FireStartDataChangedEvent(DesignRegionViewModel parentViewModel, EventArgs<StartDataRefProperties> eventArgs)
        {
            startDataChangedUiWeakEvent.FireEvent(this, new EventArgs<IDesignRegionViewModel, StartDataRefProperties>(parentViewModel, eventArgs.Argument));
        }

        /// <summary>
        /// First refreshes every region's ability to change visibility. Then, if the current region
        /// is now hidden, the visible region with the highest Index becomes current. Example:
        /// current index 3 is hidden and indices 0 and 2 are visible, so index 2 becomes current.
        /// </summary>
        internal void OnChangeVisibility()
        {
            DesignRegionItems.OfType<DesignRegionViewModel>().ForEach(itm => itm.UpdateCanChangeVisible());

            var currentRegion = DesignRegionItems.FirstOrDefault(itm => itm.IsCurrentRegion);

            if (currentRegion != null)
            {
                if (currentRegion.IsVisible == false)
                {
                    var visibleRegions = DesignRegionItems.Where(itm => itm.IsVisible).ToList();
                    if (visibleRegions.Any())
                    {
                        var maxPosition = visibleRegions.Max(itm => itm.Index);

                        var newCurrentRegion = DesignRegionItems.FirstOrDefault(itm => itm.Index == maxPosition);

                        if (newCurrentRegion != null)
                        {
                            newCurrentRegion.IsCurrentRegion = true;
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Does nothing if the region is already current. Otherwise it stores the id in the state
        /// data and recomputes IsCurrentRegion on every region, so only regions with that id stay
        /// marked. It then fires CurrentRegionChanged with null arguments.
        /// </summary>
        internal void SetRegionAsCurrent(DesignRegionViewModel designRegionViewModel)
        {
            if (PatternData.DesignStateData.CurrentRegionId != designRegionViewModel.Id)
            {
                PatternData.DesignStateData.CurrentRegionId = designRegionViewModel.Id;

                DesignRegionItems.OfType<DesignRegionViewModel>().ForEach(itm =>
                {
                    itm.IsCurrentRegion = itm.Id == PatternData.DesignStateData.CurrentRegionId;
                });

                currentRegionChangedUiWeakEvent.FireEvent(this, null);
            }
        }

        /// <summary>
        /// Overrides the base behaviour with an empty body, so this class sets no base information.
        /// </summary>
        protected override void SetBaseInformation()
        {
        }

        /// <summary>
        /// Regions are wrapped in reverse of their order in the state data. Each region's
        /// configuration changes are hooked before it is added.
        /// </summary>
        private void InitRegions()
        {
            foreach (IDesignRegionData i in PatternData.DesignStateData.Regions.Reverse())
            {
                DesignRegionViewModel l = new DesignRegionViewModel(this, i);
                l.ConfigurationViewModel.ConfigurationChanged += OnConfigurationChanged;
                DesignRegionItems.Add(l);
            }

            // A stored current id is used when set; if no region carries that id, no region is
            // marked current.
            if (PatternData.DesignStateData.CurrentRegionId != Guid.Empty)
            {
                var currentRegion = DesignRegionItems.FirstOrDefault(itm => itm.Id == PatternData.DesignStateData.CurrentRegionId);
                if (currentRegion != null)
                {
                    currentRegion.IsCurrentRegion = true;
                }
            }
            else
            {
                // Without a stored id, the region with the highest Index becomes current. With no
                // regions, FirstOrDefault never runs its predicate, so Max is never evaluated on
                // an empty collection.
                var currentRegion = DesignRegionItems.FirstOrDefault(itm => itm.Index == DesignRegionItems.Max(itm2 => itm2.Index));

                if (currentRegion != null)
                {
                    currentRegion.IsCurrentRegion = true;
                }
            }

            // Subscription comes last, so messages are handled only after the initial regions
            // exist.
            EventAggregator.Subscribe(this);
        }

        /// <summary>
        /// Only a change to StitchLengthInMM triggers a recount; other configuration properties are
        /// ignored.
        /// </summary>
        private void OnConfigurationChanged(object sender, EventArgs<ConfigurationProperties> e)
        {
            ConfigurationProperties setting = e.Argument;

            if (setting == ConfigurationProperties.StitchLengthInMM)
            {
                UpdateStitchLengthUsage();
            }
        }

        /// <summary>
        /// Sets two independent flags: whether at least one region uses millimetres and whether at
        /// least one does not. Once a flag is true it is not re-evaluated. Example: regions using
        /// mm and NP give true and true; only mm regions give true and false; no regions give false
        /// and false.
        /// </summary>
        private void UpdateStitchLengthUsage()
        {
            bool anyInMM = false;
            bool anyInNP = false;

            foreach (var item in DesignRegionItems)
            {
                if (!anyInMM)
                {
                    anyInMM = item.ConfigurationViewModel.IsStitchLengthInMM;
                }

                if (!anyInNP)
                {
                    anyInNP = !item.ConfigurationViewModel.IsStitchLengthInMM;
                }
            }

            TableStitchLengthViewModel.AnyRegionUseStitchLengthMm = anyInMM;
            TableStitchLengthViewModel.AnyRegionUseStitchLengthNp = anyInNP;
        }
    }
}
