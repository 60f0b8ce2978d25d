/*
 * Edits the fill, border, element type and height-stepping settings of one shape element through a
 * view model that the panel binds to. Most properties read from and write to the wrapped
 * IShapeElementViewModel or its ShapeElementFillOptionsViewModel. A fill-option write that changes
 * something publishes a ShapeEditorChangeInfoMessage; a type or stepping write runs a business
 * call inside a TransactionUnit. Changes coming from the model arrive through the two ItemChanged
 * events, whose handlers raise PropertyChanged or push the new values into the color and knitting
 * element selectors. Key comparisons in the selector handlers stop that round trip, and Cleanup
 * undoes the constructor's event wiring.
 */
namespace Lanvemex.Components.UI.UserControls
{
    using ActiproSoftware.Windows.Controls.Ribbon.Controls;

    using Lanvemex.Components.Business;
    using Lanvemex.Components.Data;
    using Lanvemex.Components.Data.IO.KnittingElements;
    using Lanvemex.Components.Data.PatternData;
    using Lanvemex.Components.Data.PatternData.KnittingElement;
    using Lanvemex.Components.Data.PatternData.PatternElement;
    using Lanvemex.Components.Data.PatternData.Shape;
    using Lanvemex.Components.Infrastructure;
    using Lanvemex.Components.UI.Dialogs;
    using Lanvemex.Components.UI.Tables;
    using Lanvemex.Components.ViewModelFactory;

    using System;
    using System.Collections.Generic;
    using System.Linq;
    using System.Windows;
    using System.Xml.Linq;


    /// <summary>
    /// Besides acting as the panel's binding source, receives WorkingWithYarnChangedMessage through
    /// the event aggregator it subscribes to in the constructor.
    /// </summary>
    internal class ShapeElementPropertiesViewModel : ViewModelBase, IEventAggregatorConsumer<WorkingWithYarnChangedMessage>
    {
        /// <summary>
        /// Backing field for IsWorkingWithYarn. It is seeded from IInterProcessData in the
        /// constructor and afterwards changed only through the property setter.
        /// </summary>
        private bool isWorkingWithYarn;

        /// <summary>
        /// The argument is stored and dereferenced right away to attach ItemChanged handlers, so it
        /// must not be null.
        /// </summary>
        public ShapeElementPropertiesViewModel(IShapeElementViewModel shapeElementViewModel)
        {
            // The subscription is made before the initial yarn state is read, so Handle can
            // receive WorkingWithYarnChangedMessage from this point on.
            EventAggregator.Subscribe(this);
            // Writes the field instead of the property, so no change notification is raised during
            // construction.
            isWorkingWithYarn = DependencyInjectionFactory.GetInstance<IInterProcessData>().GetIsWorkingWithYarn();
            ShapeElementRasterViewModel = ViewModel.Factory.GetShapeElementRasterViewModel();
            ShapeElementViewModel = shapeElementViewModel;
            // Each ItemChanged subscription made here has a matching removal in Cleanup.
            ShapeElementViewModel.ItemChanged += OnShapeElementViewModelChanged;
            ShapeElementViewModel.ShapeElementFillOptionsViewModel.ItemChanged += OnFillOptionChanged;
            // The fill selector is initialised first. It is then configured without the
            // change-directory entry but with an empty entry, limited to the filling element
            // folder, and preset to the model's current FillElement.
            FillingKnittingElementSelectorController = DependencyInjectionFactory.GetInstance<IKnittingElementComboBoxController>();
            FillingKnittingElementSelectorController.Init();
            FillingKnittingElementSelectorController.Configuration.ShowChangeDirectoryEntry = false;
            FillingKnittingElementSelectorController.Configuration.ShowEmptyEntry = true;
            FillingKnittingElementSelectorController.FolderId = IoConstants.FillingElementFolderId;
            FillingKnittingElementSelectorController.KeyOrId = ShapeElementViewModel.ShapeElementFillOptionsViewModel.FillElement;
            // The handler is attached only after KeyOrId has been preset, so the initial selection
            // does not run FillingKnittingElementChanged.
            FillingKnittingElementSelectorController.SelectedKnittingElementChanged += FillingKnittingElementChanged;
            // The border selector gets the same setup as the fill selector, but it is preset from
            // BorderElement and reports to BorderFillingKnittingElementChanged.
            BorderFillingKnittingElementSelectorController = DependencyInjectionFactory.GetInstance<IKnittingElementComboBoxController>();
            BorderFillingKnittingElementSelectorController.Init();
            BorderFillingKnittingElementSelectorController.Configuration.ShowChangeDirectoryEntry = false;
            BorderFillingKnittingElementSelectorController.Configuration.ShowEmptyEntry = true;
            BorderFillingKnittingElementSelectorController.FolderId = IoConstants.FillingElementFolderId;
            BorderFillingKnittingElementSelectorController.KeyOrId = ShapeElementViewModel.ShapeElementFillOptionsViewModel.BorderElement;
            BorderFillingKnittingElementSelectorController.SelectedKnittingElementChanged += BorderFillingKnittingElementChanged;
            // Unlike the knitting element selectors, the color selectors get their visibility
            // flags before Init is called: yarn, empty and plating colors, with plating shown as a
            // simple list.
            FillingColorSelection = DependencyInjectionFactory.GetInstance<IAllColorTypesColorSelectionController>();
            FillingColorSelection.ShowYarnColor = true;
            FillingColorSelection.ShowEmptyColor = true;
            FillingColorSelection.ShowPlatingColor = true;
            FillingColorSelection.ShowPlatingColorsAsSimpleList = true;
            FillingColorSelection.Init();
            // The model's FillColorKey is preset before the handler is attached, so the initial
            // selection is not written back into the model.
            FillingColorSelection.SelectedKey = ShapeElementViewModel.ShapeElementFillOptionsViewModel.FillColorKey;
            FillingColorSelection.SelectedColorChanged += OnFillingColorSelectionChanged;
            // Wraps the same controller instance in a one-item list. Cleanup clears this list
            // after cleaning up the controller.
            FillingColorTypes = new List<IAllColorTypesColorSelectionController> { FillingColorSelection };
            // The border color selector is configured like the fill one, but preset from
            // BorderColorKey and handled by OnFillingBorderColorSelectionChanged.
            FillingBorderColorSelection = DependencyInjectionFactory.GetInstance<IAllColorTypesColorSelectionController>();
            FillingBorderColorSelection.ShowYarnColor = true;
            FillingBorderColorSelection.ShowEmptyColor = true;
            FillingBorderColorSelection.ShowPlatingColor = true;
            FillingBorderColorSelection.ShowPlatingColorsAsSimpleList = true;
            FillingBorderColorSelection.Init();
            FillingBorderColorSelection.SelectedKey = ShapeElementViewModel.ShapeElementFillOptionsViewModel.BorderColorKey;
            FillingBorderColorSelection.SelectedColorChanged += OnFillingBorderColorSelectionChanged;
            FillingBorderColorTypes = new List<IAllColorTypesColorSelectionController> { FillingBorderColorSelection };
            // The grading defaults controller is initialised with the element's
            // DefaultShapeLineValuesViewModel and released in Cleanup.
            ShapeGradingDefaultsController = DependencyInjectionFactory.GetInstance<IShapeGradingDefaultsController>();
            ShapeGradingDefaultsController.Init(ShapeElementViewModel.DefaultShapeLineValuesViewModel);

            // The insert, remove and paste commands carry a translation key for their label and a
            // 16x16 icon. Only remove and paste get a CanExecute predicate, so insert is always
            // enabled.
            InsertPictureCommand = new ActionRibbonCommand(OnInsertPictureCommandExecute)
                { LabelTranslationKey = "ShapeMarkPointProperties_ImageImport", ImageSourceSmall = Create16X16BitmapOfIconResource("ImageImport16") };
            RemovePictureCommand = new ActionRibbonCommand(OnRemovePictureCommandExecute, OnRemovePictureCommandCanExecute)
                { LabelTranslationKey = "ShapeMarkPointProperties_RemoveImport", ImageSourceSmall = Create16X16BitmapOfIconResource("DeleteAttribute16") };
            PastePatternElementCommand = new ActionRibbonCommand(OnPastePatternElementCommandExecute, OnPastePatternElementCommandCanExecute)
                { LabelTranslationKey = "ShapeMarkPointProperties_PasteImport", ImageSourceSmall = Create16X16BitmapOfIconResource("Paste16") };

            // This command has a label key but no icon. Its CanExecute enables it only when the
            // shape data holds more than one item.
            ApplyShapeElementPropertiesInOtherSizesCommand = new ActionRibbonCommand(
                OnApplyShapeElementPropertiesInOtherSizesCommandExecute,
                OnApplyShapeElementPropertiesInOtherSizesCommandCanExecute) { LabelTranslationKey = "ApplyShapeMarkPointsInOtherSizes" };
        }

        public ActionRibbonCommand ApplyShapeElementPropertiesInOtherSizesCommand { get; private set; }

        /// <summary>Gets or sets the border behavior.</summary>
        /// <value>The border behavior.</value>
        public BorderBehaviour BorderBehaviour
        {
            get => ShapeElementViewModel.ShapeElementFillOptionsViewModel.BorderBehaviour;

            set
            {
                // The equality guard skips writes that change nothing, so no
                // ShapeEditorChangeInfoMessage is published for them. The setter raises no
                // PropertyChanged itself; OnFillOptionChanged raises it when the fill options view
                // model's ItemChanged names BorderBehaviour.
                if (BorderBehaviour != value)
                {
                    ShapeElementViewModel.ShapeElementFillOptionsViewModel.BorderBehaviour = value;
                    EventAggregator.Publish(new ShapeEditorChangeInfoMessage(ShapeElementViewModel.SingleShapeViewModel.SingleShape));
                }
            }
        }

        /// <summary>Gets or sets the border filling knitting element selection controller.</summary>
        /// <value>The border filling knitting element selection controller.</value>
        public IKnittingElementComboBoxController BorderFillingKnittingElementSelectorController { get; set; }

        /// <summary>Gets or sets the height of the border bottom.</summary>
        /// <value>The height of the border bottom.</value>
        public short BorderHeightBottom
        {
            get => ShapeElementViewModel.ShapeElementFillOptionsViewModel.BorderHeightBottom;

            set
            {
                // Same guarded pattern: the value is written to the fill options only on a real
                // change, then the change message is published for the owning SingleShape.
                if (BorderHeightBottom != value)
                {
                    ShapeElementViewModel.ShapeElementFillOptionsViewModel.BorderHeightBottom = value;
                    EventAggregator.Publish(new ShapeEditorChangeInfoMessage(ShapeElementViewModel.SingleShapeViewModel.SingleShape));
                }
            }
        }

        /// <summary>Gets or sets the height of the border top.</summary>
        /// <value>The height of the border top.</value>
        public short BorderHeightTop
        {
            get => ShapeElementViewModel.ShapeElementFillOptionsViewModel.BorderHeightTop;

            set
            {
                // Guarded write plus change message, as for the bottom border height; the
                // notification comes back through OnFillOptionChanged.
                if (BorderHeightTop != value)
                {
                    ShapeElementViewModel.ShapeElementFillOptionsViewModel.BorderHeightTop = value;
                    EventAggregator.Publish(new ShapeEditorChangeInfoMessage(ShapeElementViewModel.SingleShapeViewModel.SingleShape));
                }
            }
        }

        /// <summary>Gets or sets the width of the border left.</summary>
        /// <value>The width of the border left.</value>
        public short BorderWidthLeft
        {
            get => ShapeElementViewModel.ShapeElementFillOptionsViewModel.BorderWidthLeft;

            set
            {
                // Left border width; only a differing value is written and announced with a
                // ShapeEditorChangeInfoMessage.
                if (BorderWidthLeft != value)
                {
                    ShapeElementViewModel.ShapeElementFillOptionsViewModel.BorderWidthLeft = value;
                    EventAggregator.Publish(new ShapeEditorChangeInfoMessage(ShapeElementViewModel.SingleShapeViewModel.SingleShape));
                }
            }
        }

        /// <summary>Gets or sets the width of the border right.</summary>
        /// <value>The width of the border right.</value>
        public short BorderWidthRight
        {
            get => ShapeElementViewModel.ShapeElementFillOptionsViewModel.BorderWidthRight;

            set
            {
                // Right border width; same guard and message as the left width.
                if (BorderWidthRight != value)
                {
                    ShapeElementViewModel.ShapeElementFillOptionsViewModel.BorderWidthRight = value;
                    EventAggregator.Publish(new ShapeEditorChangeInfoMessage(ShapeElementViewModel.SingleShapeViewModel.SingleShape));
                }
            }
        }

        /// <summary>Gets or sets the fill distance stitches x.</summary>
        /// <value>The fill distance stitches x.</value>
        public short FillDistanceStitchesX
        {
            get => ShapeElementViewModel.ShapeElementFillOptionsViewModel.FillDistanceStitchesX;

            set
            {
                // Horizontal fill distance in stitches; a change is written to the fill options
                // and then announced for the SingleShape.
                if (FillDistanceStitchesX != value)
                {
                    ShapeElementViewModel.ShapeElementFillOptionsViewModel.FillDistanceStitchesX = value;
                    EventAggregator.Publish(new ShapeEditorChangeInfoMessage(ShapeElementViewModel.SingleShapeViewModel.SingleShape));
                }
            }
        }

        /// <summary>Gets or sets the fill distance stitches y.</summary>
        /// <value>The fill distance stitches y.</value>
        public short FillDistanceStitchesY
        {
            get => ShapeElementViewModel.ShapeElementFillOptionsViewModel.FillDistanceStitchesY;

            set
            {
                // Vertical fill distance; same guard and message as the horizontal distance.
                if (FillDistanceStitchesY != value)
                {
                    ShapeElementViewModel.ShapeElementFillOptionsViewModel.FillDistanceStitchesY = value;
                    EventAggregator.Publish(new ShapeEditorChangeInfoMessage(ShapeElementViewModel.SingleShapeViewModel.SingleShape));
                }
            }
        }

        /// <summary>Gets a value indicating whether [can edit fill edge type].</summary>
        /// <value><c>true</c> if [can edit fill edge type]; otherwise, <c>false</c>.</value>
        public bool CanEditFillEdgingType
        {
            // Returns true for any pattern fill. For a knitting element fill it returns true only
            // when the chosen element spans more than one row or needle; every other fill kind
            // gives false.
            get
            {
                // A pattern fill needs no further check.
                if (FillKind == FillKind.Pattern)
                {
                    return true;
                }

                if (FillKind == FillKind.Knittingelement)
                {
                    // Looks up the view model of the stored FillElement. A null result skips all
                    // branches and ends in false.
                    var elementVm = ViewModel.Factory.GetKnittingElementViewModel().GetKnittingElementViewModel(ShapeElementViewModel.ShapeElementFillOptionsViewModel.FillElement);
                    if (elementVm != null)
                    {
                        // A local element is measured by its state data. For example, 1 row by 2
                        // needles gives true, and 1 row by 1 needle gives false.
                        if (elementVm.IsLocalKnittingElement)
                        {
                            var element = (IRegionizedKnittingElementData)elementVm.KnittingElement;
                            if (element.StateData.NrOfRows > 1
                                || element.StateData.NrOfNeedles > 1)
                            {
                                return true;
                            }
                        }
                        else if (!elementVm.IsNeedleAction && !elementVm.IsM1Substitute)
                        {
                            // A non-local element that is neither a needle action nor an M1
                            // substitute uses the same rows-or-needles test. The cast expects the
                            // element to implement IRegionizedKnittingElementData.
                            var element = (IRegionizedKnittingElementData)elementVm.KnittingElement;

                            if (element.StateData.NrOfRows > 1
                                || element.StateData.NrOfNeedles > 1)
                            {
                                return true;
                            }
                        }
                        else if (elementVm.IsM1Substitute)
                        {
                            // An M1 substitute is measured through the fat element from the
                            // allocation table, by technic row height and width. If the lookup is
                            // not an IFatSubstitute, the result is false. Needle actions that are
                            // not substitutes match no branch and also end in false.
                            if (DependencyInjectionFactory.GetInstance<IKnittingElementAllocationTable>().GetFatElement(elementVm.KeyOrId.Id) is IFatSubstitute subsitute)
                            {
                                if (subsitute.KnittingElementInfo.TechnicRowHeight > 1
                                    || subsitute.KnittingElementInfo.Width > 1)
                                {
                                    return true;
                                }
                            }
                        }
                    }
                }

                // Reached for fill kinds other than Pattern and Knittingelement, for a missing
                // element view model, and for elements one row high and one needle wide.
                return false;
            }
        }

        /// <summary>Gets or sets the type of the fill edge.</summary>
        /// <value>The type of the fill edge.</value>
        public EdgingType FillEdgingType
        {
            get => ShapeElementViewModel.ShapeElementFillOptionsViewModel.FillEdgingType;

            set
            {
                // Uses the same guarded write and change message as the other fill options; the
                // setter does not itself consult CanEditFillEdgingType.
                if (FillEdgingType != value)
                {
                    ShapeElementViewModel.ShapeElementFillOptionsViewModel.FillEdgingType = value;
                    EventAggregator.Publish(new ShapeEditorChangeInfoMessage(ShapeElementViewModel.SingleShapeViewModel.SingleShape));
                }
            }
        }

        /// <summary>Gets or sets the fill border color selection controller.</summary>
        /// <value>The fill border color selection controller.</value>
        public IAllColorTypesColorSelectionController FillingBorderColorSelection { get; set; }

        /// <summary>Gets or sets the color types for the border filling color selection ComboBox.</summary>
        /// <value>The color types for the border filling color selection ComboBox.</value>
        public List<IAllColorTypesColorSelectionController> FillingBorderColorTypes { get; set; }

        /// <summary>Gets or sets the filling color selection controller.</summary>
        /// <value>The filling color selection controller.</value>
        public IAllColorTypesColorSelectionController FillingColorSelection { get; set; }

        /// <summary>Gets or sets the color types.</summary>
        /// <value>The color types.</value>
        public List<IAllColorTypesColorSelectionController> FillingColorTypes { get; set; }

        /// <summary>Gets or sets the filling knitting element selection controller.</summary>
        /// <value>The filling knitting element selection controller.</value>
        public IKnittingElementComboBoxController FillingKnittingElementSelectorController { get; set; }

        /// <summary>Gets or sets the kind of the fill.</summary>
        /// <value>The kind of the fill.</value>
        public FillKind FillKind
        {
            get => ShapeElementViewModel.ShapeElementFillOptionsViewModel.FillKind;

            set
            {
                // After a FillKind change is reported back, OnFillOptionChanged raises both
                // FillKind and CanEditFillEdgingType, because that getter branches on the kind.
                if (FillKind != value)
                {
                    ShapeElementViewModel.ShapeElementFillOptionsViewModel.FillKind = value;
                    EventAggregator.Publish(new ShapeEditorChangeInfoMessage(ShapeElementViewModel.SingleShapeViewModel.SingleShape));
                }
            }
        }

        /// <summary>Gets or sets fill reference start position.</summary>
        /// <value>The fill reference start position.</value>
        public ShapeElementReferencePosition FillReferenceStartPosition
        {
            get => ShapeElementViewModel.ShapeElementFillOptionsViewModel.FillReferenceStartPosition;

            set
            {
                // Guarded write of the start position, followed by the change message for the
                // SingleShape.
                if (FillReferenceStartPosition != value)
                {
                    ShapeElementViewModel.ShapeElementFillOptionsViewModel.FillReferenceStartPosition = value;
                    EventAggregator.Publish(new ShapeEditorChangeInfoMessage(ShapeElementViewModel.SingleShapeViewModel.SingleShape));
                }
            }
        }

        /// <summary>Gets the command to insert a picture as pattern element.</summary>
        /// <value>The command to insert a picture as pattern element.</value>
        public ActionRibbonCommand InsertPictureCommand { get; private set; }

        /// <summary>Gets a value indicating whether the shape has a grading.</summary>
        /// <value><c>true</c> if the shape has a grading; otherwise, <c>false</c>.</value>
        public bool IsTelrozo => ShapeElementViewModel.ShapeElement?.SingleShape?.ShapeData?.Grading != null;

        /// <summary>Gets a value indicating whether this instance is selectable rastering.</summary>
        /// <value><c>true</c> if this instance is selectable rastering; otherwise, <c>false</c>.</value>
        public bool IsSelectableRastering => AccessSecurity.IsRightGranted(SecurityRights.SelectableRastering);

        /// <summary>Gets or sets a value indicating whether this instance is working with yarn.</summary>
        /// <value><c>true</c> if this instance is working with yarn; otherwise, <c>false</c>.</value>
        public bool IsWorkingWithYarn
        {
            get => isWorkingWithYarn;

            set
            {
                // Only a changed value updates the field and raises OnAutoPropertyChanged. Handle
                // routes messages through this setter, so repeated messages with the same value
                // notify nothing.
                if (IsWorkingWithYarn != value)
                {
                    isWorkingWithYarn = value;

                    OnAutoPropertyChanged();
                }
            }
        }

        /// <summary>Gets the command to paste a pattern element.</summary>
        /// <value>The command to paste a pattern element.</value>
        public ActionRibbonCommand PastePatternElementCommand { get; private set; }

        /// <summary>Gets the command to remove the fill pattern element.</summary>
        /// <value>The command to remove the fill pattern element.</value>
        public ActionRibbonCommand RemovePictureCommand { get; private set; }

        /// <summary>Gets or sets the shape raster information view model.</summary>
        /// <value>The shape raster information view model.</value>
        public IShapeElementRasterViewModel ShapeElementRasterViewModel { get; set; }

        /// <summary>Gets or sets the type of the shape element.</summary>
        /// <value>The type of the shape element.</value>
        public ShapeElementType ShapeElementType
        {
            get => ShapeElementViewModel.ShapeElementType;

            set
            {
                // A type change runs in one BatchShapeElementProperties transaction. The element's
                // own type is set first, a non-Fill type resets BorderBehaviour to BorderInside,
                // and the business layer then applies the type to all sizes.
                if (ShapeElementType != value)
                {
                    using (new TransactionUnit(TransactionId.BatchShapeElementProperties))
                    {
                        ShapeElementViewModel.ShapeElementType = value;

                        // For example, switching to any type other than Fill overwrites the
                        // previous border behaviour, while switching to Fill leaves it as it was.
                        if (value != ShapeElementType.Fill)
                        {
                            ShapeElementViewModel.ShapeElementFillOptionsViewModel.BorderBehaviour = BorderBehaviour.BorderInside;
                        }

                        // Runs after the local changes and inside the same transaction scope,
                        // which is disposed when the using block ends.
                        DependencyInjectionFactory.GetInstance<IShaping>().FabricPieceBusiness.SetShapeElementTypeToAllSizes(ShapeElementViewModel, value);
                    }
                }
            }
        }

        /// <summary>Gets the shape element type items.</summary>
        /// <value>The shape element type items.</value>
        public IEnumerable<IShapeElementTypeItemViewModel> ShapeElementTypeItems
            =>
                ShapeElementViewModel.ShapeElementTypeViewModel.Items.Where(
                    itm =>
                        itm.Value != ShapeElementType.Unknown && itm.Value != ShapeElementType.Filigran && itm.Value != ShapeElementType.DirectAssignment);

        /// <summary>Gets the shape element view model.</summary>
        /// <value>The shape element view model.</value>
        public IShapeElementViewModel ShapeElementViewModel { get; }

        /// <summary>Gets or sets the shape grading defaults controller.</summary>
        /// <value>The shape grading defaults controller.</value>
        public IShapeGradingDefaultsController ShapeGradingDefaultsController { get; set; }

        /// <summary>Gets or sets the height stepping starting position.</summary>
        /// <value>The height stepping starting position.</value>
        public ShapeElementReferencePosition StartHeightSteppingCalculation
        {
            get => ShapeElementViewModel.StartHeightSteppingCalculation;

            set
            {
                if (StartHeightSteppingCalculation != value)
                {
                    // Sets the reference position on this element, then passes it to the business
                    // layer, both inside one transaction.
                    using (new TransactionUnit(TransactionId.BatchShapeElementProperties))
                    {
                        ShapeElementViewModel.StartHeightSteppingCalculation = value;
                        DependencyInjectionFactory.GetInstance<IShaping>().FabricPieceBusiness.SetShapeElementReferencePosition(ShapeElementViewModel, value);
                    }
                }
            }
        }

        /// <summary>Gets or sets the height stepping starting height factor.</summary>
        /// <value>The height stepping starting height factor.</value>
        public ushort StartRowHeightFactor
        {
            get => ShapeElementViewModel.StartRowHeightFactor;

            set
            {
                // Compares against the view model directly; the getter returns the same value.
                if (ShapeElementViewModel.StartRowHeightFactor != value)
                {
                    using (new TransactionUnit(TransactionId.BatchShapeElementProperties))
                    {
                        ShapeElementViewModel.StartRowHeightFactor = value;
                        // Passes the current, unchanged StartHeightSteppingCalculation, so the
                        // reference position is applied again with the new factor.
                        DependencyInjectionFactory.GetInstance<IShaping>().FabricPieceBusiness.SetShapeElementReferencePosition(
                            ShapeElementViewModel,
                            StartHeightSteppingCalculation);
                    }
                }
            }
        }

        /// <summary>Gets or sets the height stepping starting row offset.</summary>
        /// <value>The height stepping starting row offset.</value>
        public ushort StartRowHeightFactorOffset
        {
            get => ShapeElementViewModel.StartRowHeightFactorOffset;

            set
            {
                if (ShapeElementViewModel.StartRowHeightFactorOffset != value)
                {
                    using (new TransactionUnit(TransactionId.BatchShapeElementProperties))
                    {
                        ShapeElementViewModel.StartRowHeightFactorOffset = value;
                        // Re-applies the current reference position with the new offset, as the
                        // factor setter does.
                        DependencyInjectionFactory.GetInstance<IShaping>().FabricPieceBusiness.SetShapeElementReferencePosition(
                            ShapeElementViewModel,
                            StartHeightSteppingCalculation);
                    }

                    // Unlike StartRowHeightFactor, this setter also raises OnAutoPropertyChanged,
                    // after the transaction scope has been disposed.
                    OnAutoPropertyChanged();
                }
            }
        }

        /// <summary>Handles the specified message.</summary>
        /// <param name="message">The message.</param>
        public void Handle(WorkingWithYarnChangedMessage message)
        {
            // Goes through the property, so the view is notified only when the flag actually
            // changes.
            IsWorkingWithYarn = message.IsWorkingWithYarn;
        }

        /// <summary>Cleans this instance.</summary>
        public override void Cleanup()
        {
            // Removes every handler the constructor attached, then cleans up the controllers it
            // created. Each ComboBox list is cleared after its controller, and base.Cleanup runs
            // last.
            ShapeElementViewModel.ItemChanged -= OnShapeElementViewModelChanged;
            ShapeElementViewModel.ShapeElementFillOptionsViewModel.ItemChanged -= OnFillOptionChanged;

            FillingColorSelection.SelectedColorChanged -= OnFillingColorSelectionChanged;
            FillingBorderColorSelection.SelectedColorChanged -= OnFillingBorderColorSelectionChanged;

            BorderFillingKnittingElementSelectorController.SelectedKnittingElementChanged -= BorderFillingKnittingElementChanged;
            FillingKnittingElementSelectorController.SelectedKnittingElementChanged -= FillingKnittingElementChanged;
            FillingKnittingElementSelectorController.Cleanup();
            BorderFillingKnittingElementSelectorController.Cleanup();
            FillingBorderColorSelection.Cleanup();
            FillingBorderColorTypes.Clear();
            FillingColorSelection.Cleanup();
            FillingColorTypes.Clear();
            ShapeGradingDefaultsController.Cleanup();

            base.Cleanup();
        }

        private void BorderFillingKnittingElementChanged(object sender, EventArgs e)
        {
            // KeyOrId is nullable. When the selector reports null, the stored BorderElement stays
            // as it is and no message is published.
            var borderElement = BorderFillingKnittingElementSelectorController.KeyOrId;
            if (borderElement != null)
            {
                ShapeElementViewModel.ShapeElementFillOptionsViewModel.BorderElement = borderElement.Value;
                EventAggregator.Publish(new ShapeEditorChangeInfoMessage(ShapeElementViewModel.SingleShapeViewModel.SingleShape));
            }
        }

        private void FillingKnittingElementChanged(object sender, EventArgs eventArgs)
        {
            // A null selection leaves FillElement untouched. If the fill options view model then
            // raises ItemChanged for FillElement, OnFillOptionChanged writes the key back into
            // this selector and re-raises CanEditFillEdgingType.
            var fillElement = FillingKnittingElementSelectorController.KeyOrId;
            if (fillElement != null)
            {
                ShapeElementViewModel.ShapeElementFillOptionsViewModel.FillElement = fillElement.Value;
                EventAggregator.Publish(new ShapeEditorChangeInfoMessage(ShapeElementViewModel.SingleShapeViewModel.SingleShape));
            }
        }

        private bool OnApplyShapeElementPropertiesInOtherSizesCommandCanExecute(object p)
        {
            // For example, shape data with a single item gives Count 1 and keeps the command
            // disabled.
            return ShapeElementViewModel.SingleShapeViewModel.ShapeDataViewModel.Items.Count > 1;
        }

        private void OnApplyShapeElementPropertiesInOtherSizesCommandExecute()
        {
            // The business call runs inside a BatchShapeElementProperties transaction, like the
            // type and stepping setters.
            using (new TransactionUnit(TransactionId.BatchShapeElementProperties))
            {
                DependencyInjectionFactory.GetInstance<IShaping>().FabricPieceBusiness.SetShapeElementPropertiesInOtherSizes(ShapeElementViewModel);
            }
        }

        private void OnFillingBorderColorSelectionChanged(object sender, EventArgs e)
        {
            // Comparing Key values breaks the loop with OnFillOptionChanged. When that handler
            // pushes the model's key into the selector, any SelectedColorChanged it causes finds
            // equal keys and does nothing.
            if (ShapeElementViewModel.ShapeElementFillOptionsViewModel.BorderColorKey.Key != FillingBorderColorSelection.SelectedKey.Key)
            {
                ShapeElementViewModel.ShapeElementFillOptionsViewModel.BorderColorKey = FillingBorderColorSelection.SelectedKey;
                EventAggregator.Publish(new ShapeEditorChangeInfoMessage(ShapeElementViewModel.SingleShapeViewModel.SingleShape));
                // After the change message, the used-flag checker runs over the whole shape data
                // view model with the newly assigned color key in place.
                DependencyInjectionFactory.GetInstance<IShaping>().RunUsedFlagChecker(ShapeElementViewModel.SingleShapeViewModel.ShapeDataViewModel);
            }
        }

        private void OnFillingColorSelectionChanged(object sender, EventArgs e)
        {
            // Same guard as the border color handler, applied to FillColorKey, followed by the
            // same message and used-flag check.
            if (ShapeElementViewModel.ShapeElementFillOptionsViewModel.FillColorKey.Key != FillingColorSelection.SelectedKey.Key)
            {
                ShapeElementViewModel.ShapeElementFillOptionsViewModel.FillColorKey = FillingColorSelection.SelectedKey;
                EventAggregator.Publish(new ShapeEditorChangeInfoMessage(ShapeElementViewModel.SingleShapeViewModel.SingleShape));
                DependencyInjectionFactory.GetInstance<IShaping>().RunUsedFlagChecker(ShapeElementViewModel.SingleShapeViewModel.ShapeDataViewModel);
            }
        }

        private void OnFillOptionChanged(object sender, EventArgs<ShapeElementFillOptionsRefProperties> e)
        {
            // Plain values raise PropertyChanged for the matching property. Color keys and
            // knitting elements are instead pushed into their selector controllers. Values without
            // a case are ignored.
            switch (e.Argument)
            {
                case ShapeElementFillOptionsRefProperties.BorderBehaviour:
                    OnPropertyChanged(() => BorderBehaviour);
                    break;
                case ShapeElementFillOptionsRefProperties.BorderColorKey:
                    // Syncs the border color selector; its change handler then finds equal keys
                    // and does not write back.
                    FillingBorderColorSelection.SelectedKey = ShapeElementViewModel.ShapeElementFillOptionsViewModel.BorderColorKey;
                    break;
                case ShapeElementFillOptionsRefProperties.BorderElement:
                    BorderFillingKnittingElementSelectorController.KeyOrId = ShapeElementViewModel.ShapeElementFillOptionsViewModel.BorderElement;
                    break;
                case ShapeElementFillOptionsRefProperties.BorderWidthLeft:
                    OnPropertyChanged(() => BorderWidthLeft);
                    break;
                case ShapeElementFillOptionsRefProperties.BorderWidthRight:
                    OnPropertyChanged(() => BorderWidthRight);
                    break;
                case ShapeElementFillOptionsRefProperties.BorderHeightBottom:
                    OnPropertyChanged(() => BorderHeightBottom);
                    break;
                case ShapeElementFillOptionsRefProperties.BorderHeightTop:
                    OnPropertyChanged(() => BorderHeightTop);
                    break;
                case ShapeElementFillOptionsRefProperties.FillColorKey:
                    FillingColorSelection.SelectedKey = ShapeElementViewModel.ShapeElementFillOptionsViewModel.FillColorKey;
                    break;
                // The fill element also feeds CanEditFillEdgingType, so that property is re-raised
                // here as well as under FillKind.
                case ShapeElementFillOptionsRefProperties.FillElement:
                    FillingKnittingElementSelectorController.KeyOrId = ShapeElementViewModel.ShapeElementFillOptionsViewModel.FillElement;
                    OnPropertyChanged(() => CanEditFillEdgingType);
                    break;
                case ShapeElementFillOptionsRefProperties.FillReferenceStartPosition:
                    OnPropertyChanged(() => FillReferenceStartPosition);
                    break;
                case ShapeElementFillOptionsRefProperties.FillDistanceStitchesX:
                    OnPropertyChanged(() => FillDistanceStitchesX);
                    break;
                case ShapeElementFillOptionsRefProperties.FillDistanceStitchesY:
                    OnPropertyChanged(() => FillDistanceStitchesY);
                    break;
                case ShapeElementFillOptionsRefProperties.FillKind:
                    OnPropertyChanged(() => FillKind);
                    OnPropertyChanged(() => CanEditFillEdgingType);
                    break;
                case ShapeElementFillOptionsRefProperties.FillEdgingType:
                    OnPropertyChanged(() => FillEdgingType);
                    break;
            }
        }

        private void OnInsertPictureCommandExecute()
        {
            // The filter offers tif, png, jpg and bmp files under a translated label.
            var fileDialog = new Microsoft.Win32.OpenFileDialog { Filter = Lanvemex.Translation.TranslationManager.Translation["Properties_Pictures"] + " (*.tif;*.png;*.jpg;*.bmp" + ")|*.tif;*.png;*.jpg;*.bmp||" };
            var dialogResult = fileDialog.ShowDialog();
            // ShowDialog returns a nullable bool, and only an explicit true continues.
            if (dialogResult.HasValue && dialogResult.Value)
            {
                // The as cast yields null when the top-level presenter is not an
                // IPatternElementsDataPresenter, and that value is passed to Init unchanged.
                var topLevelPresenter = DependencyInjectionFactory.GetInstance<IGlobalStatus>().TopLevelDataPresenter as IPatternElementsDataPresenter;
                var imageDialog = DependencyInjectionFactory.GetInstance<IImageToPatternElementDialog>();
                // If Init returns false, the modal dialog is skipped, but the Cleanup below still
                // runs.
                if (imageDialog.Init(new Uri(fileDialog.FileName), topLevelPresenter))
                {
                    imageDialog.DoModal(Application.Current.MainWindow);
                    // A null imported key leaves FillPatternElement unchanged. Otherwise the key
                    // is converted with ConvertToFKey16 and wrapped in a UnionKeyOrId.
                    if (imageDialog.ImportedPatternElementKey != null)
                    {
                        ShapeElementViewModel.ShapeElementFillOptionsViewModel.FillPatternElement = new UnionKeyOrId(
                            imageDialog
                                .ImportedPatternElementKey.Value.ConvertToFKey16());
                    }
                }

                // Runs for every chosen file, whether or not Init succeeded.
                imageDialog.Cleanup();
            }
        }

        private bool OnPastePatternElementCommandCanExecute(object obj)
        {
            // Enables the command whenever the clipboard holds data under the "PatternElement"
            // format.
            return Clipboard.ContainsData("PatternElement");
        }

        private void OnPastePatternElementCommandExecute()
        {
            // Checked again at execution time, because the clipboard content can differ from when
            // CanExecute ran.
            if (Clipboard.ContainsData("PatternElement"))
            {
                // The format is expected to hold XML text. Non-string data gives null, and then
                // the paste does nothing.
                var xml = Clipboard.GetData("PatternElement") as string;
                if (xml != null)
                {
                    var xElement = XElement.Parse(xml);

                    IPatternElementData newPatternElement = DependencyInjectionFactory.GetInstance<IPatternElementData>();
                    // A failed Load shows an error box and returns before the shape is touched.
                    if (!newPatternElement.Load(xElement))
                    {
                        LanvemexMessageBox.Show(
                            Translation["ComponentControls_MsgBox_ErrorPastePatternElement"].ToString(),
                            Translation["Error"].ToString(),
                            MessageBoxButton.OK,
                            MessageBoxImage.Hand);
                        return;
                    }

                    var shapeDataViewModel = ShapeElementViewModel.SingleShapeViewModel.ShapeDataViewModel;
                    // Matches by MetaData.Id against the pattern elements already in the shape.
                    // Pasting the same element twice therefore reuses the existing entry instead
                    // of adding another.
                    var patViewModel =
                        shapeDataViewModel.PatternElementViewModel.Items.FirstOrDefault(
                            itm =>
                                itm.PatternElement.MetaData.Id
                                == newPatternElement.MetaData.Id);
                    if (patViewModel == null)
                    {
                        // The fill reference is set only when AddPatternElement reports success.
                        if (shapeDataViewModel.PatternElementViewModel.AddPatternElement(newPatternElement))
                        {
                            ShapeElementViewModel.ShapeElementFillOptionsViewModel.FillPatternElement =
                                newPatternElement.MetaData.Key.ConvertToFKey16();
                        }
                    }
                    else
                    {
                        // For an existing element, its stored key rather than the pasted one's
                        // becomes the fill pattern.
                        ShapeElementViewModel.ShapeElementFillOptionsViewModel.FillPatternElement =
                            patViewModel.PatternElement.MetaData.Key.ConvertToFKey16();
                    }

                    // Runs on every path after a successful Load, including when the add failed.
                    DependencyInjectionFactory.GetInstance<IShaping>().RunUsedFlagChecker(shapeDataViewModel);
                }
            }
        }

        private bool OnRemovePictureCommandCanExecute(object obj)
        {
            // The command is disabled when there is no shape element view model or when its
            // FillPatternElement reports IsEmpty.
            return ShapeElementViewModel != null && !ShapeElementViewModel.ShapeElementFillOptionsViewModel.FillPatternElement.IsEmpty;
        }

        private void OnRemovePictureCommandExecute()
        {
            // Replaces the fill pattern reference with a default-constructed UnionKeyOrId;
            // RemovePictureCommand's CanExecute checks IsEmpty on this same property.
            ShapeElementViewModel.ShapeElementFillOptionsViewModel.FillPatternElement = new UnionKeyOrId();
        }

        private void OnShapeElementViewModelChanged(object sender, EventArgs<ShapeElementProperties> e)
        {
            // Raises PropertyChanged for the four element-level properties this panel exposes;
            // other values are ignored. A type change does not re-raise BorderBehaviour here; that
            // property is refreshed only by OnFillOptionChanged.
            switch (e.Argument)
            {
                case ShapeElementProperties.ShapeElementType:
                    OnPropertyChanged(() => ShapeElementType);

                    break;
                case ShapeElementProperties.StartHeightSteppingCalculation:
                    OnPropertyChanged(() => StartHeightSteppingCalculation);
                    break;
                case ShapeElementProperties.StartRowHeightFactor:
                    OnPropertyChanged(() => StartRowHeightFactor);
                    break;
                case ShapeElementProperties.StartRowHeightFactorOffset:
                    OnPropertyChanged(() => StartRowHeightFactorOffset);
                    break;
            }
        }
    }
}
