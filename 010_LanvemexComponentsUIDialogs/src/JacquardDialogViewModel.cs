using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Linq.Expressions;
using System.Windows.Media;
using System.Xml.Linq;

using ActiproSoftware.Windows.Controls.Ribbon.Input;

using Lanvemex.Components.Business;
using Lanvemex.Components.Data;
using Lanvemex.Components.Data.IO.KnittingElements;
using Lanvemex.Components.Data.PatternData;
using Lanvemex.Components.Data.PatternData.KnittingElement;
using Lanvemex.Components.Data.PatternData.Pattern;
using Lanvemex.Components.Data.PatternData.State;
using Lanvemex.Components.Data.PatternData.Tables;
using Lanvemex.Components.Infrastructure;
using Lanvemex.Components.UI.MainWindow;
using Lanvemex.Components.UI.MainWindow.Views;
using Lanvemex.Components.UI.Services;
using Lanvemex.Components.UI.UserControls;
using Lanvemex.Components.ViewModelFactory;

namespace Lanvemex.Components.UI.Dialogs
{
    /// <summary>
    /// Presents one jacquard item at a time, keeps its colours in step with the working area and
    /// writes its settings into the inter-process store.
    /// </summary>
    [HelpTopicAttribute(HelpTopicId.Dialog_JacquardDialog)]
    public class JacquardDialogViewModel : DialogViewModelBase, IEventAggregatorConsumer<StateDataChangedMessage>
    {
        /// <summary>
        /// Never assigned; only used inside a property expression to obtain the ColorUsage property
        /// name.
        /// </summary>
        private readonly IJacquardItemViewModel dummyJacquardItem = null;

        private readonly ICreateDesignJacquard jacquardBusiness = DependencyInjectionFactory.GetInstance<ICreateDesignJacquard>();

        private IJacquardItemViewModel currentItem;

        /// <summary>
        /// Initializes a new instance of the <see cref="JacquardDialogViewModel"/> class.
        /// </summary>
        public JacquardDialogViewModel()
        {
            // Create commands
            this.CreateJacquardCommand = new ActionCommand(
                this.OnCreateJacquardCommandExecute, this.OnCreateJacquardCommandCanExecute);

            this.SelectPictureSideCommand = new ActionCommand<JacquardPictureSide>(
                this.OnSelectPictureSideCommandExecute, this.OnSelectPictureSideCommandCanExecute);

            this.ShowJacquardCommand = new ActionRibbonCommand(
                this.OnShowJacquardCommandExecute, this.OnShowJacquardCommandCanExecute);

            LanvemexCommands.InitActionRibbonCommandFromLanvemexCommand(LanvemexCommands.ShowTableJacquard, this.ShowJacquardCommand);

            // Global services
            this.ToolWindowManagerService = DependencyInjectionFactory.GetInstance<IApplicationService>().ToolWindowManagerService;
        }

        /// <summary>
        /// Gets the create jacquard command.
        /// </summary>
        /// <value>
        /// The create command.
        /// </value>
        public ActionCommand CreateJacquardCommand
        {
            get;
            private set;
        }

        /// <summary>
        /// Gets or sets the current item.
        /// </summary>
        /// <value>
        /// The current item.
        /// </value>
        public IJacquardItemViewModel CurrentItem
        {
            get
            {
                return this.currentItem;
            }

            set
            {
                // Unsubscribe
                if (this.CurrentItem != null)
                {
                    this.CurrentItem.PropertyChanged -= this.OnCurrentItemChanged;
                }

                // Take value
                this.currentItem = value;

                // Propagate value
                this.currentItem.PropertyChanged += this.OnCurrentItemChanged;

                // Keeps the selector showing the knitting element of the newly set item.
                this.JacquardKnittingElementSelector.KeyOrId = this.currentItem.IdJacquardKe;

                this.OnAutoPropertyChanged("CurrentItem");
            }
        }

        /// <summary>
        /// Gets the first color sequence controller.
        /// </summary>
        /// <value>The first color sequence controller.</value>
        public IJacquardColorSequenceController FirstColorSequenceController
        {
            get;
            private set;
        }

        /// <summary>
        /// Gets a value indicating whether this instance is kw allowed.
        /// </summary>
        /// <value>
        /// <c>true</c> if this instance is kw allowed; otherwise, <c>false</c>.
        /// </value>
        public bool IsKwAllowed
        {
            get
            {
                return AccessSecurity.IsRightGranted(SecurityRights.Kw);
            }
        }

        /// <summary>
        /// Gets the jacquard knitting element selector.
        /// </summary>
        /// <value>The jacquard knitting element selector.</value>
        public IKnittingElementSelectorController JacquardKnittingElementSelector { get; private set; }

        /// <summary>
        /// Gets the jacquard status text.
        /// </summary>
        /// <value>
        /// The jacquard status text.
        /// </value>
        public string JacquardStatusText
        {
            get
            {
                if (this.CurrentItem != null)
                {
                    // An item error takes precedence over the region check; a non-empty text
                    // disables the create command.
                    if (this.CurrentItem.ErrorState != JacquardErrorState.NoError)
                    {
                        return this.CurrentItem.JacquardStatusText;
                    }
                    else if (!this.JacquardBusiness.IsWorkingAreaInOneRegion)
                    {
                        return this.Translation["JacquardDialog_StatusText_JacquardInMultipleRegionsNotPossible"].ToString();
                    }
                }

                return string.Empty;
            }
        }

        /// <summary>
        /// Gets the jacquard use colors view model.
        /// </summary>
        /// <value>The jacquard use colors view model.</value>
        public IJacquardUseColorsViewModel JacquardUseColorsViewModel
        {
            get;
            private set;
        }

        /// <summary>
        /// Gets the jacquard use of stitch length view model.
        /// </summary>
        /// <value>The jacquard use of stitch length.</value>
        public IJacquardUseOfStitchLengthViewModel JacquardUseOfStitchLengthViewModel
        {
            get;
            private set;
        }

        /// <summary>
        /// Gets the picture side front.
        /// </summary>
        /// <value>The picture side front.</value>
        public ImageSource PictureSideFront
        {
            get
            {
                return SymbolId.PictureSideFront.GetImageSource();
            }
        }

        /// <summary>
        /// Gets the picture side front and rear.
        /// </summary>
        /// <value>The picture side front and rear.</value>
        public ImageSource PictureSideFrontAndRear
        {
            get
            {
                return SymbolId.PictureSideFrontAndBack.GetImageSource();
            }
        }

        /// <summary>
        /// Gets the picture side rear.
        /// </summary>
        /// <value>The picture side rear.</value>
        public ImageSource PictureSideRear
        {
            get
            {
                return SymbolId.PictureSideBack.GetImageSource();
            }
        }

        /// <summary>
        /// Gets the second color sequence controller.
        /// </summary>
        /// <value>The second color sequence controller.</value>
        public IJacquardColorSequenceController SecondColorSequenceController
        {
            get;
            private set;
        }

        /// <summary>
        /// Gets the select picture side command.
        /// </summary>
        /// <value>
        /// The select picture side command.
        /// </value>
        public ActionCommand<JacquardPictureSide> SelectPictureSideCommand
        {
            get;
            set;
        }

        /// <summary>
        /// Gets the open jacquard tool window command.
        /// </summary>
        /// <value>
        /// The open jacquard tool window command.
        /// </value>
        public ActionRibbonCommand ShowJacquardCommand
        {
            get;
            set;
        }

        /// <summary>
        /// Gets or sets the tool window manager service.
        /// </summary>
        /// <value>
        /// The tool window manager service.
        /// </value>
        public IToolWindowManagerService ToolWindowManagerService
        {
            get;
            set;
        }

        /// <summary>
        /// Gets or sets the state data.
        /// </summary>
        /// <value>
        /// The state data.
        /// </value>
        private IStateDataBase StateData
        {
            get;
            set;
        }

        /// <summary>
        /// Gets or sets the JacquardBusiness.
        /// </summary>
        /// <value>
        /// Jacquard business component.
        /// </value>
        private ICreateDesignJacquard JacquardBusiness
        {
            get
            {
                return this.jacquardBusiness;
            }
        }

        /// <summary>
        /// Gets or sets the jacquard table.
        /// </summary>
        /// <value>
        /// The jacquard table.
        /// </value>
        private IJacquardViewModel JacquardViewModel
        {
            get;
            set;
        }

        /// <summary>
        /// Gets or sets the pattern data.
        /// </summary>
        /// <value>
        /// The pattern data.
        /// </value>
        private IPatternData PatternData
        {
            get
            {
                return this.StateData.FindPatternData();
            }
        }

        /// <summary>
        /// Gets or sets the stitch length view model.
        /// </summary>
        /// <value>
        /// The stitch length view model.
        /// </value>
        private ITableStitchLengthViewModel StitchLengthViewModel
        {
            get;
            set;
        }

        /// <summary>
        /// Handles the specified message.
        /// </summary>
        /// <param name="message">The message.</param>
        public void Handle(StateDataChangedMessage message)
        {
            // Messages for other state data are ignored, since several documents can share the
            // event aggregator.
            if (message.StateData == this.StateData)
            {
                if (message.Kind.HasFlag(StateDataChangedMessage.ChangeKind.NeedleDataChanged)
                    || message.Kind.HasFlag(StateDataChangedMessage.ChangeKind.Refresh))
                {
                    List<Key16> currentColors = new List<Key16>(this.jacquardBusiness.GetColorsFromWorkingArea(this.CurrentItem.ColorUsage == JacquardUseColors.Suited));

                    if (currentColors != null)
                    {
                        // Colours are only re-initialised when the first sequence differs, which
                        // keeps user edits when the working area colours are unchanged.
                        if (!this.CurrentItem.EqualsColors(currentColors, JacquardColorSequenceNumber.First))
                        {
                            // update colors in view
                            this.InitColorsFromSelection(currentColors);
                        }

                        // Both controllers are always told about the current selection, even when
                        // the item colours stay the same.
                        this.FirstColorSequenceController.UpdateColorsOutOfSelection(currentColors);
                        this.SecondColorSequenceController.UpdateColorsOutOfSelection(currentColors);
                    }
                }
            }
        }

        /// <summary>
        /// Initializes the specified state data.
        /// </summary>
        /// <param name="stateData">The state data.</param>
        public void Init(IStateDataBase stateData)
        {
            // Take value
            this.StateData = stateData;
            // PatternData depends on StateData, so StateData must be set before this line.
            this.PatternDataViewModel = ViewModel.Factory.GetPatternDataViewModel(this.PatternData);

            // Init the Business layer
            this.JacquardBusiness.Init(this.StateData);

            ITableJacquard jacquardTable = this.PatternData.Tables.TableOf<ITableJacquard>(TableKind.Jacquard);

            // For a pattern element the presenter's own jacquard table replaces the pattern table.
            if (this.StateData is IPatternElementStateData)
            {
                jacquardTable = (this.StateData as IPatternElementStateData).Presenter.Tables.TableOf<ITableJacquard>(TableKind.Jacquard);
            }

            this.JacquardUseColorsViewModel = ViewModel.Factory.GetJacquardUseColorsViewModel();
            this.JacquardUseOfStitchLengthViewModel = ViewModel.Factory.GetJacquardUseOfStitchLengthViewModel();
            this.JacquardViewModel = ViewModel.Factory.GetJacquardViewModel(jacquardTable, stateData);

            this.JacquardKnittingElementSelector = DependencyInjectionFactory.GetInstance<IKnittingElementSelectorController>();
            this.JacquardKnittingElementSelector.AllowedKnittingElementTypes = new List<KnittingElementTypes>() { KnittingElementTypes.JacquardElement };
            this.JacquardKnittingElementSelector.FolderId = IoConstants.JacquardFolderId;
            this.JacquardKnittingElementSelector.SelectionChanged += this.OnJacquardKnittingElementChanged;

            this.StitchLengthViewModel = this.PatternDataViewModel.TableStitchLengthViewModel;

            // The item must exist before LoadSettings, which loads into it, and before the
            // controllers are initialised with it.
            this.CurrentItem = this.JacquardViewModel.GetJacquardItemContainer();

            this.LoadSettings();

            // The first controller offers only selectable colours and the second only required
            // colours; both share the same item.
            this.FirstColorSequenceController = DependencyInjectionFactory.GetInstance<IJacquardColorSequenceController>();
            this.FirstColorSequenceController.Init(this.PatternData.Tables, this.CurrentItem, JacquardColorSequenceControlMode.FirstColorSequence);

            this.SecondColorSequenceController = DependencyInjectionFactory.GetInstance<IJacquardColorSequenceController>();
            this.SecondColorSequenceController.Init(this.PatternData.Tables, this.CurrentItem, JacquardColorSequenceControlMode.SecondColorSequence);

            // Register events
            EventAggregator.Subscribe(this);

            // Colours are read only after subscribing, so a working area change that arrives now
            // triggers a further refresh.
            Key16[] currentColors = this.jacquardBusiness.GetColorsFromWorkingArea(this.CurrentItem.ColorUsage == JacquardUseColors.Suited).ToArray(); 
            this.InitColorsFromSelection(currentColors);

            this.FirstColorSequenceController.UpdateColorsOutOfSelection(currentColors);
            this.SecondColorSequenceController.UpdateColorsOutOfSelection(currentColors);
        }

        /// <summary>
        /// Gets the pattern data view model.
        /// </summary>
        /// <value>
        /// The pattern data view model.
        /// </value>
        public IPatternDataViewModel PatternDataViewModel
        {
            get;
            private set;
        }

        /// <summary>
        /// Cleans up this instance.
        /// </summary>
        public override void Cleanup()
        {
            // Cleanup assumes Init has run; the controllers and selector are created only there.
            this.FirstColorSequenceController.Cleanup();
            this.SecondColorSequenceController.Cleanup();

            this.JacquardKnittingElementSelector.SelectionChanged -= this.OnJacquardKnittingElementChanged;
            this.JacquardKnittingElementSelector.Cleanup();

            if (this.CurrentItem != null)
            {
                this.CurrentItem.PropertyChanged -= this.OnCurrentItemChanged;
                this.CurrentItem.Cleanup();
            }

            base.Cleanup();
        }

        /// <summary>
        /// Saves the config.
        /// </summary>
        public void SaveSettings()
        {
            // The latest schema is loaded so the saved XML always matches the current format.
            IStorageSchema schema =  DependencyInjectionFactory.GetInstance<IStorageSchema>();
            schema.LoadLatestSchema();

            var jacquardForSaving = this.CurrentItem.Save(
                schema,
                new XElement("JaquardDialogConfig")).ToString();
            
            var interProcess = DependencyInjectionFactory.GetInstance<IInterProcessData>();
            interProcess.SetJacquardDialogConfig(jacquardForSaving);
        }

        /// <summary>
        /// Loads the settings.
        /// </summary>
        public void LoadSettings()
        {
            var interProcess = DependencyInjectionFactory.GetInstance<IInterProcessData>();

            var jacquardForLoading = interProcess.GetJacquardDialogConfig();

            // With no stored config the item keeps the values from GetJacquardItemContainer.
            if (!string.IsNullOrEmpty(jacquardForLoading))
            {
                var jacquardElement = XElement.Parse(jacquardForLoading);

                // Load can replace values without raising a change for each one, so assigning the
                // item to itself re-runs the setter: it resubscribes, syncs the knitting element
                // selector and raises the CurrentItem change.
                this.CurrentItem.Load(jacquardElement);

                // Re-subscribe
                this.CurrentItem = this.CurrentItem;
            }
        }

        /// <summary>
        /// On jacquard dialog ok.
        /// </summary>
        /// <returns></returns>
        protected override bool OnOk()
        {
            return true;
        }

        /// <summary>
        /// Called when [open jacquard tool window command can execute].
        /// </summary>
        private bool OnShowJacquardCommandCanExecute(object obj)
        {
            ICheckableCommandParameter parameter = obj as ICheckableCommandParameter;

            if (parameter == null)
            {
                return true;
            }

            // The checked state is reset first so the button stays unchecked when no tool window
            // exists.
            parameter.IsChecked = false;

            if (this.ToolWindowManagerService.ExistToolWindowParameterTableJacquard())
            {
                IToolWindowParameterTableJacquard toolWindow = this.ToolWindowManagerService.GetToolWindowParameterTableJacquard();
                parameter.IsChecked = toolWindow != null && toolWindow.IsOpen;
            }

            // Marks the parameter handled so the ribbon takes this checked state.
            parameter.Handled = true;

            return true;
        }

        /// <summary>
        /// Called when [open jacquard tool window command execute].
        /// </summary>
        private void OnShowJacquardCommandExecute()
        {
            this.ToolWindowManagerService.GetToolWindowParameterTableJacquard()?.Open();
        }

        private bool OnSelectPictureSideCommandCanExecute(JacquardPictureSide pictureSide)
        {
            switch (pictureSide)
            {
                case JacquardPictureSide.Front:
                    return this.CurrentItem.IsPictureSideFrontEnable;

                case JacquardPictureSide.Back:
                    return this.CurrentItem.IsPictureSideBackEnable;

                case JacquardPictureSide.FrontAndBack:
                    return this.CurrentItem.IsPictureSideFrontAndBackEnable;

                // Unknown picture sides can never be selected.
                default:
                    return false;
            }
        }

        private void OnSelectPictureSideCommandExecute(JacquardPictureSide pictureSide)
        {
            this.CurrentItem.PictureSide = pictureSide;
        }

        /// <summary>
        /// Called when [current item changed].
        /// </summary>
        /// <param name="sender">The sender.</param>
        /// <param name="e">The <see cref="System.ComponentModel.PropertyChangedEventArgs" /> instance containing the event data.</param>
        private void OnCurrentItemChanged(object sender, PropertyChangedEventArgs e)
        {
            // Only a change of colour usage reloads the colours, because it switches between all
            // working area colours and the selection.
            if (Property.ChangedValidation(e.PropertyName, Property.NameOf(() => this.dummyJacquardItem.ColorUsage)))
            {
                var newColors = this.jacquardBusiness.GetColorsFromWorkingArea(this.CurrentItem.ColorUsage == JacquardUseColors.Suited);
                this.InitColorsFromSelection(newColors);
            }
        }

        /// <summary>
        /// Determines whether [is activate jacquard command can execute] [the specified object].
        /// </summary>
        /// <param name="obj">The object.</param>
        /// <returns></returns>
        private bool OnCreateJacquardCommandCanExecute(object obj)
        {
            // Raised here because the status depends on the item and the working area without its
            // own change notifications, and CanExecute is requeried often.
            this.OnPropertyChanged(() => this.JacquardStatusText);

            return string.IsNullOrEmpty(this.JacquardStatusText);
        }

        /// <summary>
        /// Draws the create jacquard command.
        /// </summary>
        private void OnCreateJacquardCommandExecute()
        {
            // Do it!
            using (new TransactionBlock(TransactionId.StateData_DrawingJacquard))
            {
                // Drawing runs inside one transaction so it can be undone as a single step.
                this.JacquardBusiness.DrawJacquardToWorkingArea(this.CurrentItem.Item, true);
            }

            // Settings are saved before the item is replaced so the new item starts with the
            // values just drawn.
            this.SaveSettings();

            // Cleanup
            this.CurrentItem.Cleanup();

            // Create a new item
            this.CurrentItem = this.JacquardViewModel.GetJacquardItemContainer();

            this.LoadSettings();

            // The controllers still point at the old, cleaned-up item until they are updated.
            this.FirstColorSequenceController.Update(this.CurrentItem);
            this.SecondColorSequenceController.Update(this.CurrentItem);
        }

        /// <summary>
        /// Called when [jacquard knitting element changed].
        /// </summary>
        /// <param name="sender">The sender.</param>
        /// <param name="e">The <see cref="UnionKeyOrId" /> instance containing the event data.</param>
        private void OnJacquardKnittingElementChanged(object sender, UnionKeyOrId? e)
        {
            // A null selection leaves the item's knitting element unchanged.
            if (e.HasValue)
            {
                this.CurrentItem.IdJacquardKe = e.Value;
            }
        }

        /// <summary>
        /// Initializes the colors of the current item from the selected colors.
        /// </summary>
        /// <param name="selectedColors">The selected colors.</param>
        private void InitColorsFromSelection(IEnumerable<Key16> selectedColors)
        {
            // A null colour set leaves the item and the controllers untouched.
            if (selectedColors != null)
            {
                this.CurrentItem.InitColorsFromSelection(new List<Key16>(selectedColors));
                this.FirstColorSequenceController.Update(this.CurrentItem);
                this.SecondColorSequenceController.Update(this.CurrentItem);
            }
        }
    }
}
