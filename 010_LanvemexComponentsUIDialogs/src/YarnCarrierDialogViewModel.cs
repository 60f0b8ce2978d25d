/*
 * Backs a tabbed dialog whose five pages are built lazily from the dependency container the first
 * time their tab is selected. The constructor reads the global top-level presenter, which is
 * either pattern data or pattern element data, to pick the region, configuration, machine and
 * tables. InitializeControls must run next: it may start an awaited auto-expand update, and it
 * blocks a progress dialog on a ManualResetEvent until ContinueInitWhenExpanded has refreshed the
 * tables and fed the shared uiYarnCarriersData object. Messages that name this instance's machine,
 * configuration, color table or expanded state trigger refreshes, and Cleanup sets isDisposed so
 * late messages and the async continuation stop early.
 */
using Lanvemex.Components.Business;
using Lanvemex.Components.Data;
using Lanvemex.Components.Data.PatternData.Machine;
using Lanvemex.Components.Data.PatternData.Pattern;
using Lanvemex.Components.Data.PatternData.PatternElement;
using Lanvemex.Components.Data.PatternData.State;
using Lanvemex.Components.Data.PatternData.Tables;
using Lanvemex.Components.Infrastructure;
using Lanvemex.Components.Technic;
using Lanvemex.Components.UI.UserControls;
using System;
using System.Linq;
using System.Threading;

#pragma warning disable S3358

namespace Lanvemex.Components.UI.Dialogs
{
    using Lanvemex.Components.Data.PatternData.Config;

    /// <summary>
    /// Each of the four message handlers compares the message payload by reference with objects
    /// captured in InitializeDialogView, so messages for other patterns or machines are ignored.
    /// </summary>
    [HelpTopicAttribute(HelpTopicId.Dialog_YarnCarrier)]
    public class YarnCarrierDialogViewModel : DialogViewModelBase,
                                              IEventAggregatorConsumer<MachineChangedMessage>,
                                              IEventAggregatorConsumer<ConfigurationDataChangedMessage>,
                                              IEventAggregatorConsumer<TableDataChangedMessage>,
                                              IEventAggregatorConsumer<StateDataChangedMessage>
    {
        #region Fields (private)
        /// <summary>
        /// Shared state object handed to four of the five pages and to InitializeControls; its
        /// ReplaceColorOfMovedYcRegionHandler event is routed to ReplaceColorOfMovedYcRegion.
        /// </summary>
        private IYarnCarriersData uiYarnCarriersData;
        /// <summary>
        /// Null in recolor mode, and also when no region in the design state matches the current
        /// region id.
        /// </summary>
        private IDesignRegionData activeRegion;
        private IConfigurationData configuration;
        private IExpandedStateData expandedState;
        /// <summary>
        /// Set first thing in Cleanup; the handlers and the code after the await in
        /// CheckOrUpdateExpandedState check it so they do not touch fields that Cleanup has nulled.
        /// </summary>
        private bool isDisposed;
        private IMachineData mcData;
        private IPatternData patternData;
        private IPatternElementData patternElementData;
        private bool isTabSenKnittingAreasEnabled;
        private bool isTabYlrEnabled;
        /// <summary>
        /// Starts at -1 so that assigning 0 in InitializeDialogView counts as a change and builds
        /// the first page.
        /// </summary>
        private int selectedTab = -1;
        private ITableDataPresenter tablePresenter;
        private IAvailableYarnsAndCarrires userControlAvailableYarnsAndCarriersPage;
        private ISenKnittingAreas userControlKnittingAreasPage;
        private ITandemYlr userControlTandemYlrPage;
        private IYarnCarriersTechnicConfiguration userControlYarnCarriersTechnicConfigurationPage;
        private IYdConfigurationControl userControlYdConfigurationPage;
        /// <summary>
        /// Created only when an auto-expand update is started, signalled when initialization ends,
        /// and closed and nulled by InitializeControls after the progress dialog returns.
        /// </summary>
        private ManualResetEvent initializeDone;
        #endregion Fields (private)

        /// <summary>
        /// SelectedTab casts its int to this enum, so the values must match the tab positions; any
        /// other number falls to the default branch of IsPageInitialized and builds no page.
        /// </summary>
        private enum TabIndex
        {
            AvailableYarnsAndCarrires = 0,
            YarnCarriersTechnicConfiguration = 1,
            SenKnittingAreas = 2,
            TandemYlr = 3,
            YdConfigurationControl = 4,
        }

        #region Constructors
        /// <summary>
        /// Subscription comes after InitializeDialogView, so the handlers compare messages against
        /// a machine, configuration and presenter that are already resolved.
        /// </summary>
        public YarnCarrierDialogViewModel()
        {
            this.uiYarnCarriersData = DependencyInjectionFactory.GetInstance<IYarnCarriersData>();

            this.InitializeDialogView();

            EventAggregator.Subscribe(this);
        }
        #endregion Constructors

        /// <summary>
        /// CheckOrUpdateExpandedState is async void and runs synchronously up to its first await,
        /// so initializeDone already exists here when an update was started. The progress dialog
        /// then blocks on WaitOne until the method signals. If the update finished synchronously,
        /// the event is already set and the wait returns at once.
        /// </summary>
        public void InitializeControls()
        {
            CheckOrUpdateExpandedState();

            if (this.initializeDone != null)
            {
                var dlg = DependencyInjectionFactory.GetInstance<IProgressBarDialog>();
                dlg.ToDo = () => this.initializeDone.WaitOne();
                dlg.DoModal(Dialog);
                dlg.Cleanup();
                // Closing and nulling the event means a second call skips the progress dialog.
                this.initializeDone?.Close();
                this.initializeDone = null;
            }
        }

        #region Properties
        public IDesignRegionData ActiveRegion
        {
            get => this.activeRegion;
            set
            {
                // Unlike the page properties, this setter raises no change notification.
                if (this.activeRegion != value)
                {
                    this.activeRegion = value;
                }
            }
        }
        public System.Windows.Controls.ContentControl AvailableYarnsAndCarriersPage
        {
            get => this.userControlAvailableYarnsAndCarriersPage as System.Windows.Controls.ContentControl;
            // A value that does not implement the page interface is stored as null, even though
            // the inequality check let it through.
            set
            {
                if (this.userControlAvailableYarnsAndCarriersPage != value)
                {
                    this.userControlAvailableYarnsAndCarriersPage = value as IAvailableYarnsAndCarrires;
                    this.OnAutoPropertyChanged(nameof(AvailableYarnsAndCarriersPage));
                }
            }
        }
        public int SelectedTab
        {
            get => this.selectedTab;
            set
            {
                if (this.selectedTab != value)
                {
                    // Negative input is stored as 0, so a view resetting the tab to -1 selects the
                    // first tab. The page is built before the notification is raised, so the bound
                    // content is already set when the view reacts.
                    this.selectedTab = value >= 0 ? value : 0;

                    if (!this.IsPageInitialized((TabIndex)this.selectedTab))
                        this.InitializePage((TabIndex)this.selectedTab);

                    this.OnPropertyChanged();
                }
            }
        }
        public System.Windows.Controls.ContentControl SenKnittingAreasPage
        {
            get => this.userControlKnittingAreasPage as System.Windows.Controls.ContentControl;
            set
            {
                if (this.userControlKnittingAreasPage != value)
                {
                    this.userControlKnittingAreasPage = value as ISenKnittingAreas;
                    this.OnAutoPropertyChanged(nameof(SenKnittingAreasPage));
                }
            }
        }
        public bool IsTabSenKnittingAreasEnabled
        {
            get => this.isTabSenKnittingAreasEnabled;
            set
            {
                if (this.isTabSenKnittingAreasEnabled != value)
                {
                    this.isTabSenKnittingAreasEnabled = value;
                    this.OnAutoPropertyChanged(nameof(IsTabSenKnittingAreasEnabled));
                }
            }
        }
        public bool IsTabYlrEnabled
        {
            get => this.isTabYlrEnabled;
            set
            {
                if (this.isTabYlrEnabled != value)
                {
                    this.isTabYlrEnabled = value;
                    this.OnAutoPropertyChanged(nameof(IsTabYlrEnabled));
                }
            }
        }
        public System.Windows.Controls.ContentControl TandemYlrPage
        {
            get => this.userControlTandemYlrPage as System.Windows.Controls.ContentControl;
            set
            {
                if (this.userControlTandemYlrPage != value)
                {
                    this.userControlTandemYlrPage = value as ITandemYlr;
                    this.OnAutoPropertyChanged(nameof(TandemYlrPage));
                }
            }
        }
        public System.Windows.Controls.ContentControl YarnCarrierTechnicConfigurationPage
        {
            get => this.userControlYarnCarriersTechnicConfigurationPage as System.Windows.Controls.ContentControl;
            set
            {
                if (this.userControlYarnCarriersTechnicConfigurationPage != value)
                {
                    this.userControlYarnCarriersTechnicConfigurationPage = value as IYarnCarriersTechnicConfiguration;
                    this.OnAutoPropertyChanged(nameof(YarnCarrierTechnicConfigurationPage));
                }
            }
        }
        public System.Windows.Controls.ContentControl YdConfigurationControlPage
        {
            get => this.userControlYdConfigurationPage as System.Windows.Controls.ContentControl;
            set
            {
                if (this.userControlYdConfigurationPage != value)
                {
                    this.userControlYdConfigurationPage = value as IYdConfigurationControl;
                    this.OnAutoPropertyChanged(nameof(YdConfigurationControlPage));
                }
            }
        }

        /// <summary>
        /// Set only in InitializeDialogView, when the pattern-element presenter has more than one
        /// region or recolors all regions.
        /// </summary>
        internal bool IsInRecolorMode { get; private set; }

        private bool IsCheckStateDataDone { get; set; }

        private bool IsInitializeDone { get; set; }

        /// <summary>
        /// IsInitializeDone is set at the end of InitializeDialogView. IsCheckStateDataDone is set
        /// either in ContinueInitWhenExpanded or on the disposed early exit of
        /// CheckOrUpdateExpandedState.
        /// </summary>
        public bool AreDataInitialized => this.IsInitializeDone && this.IsCheckStateDataDone;
        #endregion

        #region Methods (public)
        /// <summary>
        /// isDisposed is raised before anything is nulled so that in-flight handlers and the
        /// awaited update stop. The expanded state is taken off the update queue only in pattern
        /// mode, mirroring the enqueue in CheckOrUpdateExpandedState, and the event is unhooked
        /// before its source is cleaned up. Only three objects get ICleanup; the rest are just
        /// dereferenced.
        /// </summary>
        public override void Cleanup()
        {
            this.isDisposed = true;

            if (this.patternData != null && this.expandedState != null)
            {
                DependencyInjectionFactory.GetInstance<IExpandedStateUpdater>()
                    .RemoveExpandedStateFromUpdateQueue(this.expandedState);
            }

            uiYarnCarriersData.ReplaceColorOfMovedYcRegionHandler -= OnReplaceColorOfMovedYcRegion;

            (this.uiYarnCarriersData as ICleanup)?.Cleanup();
            (this.userControlAvailableYarnsAndCarriersPage as ICleanup)?.Cleanup();
            (this.userControlYdConfigurationPage as ICleanup)?.Cleanup();

            this.uiYarnCarriersData = null;
            this.userControlAvailableYarnsAndCarriersPage = null;
            this.userControlYdConfigurationPage = null;
            this.userControlKnittingAreasPage = null;
            this.userControlTandemYlrPage = null;
            this.userControlYarnCarriersTechnicConfigurationPage = null;
            this.patternData = null;
            this.patternElementData = null;
            this.activeRegion = null;
            this.expandedState = null;
            this.tablePresenter = null;
            this.configuration = null;
            this.mcData = null;

            base.Cleanup();
        }
        #endregion Methods (public)

        /// <summary>
        /// Accepts the dialog with no validation or extra work here.
        /// </summary>
        protected override bool OnOk()
        {
            return true;
        }

        #region Event Handlers
        /// <summary>
        /// Any change to the captured machine re-evaluates which of the two tandem-related tabs is
        /// enabled.
        /// </summary>
        public void Handle(MachineChangedMessage message)
        {
            if (this.isDisposed)
                return;

            // check if is my machine
            if (this.mcData != null && message.MachineData == this.mcData)
            {
                this.UpdateStateSenAndYlrTab();
            }
        }

        public void Handle(ConfigurationDataChangedMessage message)
        {
            if (this.isDisposed)
                return;

            // check if is my configuration
            if (this.configuration != null && message.Configuration == this.configuration)
            {
                this.UpdateStateSenAndYlrTab();
            }
        }

        /// <summary>
        /// Reacts only when the changed table is this presenter's color table and at least one
        /// changed key lies in 65 to 128 inclusive. For example, keys 70 or 128 trigger the
        /// refresh, while 64 or 129 alone do not.
        /// </summary>
        public void Handle(TableDataChangedMessage multiMessage)
        {
            if (this.isDisposed)
                return;

            if (this.tablePresenter != null && multiMessage.Table is ITableColor &&
                multiMessage.Table == this.tablePresenter.Tables.TableOf<ITableColor>(TableKind.Color))
            {
                if (multiMessage.Messages.Any(x => x.Key.Key >= 65 &&
                                                   x.Key.Key <= 128))
                {
                    this.UpdateYcTable();
                }
            }
        }

        /// <summary>
        /// Needs an active region. It refreshes when the changed state is the cached expanded state
        /// in pattern mode, or on any state message whenever the region has a recolor pattern
        /// element.
        /// </summary>
        public void Handle(StateDataChangedMessage e)
        {
            if (this.isDisposed)
                return;

            if (this.activeRegion != null)
            {
                if ((this.patternData != null && e.StateData is IExpandedStateData && e.StateData == this.expandedState) ||
                    this.activeRegion.RecolorPatternElement != null)
                {
                    this.UpdateYcTable();
                    this.UpdateFpmTable();
                }
            }
        }
        #endregion Event Handlers

        /// <summary>
        /// Only pattern mode with a region and no cached expanded state does anything here. A
        /// region without an expanded state is first expanded by running the Update.xml workflow
        /// through the auto-expand process on a snapshot of the region. The region's expanded state
        /// is then queued once and cached. In every path that gets past the await,
        /// ContinueInitWhenExpanded runs unless the dialog was disposed meanwhile.
        /// </summary>
        private async void CheckOrUpdateExpandedState()
        {
            if (this.expandedState == null && this.activeRegion != null && this.patternData != null)
            {
                if (this.activeRegion.ExpandedState == null)
                {
                    var technicalProcessingService = DependencyInjectionFactory.GetInstance<ITechnicalProcessing>();
                    technicalProcessingService.InstanceId = InstanceIdentification.YarnCarriersDialog;
                    technicalProcessingService.PatternData = this.patternData;
                    technicalProcessingService.Region = this.activeRegion;
                    technicalProcessingService.LoadWorkflow(ApplicationSettings.Directories.TechnicalWorkflowDirectory +
                                                             "Update.xml");

                    var dataSnapshot = DependencyInjectionFactory.GetInstance<IDataSnapshot>();
                    dataSnapshot.SetInitial(this.activeRegion);
                    // The region is copied because Cleanup nulls activeRegion while the update is
                    // awaited.
                    var region = this.activeRegion;
                    // The event is created before the await so that it exists when control returns
                    // to InitializeControls.
                    this.initializeDone = new ManualResetEvent(false);
                    await technicalProcessingService.AutoExpandProcess.Update(this.activeRegion, dataSnapshot);

                    if (this.isDisposed)
                    {
                        var expandedStateUpdater = DependencyInjectionFactory.GetInstance<IExpandedStateUpdater>();

                        if (region.ExpandedState != null &&
                            expandedStateUpdater.IsExpandedStateInUpdatedQueue(region.ExpandedState))
                        {
                            expandedStateUpdater.RemoveExpandedStateFromUpdateQueue(region.ExpandedState);
                        }

                        // The flag is marked and the event is signalled so that the blocked
                        // progress dialog still returns, even though the rest of initialization is
                        // skipped.
                        this.IsCheckStateDataDone = true;
                        this.initializeDone.Set();
                        return;
                    }
                }

                var expandedStateUpdaterInstance = DependencyInjectionFactory.GetInstance<IExpandedStateUpdater>();

                // The queue check prevents a double enqueue; Cleanup removes the state again.
                if (this.activeRegion.ExpandedState != null &&
                    !expandedStateUpdaterInstance.IsExpandedStateInUpdatedQueue(this.activeRegion.ExpandedState))
                {
                    expandedStateUpdaterInstance.AddExpandedStateToUpdateQueue(this.activeRegion.ExpandedState);
                }

                if (this.expandedState == null)
                {
                    this.expandedState = this.activeRegion.ExpandedState;
                }
            }

            // In pattern-element mode the expansion block is skipped and initialization continues
            // directly.
            this.ContinueInitWhenExpanded();

            this.initializeDone?.Set();
        }

        /// <summary>
        /// Yc used-flags are refreshed before the invalid-assignment check and the Fpm update. The
        /// handler is removed and then added, so repeated calls leave exactly one subscription. The
        /// shared data is initialized last, with true as the first argument when there is no
        /// pattern data, and Guid.Empty when there is no region.
        /// </summary>
        private void ContinueInitWhenExpanded()
        {
            this.UpdateYcTable();
            this.CheckForInvalidYcAssignements();
            this.UpdateFpmTable();

            this.IsCheckStateDataDone = true;

            // update state and ylr tab
            this.UpdateStateSenAndYlrTab();

            this.uiYarnCarriersData.ReplaceColorOfMovedYcRegionHandler -= OnReplaceColorOfMovedYcRegion;
            this.uiYarnCarriersData.ReplaceColorOfMovedYcRegionHandler += OnReplaceColorOfMovedYcRegion;

            // Reads all four tables through tablePresenter with no null check, unlike
            // UpdateFpmTable.
            this.uiYarnCarriersData.InitializeControls(this.patternData == null,
                this.tablePresenter.Tables.TableOf<ITableYc>(TableKind.Yc),
                this.tablePresenter.Tables.TableOf<ITableYcTrack>(TableKind.YcTrack),
                this.tablePresenter.Tables.TableOf<ITableColor>(TableKind.Color),
                this.tablePresenter.Tables.TableOfRef<ITableRefGlobalSintralFunctionCall>(TableKind.GlobalSintralFunctionCall),
                this.configuration, this.mcData, this.activeRegion?.Id  ?? Guid.Empty);
        }

        #region Methods (private)
        /// <summary>
        /// Pattern data takes the region matching its current region id. A pattern element with
        /// several regions, or one set to recolor all regions, enters recolor mode with no region.
        /// A single-region element whose presenter is a pattern takes that pattern's current
        /// region, but patternData and patternElementData stay null; configuration and machine then
        /// come from that region and its source state.
        /// </summary>
        private void InitializeDialogView()
        {
            var ds = DependencyInjectionFactory.GetInstance<IGlobalStatus>();
            this.tablePresenter = ds.TopLevelDataPresenter as ITableDataPresenter;

            this.patternData = ds.TopLevelDataPresenter as IPatternData;
            if (this.patternData != null)
            {
                this.ActiveRegion = this.patternData.DesignStateData.Regions
                    .FirstOrDefault(regionItem => regionItem.Id == this.patternData.DesignStateData.CurrentRegionId);
            }
            else
            {
                var pelm = ds.TopLevelDataPresenter as IPatternElementData;
                if (pelm.StateData.Regions.Count() > 1 || pelm.IsRecolorAllRegions)
                {
                    this.patternElementData = pelm;
                    // single pattern element: current region is empty
                    this.ActiveRegion = null;
                    this.IsInRecolorMode = true;
                }
                else if (pelm?.Presenter is IPatternData patternDatax)
                {
                    this.ActiveRegion = patternDatax.DesignStateData.Regions
                        .FirstOrDefault(regionItem => regionItem.Id == patternDatax.DesignStateData.CurrentRegionId);
                }
            }

            if (this.activeRegion != null)
            {
                this.configuration = this.activeRegion.Configuration;
            }
            else if (this.patternElementData != null)
            {
                // In recolor mode the configuration comes from the element's parent pattern.
                this.configuration = ((IPatternData)this.patternElementData.Presenter).Configuration;
            }

            if (this.patternData != null)
            {
                this.mcData = this.patternData.MachineData;
            }
            else if (this.activeRegion != null)
            {
                this.mcData = this.activeRegion.SourceState.FindMachineData();
            }
            else
            {
                // Reached only when there is neither pattern data nor a region; the machine is
                // then found from the parent pattern's design state.
                this.mcData = ((IPatternData)this.patternElementData.Presenter).DesignStateData.FindMachineData();
            }

            // This is a change from -1, so it builds the first page through the SelectedTab
            // setter.
            this.SelectedTab = 0;
            this.IsInitializeDone = true;
        }

        /// <summary>
        /// Each case creates its page only if it is still absent, wires it to shared data or
        /// tables, and assigns it through the public property so that the view is notified.
        /// </summary>
        private void InitializePage(TabIndex tabIndex)
        {
            switch (tabIndex)
            {
                case TabIndex.AvailableYarnsAndCarrires:
                    if (this.userControlAvailableYarnsAndCarriersPage == null)
                    {
                        var availableYarnsAndCarrires = DependencyInjectionFactory.GetInstance<IAvailableYarnsAndCarrires>();
                        availableYarnsAndCarrires.DataPresenter = this.tablePresenter;

                        // The region's configuration is used when there is a region, the stored
                        // configuration in recolor mode, and otherwise none is set.
                        if (this.activeRegion != null)
                        {
                            availableYarnsAndCarrires.Configuration = this.activeRegion.Configuration;
                        }
                        else if (this.patternElementData != null)
                        {
                            availableYarnsAndCarrires.Configuration = this.configuration;
                        }

                        availableYarnsAndCarrires.YarnCarriersControlData = this.uiYarnCarriersData;
                        this.AvailableYarnsAndCarriersPage = availableYarnsAndCarrires as System.Windows.Controls.ContentControl;
                    }
                    break;
                case TabIndex.YarnCarriersTechnicConfiguration:
                    if (this.userControlYarnCarriersTechnicConfigurationPage == null)
                    {
                        var yarnCarriersTechnicConfiguration = DependencyInjectionFactory.GetInstance<IYarnCarriersTechnicConfiguration>();
                        yarnCarriersTechnicConfiguration.YarnCarriersControlData = this.uiYarnCarriersData;
                        this.YarnCarrierTechnicConfigurationPage = yarnCarriersTechnicConfiguration as System.Windows.Controls.ContentControl;
                    }
                    break;
                case TabIndex.SenKnittingAreas:
                    if (this.userControlKnittingAreasPage == null)
                    {
                        var senKnittingAreas = DependencyInjectionFactory.GetInstance<ISenKnittingAreas>();
                        senKnittingAreas.SenKnittingAreaControlData = this.uiYarnCarriersData;
                        this.SenKnittingAreasPage = senKnittingAreas as System.Windows.Controls.ContentControl;
                    }
                    break;
                case TabIndex.TandemYlr:
                    if (this.userControlTandemYlrPage == null)
                    {
                        var tandemYlr = DependencyInjectionFactory.GetInstance<ITandemYlr>();
                        tandemYlr.TandemYlrControlData = this.uiYarnCarriersData;
                        this.TandemYlrPage = tandemYlr as System.Windows.Controls.ContentControl;
                    }
                    break;

                case TabIndex.YdConfigurationControl:
                    if (this.userControlYdConfigurationPage == null)
                    {
                        var ydConfigurationControl = DependencyInjectionFactory.GetInstance<IYdConfigurationControl>();

                        // Unlike the other pages, this one is wired to the Yc and Ydi tables and
                        // the machine rather than to the shared data object.
                        ydConfigurationControl.TableYc = this.tablePresenter.Tables.TableOf<ITableYc>(TableKind.Yc);
                        ydConfigurationControl.TableYd = this.tablePresenter.Tables.TableOf<ITableYdi>(TableKind.Ydi);
                        ydConfigurationControl.MachineData = this.mcData;

                        this.YdConfigurationControlPage = ydConfigurationControl as System.Windows.Controls.ContentControl;
                    }                    
                    break;


            }
        }

        /// <summary>
        /// Values outside the enum return true, so the SelectedTab setter never calls
        /// InitializePage for them.
        /// </summary>
        private bool IsPageInitialized(TabIndex tabIndex)
        {
            switch (tabIndex)
            {
                case TabIndex.AvailableYarnsAndCarrires:
                    return this.userControlAvailableYarnsAndCarriersPage != null;
                
                case TabIndex.YarnCarriersTechnicConfiguration:
                    return this.userControlYarnCarriersTechnicConfigurationPage != null;
                
                case TabIndex.SenKnittingAreas:
                    return this.userControlKnittingAreasPage != null;

                case TabIndex.TandemYlr:
                    return this.userControlTandemYlrPage != null;

                case TabIndex.YdConfigurationControl:
                    return this.userControlYdConfigurationPage != null;
            }

            return true;
        }

        private void OnReplaceColorOfMovedYcRegion(object sender, ReplaceColorOfMovedYcEventArgs e)
        {
            this.ReplaceColorOfMovedYcRegion(e.SourceYarnCarrierColor, e.TargetYarnCarrierColor, e.IsCombine);
        }

        /// <summary>
        /// The target state is chosen in priority order: the pattern's design state, then the
        /// region's recolor element state, then the element's own state. Only the first match is
        /// used, and nothing happens if there is no match or no service.
        /// </summary>
        private void ReplaceColorOfMovedYcRegion(Key16 sourceYarnCarrierColor, Key16 targetYarnCarrierColor, bool combine = false)
        {
            IReplaceColors replaceColorsService = DependencyInjectionFactory.GetInstance<IReplaceColors>();

            if (replaceColorsService != null)
            {
                if (this.patternData != null)
                {
                    replaceColorsService.State = this.patternData.DesignStateData;
                    replaceColorsService.ReplaceColorOfMovedYc(sourceYarnCarrierColor, targetYarnCarrierColor, combine);
                }
                else if (this.activeRegion?.RecolorPatternElement != null)
                {
                    replaceColorsService.State = this.activeRegion.RecolorPatternElement.StateData;
                    replaceColorsService.ReplaceColorOfMovedYc(sourceYarnCarrierColor, targetYarnCarrierColor, combine);
                }
                else if (this.patternElementData != null)
                {
                    replaceColorsService.State = this.patternElementData.StateData;
                    replaceColorsService.ReplaceColorOfMovedYc(sourceYarnCarrierColor, targetYarnCarrierColor, combine);
                }
            }
        }

        /// <summary>
        /// Recomputes the color parameter table from the color table, but only when the presenter
        /// exists and both tables are present.
        /// </summary>
        private void UpdateFpmTable()
        
        {
            if (this.tablePresenter != null)
            {
                var tableColor = this.tablePresenter.Tables.TableOf<ITableColor>(TableKind.Color);
                var tableColParam = this.tablePresenter.Tables.TableOf<ITableColorParameter>(TableKind.ColorParameter);

                if (tableColor != null && tableColParam != null)
                {
                    var service = DependencyInjectionFactory.GetInstance<ITableColorParameterUpdater>();
                    service.Update(tableColor, tableColParam);
                }
            }
        }

        /// <summary>
        /// Truth table: with UseComb on, both tabs are disabled. With tandem available and enabled,
        /// only the Ylr tab is on. Otherwise only the Sen tab is on. Without a machine, both flags
        /// stay as they were.
        /// </summary>
        private void UpdateStateSenAndYlrTab()
        {
            if (this.mcData != null)
            {
                bool useComb = this.configuration != null && this.configuration.UseComb;
                bool isSenAvailable = this.mcData.Attrib.Tandem.IsAvailable;
                bool isSenEnabled = this.mcData.Attrib.Tandem.IsEnabled;

                if (useComb)
                {
                    // workaround: if useComb is true both controls will disturb each other
                    this.IsTabSenKnittingAreasEnabled = false;
                    this.IsTabYlrEnabled = false;
                }
                else
                {
                    if (isSenAvailable && isSenEnabled)
                    {
                        // tandem is available and enabled! disable tab sen-knitting areas
                        this.IsTabSenKnittingAreasEnabled = false;
                        this.IsTabYlrEnabled = true;

                    }
                    else
                    {
                        this.IsTabSenKnittingAreasEnabled = true;
                        this.IsTabYlrEnabled = false;
                    }
                }
            }
        }

        /// <summary>
        /// Branch order matters: pattern mode passes true, element mode passes the parent pattern's
        /// configuration (null if the presenter is not a pattern), and otherwise the region's
        /// recolor element is checked with the stored configuration.
        /// </summary>
        private void UpdateYcTable()
        {
            // prepare "Used"-Flag for Ycs
            var updateUserFlagChecker = DependencyInjectionFactory.GetInstance<IUsedFlagChecker>();

            if (this.patternData != null)
            {
                updateUserFlagChecker.CheckYcTableOfPattern(this.patternData, true);
            }
            else if (this.patternElementData != null)
            {
                var parentPattern = this.patternElementData.Presenter as IPatternData;
                updateUserFlagChecker.CheckYcTableOfPattern(this.patternElementData, parentPattern?.Configuration);
            }
            else if (this.activeRegion.RecolorPatternElement != null)
            {
                updateUserFlagChecker.CheckYcTableOfPattern(this.activeRegion.RecolorPatternElement, this.configuration);
            }
        }

        /// <summary>
        /// Runs once during initialization; invalid assignments found in the Yc table are moved to
        /// the magazine instead of being reported.
        /// </summary>
        private void CheckForInvalidYcAssignements()
        {
            var ycDependencies = DependencyInjectionFactory.GetInstance<IYarnCarrierDependencies>();
            var tableYc = this.tablePresenter.Tables.TableOf<ITableYc>(TableKind.Yc);

            if (ycDependencies != null && ycDependencies.HasInvalidYarnCarrierAssigned(tableYc))
            {
                ycDependencies.MoveInvalidYarnCarrierToMagazine(tableYc);
            }
        }
        #endregion Methods (private)
    }
}
