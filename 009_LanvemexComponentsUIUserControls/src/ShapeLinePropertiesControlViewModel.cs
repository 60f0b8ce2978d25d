/*
 * Tracks the global Telrozo selection of shape lines and sub-lines, reduces it to a single main
 * line, and exposes that line's effective curve length, title, commands and sub-controllers to a
 * properties panel. The constructor subscribes to both selection lists and to the grading
 * properties, then synchronizes once so an existing selection shows immediately. Each selection
 * change flows through SynchronizeSelectedShapeLineWithGlobalStatus into UpdateDataFromSelection,
 * which assigns SelectedTableItemShapeLineViewModel. The first non-null assignment lazily builds
 * the attribute, curve parameter and table controllers in Init. The attribute tab reported by the
 * attribute controller decides which apply and copy commands are returned, and Cleanup detaches
 * the event handlers.
 */
using System;

using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using Lanvemex.Components.Business;
using Lanvemex.Components.Data.PatternData.Grading;
using Lanvemex.Components.Data.PatternData.Shape;
using Lanvemex.Components.Infrastructure;
using Lanvemex.Components.UI.Services;
using Lanvemex.Components.ViewModelFactory;

namespace Lanvemex.Components.UI.UserControls
{
    /// <summary>
    /// View model for visualization of the distorted area of a ShapeLINE curve.
    /// </summary>
    [HelpTopic(HelpTopicId.Control_ShapeLineProperties)]
    public class ShapeLinePropertiesControlViewModel : ViewModelBase
    {
        /// <summary>
        /// Set only at the end of Init. The sub-controllers are built for the first selected line
        /// and then reused for every later line.
        /// </summary>
        private bool isInitialized;
        /// <summary>
        /// Backing field. The property setter moves the ItemChanged subscription whenever this
        /// changes.
        /// </summary>
        private ITableItemShapeLineViewModel selectedTableItemShapeLineViewModel;
        private ShapeLineAttributeCurrentTab shapeLineAttributeCurrentTab;

        /// <summary>
        /// Initializes a new instance of the <see cref="ShapeLinePropertiesControlViewModel" /> class.
        /// </summary>
        public ShapeLinePropertiesControlViewModel()
        {
            // The as-cast yields null when the top-level presenter is not shape data, and that
            // value is passed to the factory unchanged.
            var patternData = this.GlobalStatus.TopLevelDataPresenter as IShapeData;
            this.ShapeDataViewModel = ViewModel.Factory.GetShapeDataViewModel(patternData);
            // Only the UserInputUnit change is handled, so the curve length can be reformatted in
            // cm or inch.
            this.ShapeDataViewModel.GradingDataViewModel.GradingPropertiesDataViewModel.ItemChanged += this.OnGradingPropertiesDataViewModelChanged;
            // Main lines and sub-lines feed the same handler, so selecting only a sub-line still
            // shows its main line.
            this.GlobalStatus.TelrozoSelectionService.SelectedShapeLineViewModels.SelectedItemsChanged += this.OnSelectedShapeLinesChanged;
            this.GlobalStatus.TelrozoSelectionService.SelectedShapeSubLineViewModels.SelectedItemsChanged += this.OnSelectedShapeLinesChanged;
            // Initial pass so a selection that existed before this view model was created is shown
            // at once.
            this.SynchronizeSelectedShapeLineWithGlobalStatus();
        }

        /// <summary>
        /// Gets the NavigateBackwardCommand.
        /// </summary>
        public ActionRibbonCommand NavigateBackwardCommand
        {
            get
            {
                return this.GlobalStatus.TelrozoSelectionService.NavigateBackwardCommand;
            }
        }

        /// <summary>
        /// Gets the NavigateForwardCommand.
        /// </summary>
        public ActionRibbonCommand NavigateForwardCommand
        {
            get
            {
                return this.GlobalStatus.TelrozoSelectionService.NavigateForwardCommand;
            }
        }

        /// <summary>
        /// Gets the NavigateMirroredCommand.
        /// </summary>
        public ActionRibbonCommand NavigateMirroredCommand
        {
            get
            {
                return this.GlobalStatus.TelrozoSelectionService.NavigateMirroredCommand;
            }
        }

        /// <summary>
        /// Gets the CopyAttributesToMirroredShapeLineCommand.
        /// </summary>
        public ActionRibbonCommand CopyAttributesToMirroredShapeLineCommand
        {
            get
            {
                // The copy command depends on the tab. DependedShapeMarks and any other value
                // return null, so no command is bound.
                switch (this.ShapeLineAttributeCurrentTab)
                {
                    case ShapeLineAttributeCurrentTab.Attribute:
                        return this.GlobalStatus.TelrozoSelectionService.CopyShapeLineAttributesToMirroredShapeLineCommand;
                    case ShapeLineAttributeCurrentTab.ShapeMark:
                        return this.GlobalStatus.TelrozoSelectionService.CopyShapeMarkLineDependedToMirroredShapeLineCommand;
                    default:
                        return null;
                }
            }
        }

        /// <summary>
        /// Gets ViewController for the parameter view.
        /// </summary>
        public ICurveParameterController CurveParameterController { get; private set; }

        /// <summary>
        /// Gets the current effective region curve length.
        /// </summary>
        public string EffectiveCurveLength
        {
            get
            {
                if (this.SelectedTableItemShapeLineViewModel != null)
                {
                    // The length is stored in cm and converted only for display. The unit setting
                    // also picks the number of decimals and the unit label.
                    var isInputInCm = this.ShapeDataViewModel.GradingDataViewModel.GradingPropertiesDataViewModel.IsInputInCm;
                    var length = this.SelectedTableItemShapeLineViewModel.EffectiveCurveLengthInCm;
                    if (!isInputInCm)
                    {
                        length = length / 2.54;
                    }

                    // Example: 25.4 cm shown in inches becomes 10, rounded to 2 decimals, giving
                    // "10". 12.25 cm shown in cm rounds away from zero to "12.3". The invariant
                    // culture plus the Replace keep '.' as the decimal separator.
                    var showedLength = Math.Round(length, isInputInCm ? 1 : 2, MidpointRounding.AwayFromZero).ToString(CultureInfo.InvariantCulture).Replace(',', '.');
                    return this.Translation["ShapeLineProperties_EffectiveCurveLength"] + " " + showedLength + " " + this.Translation[isInputInCm ? "OptionsDlgGradingControl_RadioButton_Cm" : "OptionsDlgGradingControl_RadioButton_Inch"];
                }

                // With no single line selected, the label is empty rather than showing a zero
                // length.
                return string.Empty;
            }
        }

        /// <summary>
        /// Gets a value indicating whether the commands are visible.
        /// </summary>
        public bool IsCommandsVisible
        {
            get
            {
                // Only the tabs that have apply and copy commands in the command getters show the
                // command area.
                switch (this.ShapeLineAttributeCurrentTab)
                {
                    case ShapeLineAttributeCurrentTab.Attribute:
                    case ShapeLineAttributeCurrentTab.ShapeMark:
                        return true;
                    case ShapeLineAttributeCurrentTab.DependedShapeMarks:
                    default:
                        return false;
                }
            }
        }

        /// <summary>
        /// Gets a value indicating whether IsShapeLineSelected.
        /// </summary>
        public bool IsShapeLineSelected
        {
            get
            {
                return this.SelectedTableItemShapeLineViewModel != null;
            }
        }

        /// <summary>
        /// Gets or sets the selected ShapeLine.
        /// </summary>
        public ITableItemShapeLineViewModel SelectedTableItemShapeLineViewModel
        {
            get
            {
                return this.selectedTableItemShapeLineViewModel;
            }

            set
            {
                // The equality guard makes reassigning the same line a no-op, so the ItemChanged
                // handler is never attached twice.
                if (this.SelectedTableItemShapeLineViewModel != value)
                {
                    // The handler is moved from the old line to the new one, so only the current
                    // line's length changes raise notifications.
                    if (this.selectedTableItemShapeLineViewModel != null)
                    {
                        this.selectedTableItemShapeLineViewModel.ItemChanged -= this.OnShapeLinesChanged;
                    }

                    this.selectedTableItemShapeLineViewModel = value;
                    if (this.selectedTableItemShapeLineViewModel != null)
                    {
                        this.selectedTableItemShapeLineViewModel.ItemChanged += this.OnShapeLinesChanged;
                    }

                    // Runs after the field is assigned because Init reads the selected line. The
                    // field starts as null and the setter acts only on a change, so Init always
                    // receives a non-null line.
                    if (this.isInitialized == false)
                    {
                        this.Init();
                    }

                    // Only main lines are handed to the curve parameter controller. On the first
                    // selection the line is passed to Init and then again here.
                    if (value != null && value.IsMainLine)
                    {
                        this.CurveParameterController.UseTableItemShapeLine(this.SelectedTableItemShapeLineViewModel);
                    }

                    // Both derived properties depend on the selected line, so they are re-raised
                    // after every change.
                    this.OnPropertyChanged(() => this.EffectiveCurveLength);
                    this.OnPropertyChanged(() => this.IsShapeLineSelected);
                }
            }
        }

        /// <summary>
        /// Gets or sets a value indicating whether ShapeDataViewModel.
        /// </summary>
        public IShapeDataViewModel ShapeDataViewModel { get; set; }

        /// <summary>
        /// Gets ViewController for the ShapeLine attributes.
        /// </summary>
        public IShapeLineAttributeController ShapeLineAttributeController { get; private set; }

        /// <summary>
        /// Gets or sets the ShapeLineAttributeCurrentTab.
        /// </summary>
        public ShapeLineAttributeCurrentTab ShapeLineAttributeCurrentTab
        {
            get
            {
                return this.shapeLineAttributeCurrentTab;
            }

            set
            {
                // The guard skips notifications for an unchanged tab. Both command getters and the
                // visibility flag derive from the tab, so all three are re-raised.
                if (this.ShapeLineAttributeCurrentTab != value)
                {
                    this.shapeLineAttributeCurrentTab = value;
                    this.OnAutoPropertyChanged(nameof(this.ShapeLineAttributeCurrentTab));
                    this.OnPropertyChanged(() => this.UpdateShapeLineInOtherSizesCommand);
                    this.OnPropertyChanged(() => this.CopyAttributesToMirroredShapeLineCommand);
                    this.OnPropertyChanged(() => this.IsCommandsVisible);
                }
            }
        }

        /// <summary>
        /// Gets the ShowShapeLineDetailsViewCommand.
        /// </summary>
        public ActionRibbonCommand ShowShapeLineDetailsViewCommand
        {
            get
            {
                // Resolved from the dependency injection container on each read rather than
                // cached.
                return DependencyInjectionFactory.GetInstance<IApplicationService>().ToolWindowManagerService.ShowShapeLineDetailsViewCommand;
            }
        }

        /// <summary>
        /// Gets or sets a value indicating whether SingleShapeViewModel.
        /// </summary>
        public ISingleShapeViewModel SingleShapeViewModel { get; set; }

        /// <summary>
        /// Gets the view controller for the curvature analysis view.
        /// </summary>
        public Tables.ITableShapeLineController TableShapeLineController { get; private set; }

        /// <summary>
        /// Gets the title.
        /// </summary>
        public string Title
        {
            get
            {
                // Example: fabric piece "Front" on the right half gives "Front - " followed by the
                // translated right text. Without a fabric piece only the side text remains, and
                // with no selection the title is empty.
                var title = string.Empty;
                //// Order: [FP Description] - [Left/Right]
                if (this.SelectedTableItemShapeLineViewModel != null)
                {
                    if (this.SelectedTableItemShapeLineViewModel.SingleShapeViewModel?.FabricPieceViewModel != null)
                    {
                        title += this.SelectedTableItemShapeLineViewModel.SingleShapeViewModel.FabricPieceViewModel.Description;
                        title += " - ";
                    }

                    // Every location other than RightHalf is labelled as the left part.
                    if (this.SelectedTableItemShapeLineViewModel.LineLocationForMainLine == LineLocation.RightHalf)
                    {
                        title += this.Translation["ShapeLineProperties_Title_Part_Right"].ToString();
                    }
                    else
                    {
                        title += this.Translation["ShapeLineProperties_Title_Part_Left"].ToString();
                    }
                }

                return title;
            }
        }

        /// <summary>
        /// Gets the GlobalStatus.
        /// </summary>
        public IGlobalStatus GlobalStatus { get; } = DependencyInjectionFactory.GetInstance<IGlobalStatus>();

        /// <summary>
        /// Gets the UpdateShapeLineInOtherSizesCommand.
        /// </summary>
        public ActionRibbonCommand UpdateShapeLineInOtherSizesCommand
        {
            get
            {
                switch (this.ShapeLineAttributeCurrentTab)
                {
                    case ShapeLineAttributeCurrentTab.Attribute:
                        return this.GlobalStatus.TelrozoSelectionService.ApplyShapeLineAttributesInOtherSizesCommand;
                    case ShapeLineAttributeCurrentTab.ShapeMark:
                        return this.GlobalStatus.TelrozoSelectionService.ApplyShapeMarkLineDependedInOtherSizesCommand;
                    default:
                        return null;
                }
            }
        }

        /// <summary>
        /// Grading property changes other than the input unit are ignored.
        /// </summary>
        private void OnGradingPropertiesDataViewModelChanged(object sender, EventArgs<GradingPropertiesDataProperties> e)
        {
            var propertyName = e.Argument;
            switch (propertyName)
            {
                case GradingPropertiesDataProperties.UserInputUnit:
                    this.OnPropertyChanged(() => this.EffectiveCurveLength);
                    break;
                default:
                    break;
            }
        }

        /// <summary>
        /// Only a change of the selected line's effective curve length affects this view model.
        /// </summary>
        private void OnShapeLinesChanged(object sender, EventArgs<TableItemShapeLineViewModelProperties> e)
        {
            var property = e.Argument;
            switch (property)
            {
                case TableItemShapeLineViewModelProperties.EffectiveCurveLengthInCm:
                    this.OnPropertyChanged(() => this.EffectiveCurveLength);
                    break;
                default:
                    break;
            }
        }

        /// <summary>
        /// Cleans up all resources.
        /// </summary>
        public override void Cleanup()
        {
            // The null-conditional covers the case where no line was ever selected and Init never
            // ran.
            this.CurveParameterController?.Cleanup();
            // Detaches from the current line, mirroring the subscription made in the setter.
            if (this.selectedTableItemShapeLineViewModel != null)
            {
                this.selectedTableItemShapeLineViewModel.ItemChanged -= this.OnShapeLinesChanged;
            }

            // Removes the same two selection handlers the constructor added.
            this.GlobalStatus.TelrozoSelectionService.SelectedShapeLineViewModels.SelectedItemsChanged -= this.OnSelectedShapeLinesChanged;
            this.GlobalStatus.TelrozoSelectionService.SelectedShapeSubLineViewModels.SelectedItemsChanged -= this.OnSelectedShapeLinesChanged;
            base.Cleanup();
        }

        /// <summary>
        /// Callback for <see cref="IApplicationService.LanguageChanged"/>.
        /// </summary>
        public override void OnLanguageChanged()
        {
            // The title and the length label both contain translated text, so both are raised
            // again for the new language.
            this.OnTitleChanged();
            this.OnPropertyChanged(() => this.EffectiveCurveLength);
            base.OnLanguageChanged();
        }

        /// <summary>
        /// Supplies the container for property action methods.
        /// </summary>
        public void ResolveActions()
        {
        }

        /// <summary>
        /// The event lets the owning controller relay its own Title, and the property notification
        /// updates direct bindings.
        /// </summary>
        protected virtual void OnTitleChanged()
        {
            this.TitleChanged?.Invoke(this, EventArgs.Empty);
            this.OnPropertyChanged(() => this.Title);
        }
        /// <summary>
        /// Builds the three sub-controllers for the first selected line, all in Telrozo mode, and
        /// shares the shape data and single shape view models between them.
        /// </summary>
        private void Init()
        {
            this.SingleShapeViewModel = this.SelectedTableItemShapeLineViewModel.SingleShapeViewModel;
            this.ShapeLineAttributeController = DependencyInjectionFactory.GetInstance<IShapeLineAttributeController>();
            this.ShapeLineAttributeController.Init(this.ShapeDataViewModel, isTelrozo: true);
            // Subscribed after Init because the controller shown in this program forwards this
            // event to the view model it creates in Init.
            this.ShapeLineAttributeController.SelectedTabIndexChanged += this.OnShapeLineAttributeSelectedTabIndexChanged;
            this.CurveParameterController = DependencyInjectionFactory.GetInstance<ICurveParameterController>();
            this.CurveParameterController.Init(isTelrozo: true, tableItemShapeLineViewModel: this.SelectedTableItemShapeLineViewModel, singleShapeViewModel: this.SingleShapeViewModel);
            this.TableShapeLineController = DependencyInjectionFactory.GetInstance<Tables.ITableShapeLineController>();
            this.TableShapeLineController.Init(this.ShapeDataViewModel, this.SingleShapeViewModel, this.SelectedTableItemShapeLineViewModel);

            // The controllers are created after construction, so bindings are told to read them
            // now.
            this.OnPropertyChanged(() => this.CurveParameterController);
            this.OnPropertyChanged(() => this.TableShapeLineController);
            this.OnPropertyChanged(() => this.ShapeLineAttributeController);
            this.isInitialized = true;
        }

        /// <summary>
        /// The attribute controller reports tab switches here. The property setter then updates the
        /// commands and the visibility flag.
        /// </summary>
        private void OnShapeLineAttributeSelectedTabIndexChanged(object sender, EventArgs<ShapeLineAttributeCurrentTab> e)
        {
            this.ShapeLineAttributeCurrentTab = e.Argument;
        }

        private void OnSelectedShapeLinesChanged(object sender, EventArgs<IEnumerable<ITableItemShapeLineViewModel>> eventArgs)
        {
            this.SynchronizeSelectedShapeLineWithGlobalStatus();
        }

        private void SynchronizeSelectedShapeLineWithGlobalStatus()
        {
            // Builds a new list so main-line and sub-line selections can be merged without
            // altering the service's collections.
            var selectedShapeLineViewModels = new List<ITableItemShapeLineViewModel>(this.GlobalStatus.TelrozoSelectionService.SelectedShapeLineViewModels.SelectedItems);
            selectedShapeLineViewModels.AddRange(this.GlobalStatus.TelrozoSelectionService.SelectedShapeSubLineViewModels.SelectedItems);
            this.UpdateDataFromSelection(selectedShapeLineViewModels);
        }

        private void UpdateDataFromSelection(IList<ITableItemShapeLineViewModel> selectedShapeLineViewModels)
        {
            // Example: a selection of main line A, a sub-line of A and a sub-line of B starts with
            // [A], then adds B, which gives two lines and clears the selection. Two sub-lines of A
            // alone yield [A] and select A.
            var shapeLines = new List<ITableItemShapeLineViewModel>(selectedShapeLineViewModels.Where(c => c.IsMainLine));
            // GroupBy on the item itself removes duplicate main lines. Contains then skips main
            // lines that were already selected directly.
            foreach (var mainLine in selectedShapeLineViewModels.Where(c => !c.IsMainLine).Select(c => c.GetMainLine()).GroupBy(item => item).Select(group => group.Key))
            {
                if (!shapeLines.Contains(mainLine))
                {
                    shapeLines.Add(mainLine);
                }
            }

            // Exactly one resulting main line is shown. An empty or multiple selection clears the
            // panel.
            if (shapeLines.Count == 1)
            {
                var shapeLine = shapeLines.FirstOrDefault();
                // If the single entry is null, the current selection is kept rather than cleared.
                if (shapeLine != null)
                {
                    this.SelectedTableItemShapeLineViewModel = shapeLine;
                }
            }
            else
            {
                this.SelectedTableItemShapeLineViewModel = null;
            }

            // Raised on every selection event, even when the selected line did not change, because
            // the title text depends on the selection.
            this.OnTitleChanged();
        }

        /// <summary>
        /// Occurs on title change.
        /// </summary>
        public event EventHandler TitleChanged;
    }
}
