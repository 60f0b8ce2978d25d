/*
 * Wraps one shape-mark table item so the UI can bind to it. Each property setter writes the value
 * to the item and asks the parent to run a business calculation inside a
 * Table_ShapeMark_ItemChanged transaction, then publishes a ShapeEditorChangeInfoMessage. Changes
 * raised by the item through ItemChanged are turned back into property-change notifications, so
 * edits made elsewhere also reach the bindings. The commands import a picture, paste a pattern
 * element from the clipboard, or clear the pattern element, and each ends by refreshing the
 * pattern's used flags. A wrapper is either built with its item or built empty and bound later
 * with SetNewItem, and Cleanup detaches it from the item's event.
 */
namespace Lanvemex.Components.UI.Tables.ShapeMark
{
    using Lanvemex.Components.Data;
    using Lanvemex.Components.Data.IO.KnittingElements;
    using Lanvemex.Components.Data.PatternData;
    using Lanvemex.Components.Data.PatternData.PatternElement;
    using Lanvemex.Components.Infrastructure;
    using Lanvemex.Components.UI.Dialogs;
    using Lanvemex.Components.UI.UserControls;
    using Lanvemex.Components.ViewModelFactory;
    using Lanvemex.Translation;
    using System;
    using System.Linq;
    using System.Windows;
    using System.Linq.Expressions;
    using System.Xml.Linq;
    using Microsoft.Win32;
    using System.Windows.Input;
    using Lanvemex.Components.Business;
    using Lanvemex.Components.Data.PatternData.Pattern;
    using Lanvemex.Components.Data.PatternData.Tables;
    using Lanvemex.Components.Data.PatternData.Shape;

    public class TableItemShapeMarkWrapperViewModel : BindingBase, ICleanup
    {
        /// <summary>
        /// Owner of this row; it supplies SingleShapeViewModel for the change messages and runs
        /// StartBusinessCalculation after every edit.
        /// </summary>
        private TableShapeMarkControlViewModel parentViewModel;
        /// <summary>
        /// Assigned once, either by the constructor or by the first SetNewItem call, and null until
        /// then.
        /// </summary>
        private ITableItemShapeMarkViewModel itemViewModel;
        /// <summary>
        /// Created anew by InitKnittingElementHelper for each bound item; its KeyOrId mirrors the
        /// item's knitting element.
        /// </summary>
        private IKnittingElementComboBoxController knittingElementComboBoxHelper;

        /// <summary>
        /// Resolved from the dependency injection factory when the instance is created, before
        /// either constructor body runs, so it is set even for an unbound wrapper.
        /// </summary>
        public IValueRangesDistributor ValueRanges { get; } = DependencyInjectionFactory.GetInstance<IValueRangesDistributor>(); 

        #region Constructor

        /// <summary>
        /// Subscribing to ItemChanged here means the wrapper stays attached to the item until
        /// Cleanup is called.
        /// </summary>
        public TableItemShapeMarkWrapperViewModel(TableShapeMarkControlViewModel parentViewModel, ITableItemShapeMarkViewModel tableItemShapeMarkViewModel)
        {
            this.parentViewModel = parentViewModel;
            this.itemViewModel = tableItemShapeMarkViewModel;
            this.itemViewModel.ItemChanged += ItemOnItemChanged;

            // Must follow the assignment of itemViewModel, because the helper is preset from
            // ItemViewModel.KnittingElement.
            this.InitKnittingElementHelper();

            // Insert has no CanExecute and is always enabled; Remove needs a non-empty pattern
            // element, and Paste needs "PatternElement" data on the clipboard.
            this.InsertPictureCommand = new ActionRibbonCommand(this.OnInsertPictureCommandExecute)
            {
                LabelTranslationKey = "ShapeMarkPointProperties_ImageImport",
                ImageSourceSmall = ViewModelBase.Create16X16BitmapOfIconResource("ImageImport16")
            };
            this.RemovePictureCommand = new ActionRibbonCommand(this.OnRemovePictureCommandExecute, this.OnRemovePictureCommandCanExecute)
            {
                LabelTranslationKey = "ShapeMarkPointProperties_RemoveImport",
                ImageSourceSmall = ViewModelBase.Create16X16BitmapOfIconResource("DeleteAttribute16")
            };
            this.PastePatternElementCommand = new ActionRibbonCommand(this.OnPastePatternElementCommandExecute, this.OnPastePatternElementCommandCanExecute)
            {
                LabelTranslationKey = "ShapeMarkPointProperties_PasteImport",
                ImageSourceSmall = ViewModelBase.Create16X16BitmapOfIconResource("Paste16")
            };
        }

        /// <summary>
        /// Builds only the three commands; parent, item and combo helper stay null until SetNewItem
        /// binds them.
        /// </summary>
        public TableItemShapeMarkWrapperViewModel()
        {
            this.InsertPictureCommand = new ActionRibbonCommand(this.OnInsertPictureCommandExecute)
            {
                LabelTranslationKey = "ShapeMarkPointProperties_ImageImport",
                ImageSourceSmall = ViewModelBase.Create16X16BitmapOfIconResource("ImageImport16")
            };
            this.RemovePictureCommand = new ActionRibbonCommand(this.OnRemovePictureCommandExecute, this.OnRemovePictureCommandCanExecute)
            {
                LabelTranslationKey = "ShapeMarkPointProperties_RemoveImport",
                ImageSourceSmall = ViewModelBase.Create16X16BitmapOfIconResource("DeleteAttribute16")
            };
            this.PastePatternElementCommand = new ActionRibbonCommand(this.OnPastePatternElementCommandExecute, this.OnPastePatternElementCommandCanExecute)
            {
                LabelTranslationKey = "ShapeMarkPointProperties_PasteImport",
                ImageSourceSmall = ViewModelBase.Create16X16BitmapOfIconResource("Paste16")
            };
        }
        #endregion
        /// <summary>
        /// Shows the knitting element's name when MarkContentKind is KnittingElement, looked up
        /// through the factory, and the pattern element item's name otherwise; a null lookup or
        /// item yields an empty string.
        /// </summary>
        public string Content
        {
            get
            {
                return this.ItemViewModel.MarkContentKind == MarkContentKind.KnittingElement ? ViewModel.Factory.GetKnittingElementViewModel().GetKnittingElementViewModel(this.ItemViewModel.KnittingElement)?.Name ?? string.Empty : this.ItemViewModel.PatternElementItemViewModel?.Name ?? string.Empty;
            }
        }

        public ActionRibbonCommand InsertPictureCommand { get; }
        public ActionRibbonCommand RemovePictureCommand { get; }
        public ActionRibbonCommand PastePatternElementCommand { get; }

        /// <summary>
        /// Bindings see a new value only when the owner calls UpdateInputType.
        /// </summary>
        public bool IsInputTypeLines
        {
            get
            {
                return this.parentViewModel.SingleShapeViewModel.ShapeInputType == ShapeInputType.Lines;
            }
        }

        public ITableItemShapeMarkViewModel ItemViewModel
        {
            get { return this.itemViewModel; }
        }

        public IKnittingElementComboBoxController KnittingElementComboBoxHelper
        {
            get { return this.knittingElementComboBoxHelper; }
        }

        public ShapeSide KnittingElementAlignment
        {
            get
            {
                // An unbound wrapper reads as Left.
                return this.ItemViewModel?.KnittingElementAlignment ?? ShapeSide.Left;
            }
            set
            {
                // An unchanged value skips the transaction, the calculation and the change message
                // entirely.
                if (this.KnittingElementAlignment != value)
                {
                    // The item update and the business calculation it triggers run together in one
                    // transaction; the change message is published only after that call returns.
                    TransactionManagerHelper.UseTransaction(TransactionId.Table_ShapeMark_ItemChanged, () =>
                    {
                        this.ItemViewModel.KnittingElementAlignment = value;
                        this.parentViewModel.StartBusinessCalculation(TableItemRefShapeMarkProperties.KnittingElementAlignment, this.ItemViewModel);
                    });

                    EventAggregator.Publish(new ShapeEditorChangeInfoMessage(this.parentViewModel.SingleShapeViewModel.SingleShape), false, "KnittingElementAlignment");
                }
            }
        }

        public MarkContentKind MarkContentKind
        {
            get
            {
                return this.ItemViewModel.MarkContentKind;
            }
            set
            {
                // After the item's kind changes, the item's ItemChanged for MarkContentKind
                // refreshes both Content and MarkContentKind.
                if (this.MarkContentKind != value)
                {
                    TransactionManagerHelper.UseTransaction(TransactionId.Table_ShapeMark_ItemChanged, () =>
                    {
                        this.ItemViewModel.MarkContentKind = value;
                        this.parentViewModel.StartBusinessCalculation(TableItemRefShapeMarkProperties.MarkContentKind, this.ItemViewModel);
                    });

                    EventAggregator.Publish(new ShapeEditorChangeInfoMessage(this.parentViewModel.SingleShapeViewModel.SingleShape), false, "MarkContentKind");
                }
            }
        }

        public int NumberOfKnittingElements
        {
            get
            {
                return this.ItemViewModel?.NumberOfKnittingElements ?? 0;
            }
            set
            {
                if (this.NumberOfKnittingElements != value)
                {
                    TransactionManagerHelper.UseTransaction(TransactionId.Table_ShapeMark_ItemChanged, () =>
                    {
                        this.ItemViewModel.NumberOfKnittingElements = value;
                        this.parentViewModel.StartBusinessCalculation(TableItemRefShapeMarkProperties.NumberOfKnittingElements, this.ItemViewModel);
                    });

                    EventAggregator.Publish(new ShapeEditorChangeInfoMessage(this.parentViewModel.SingleShapeViewModel.SingleShape), false, "NumberOfKnittingElements");
                }
            }
        }

        /// <summary>
        /// The X and Y stitch offsets report the same OffsetInStitchesAtShapeLine id, and
        /// ItemOnItemChanged refreshes both axes for it.
        /// </summary>
        public int OffsetXInStitchesAtShapeLine
        {
            get
            {
                return this.ItemViewModel?.OffsetXInStitchesAtShapeLine ?? 0;
            }
            set
            {
                if (this.OffsetXInStitchesAtShapeLine != value)
                {
                    TransactionManagerHelper.UseTransaction(TransactionId.Table_ShapeMark_ItemChanged, () =>
                    {
                        this.ItemViewModel.OffsetXInStitchesAtShapeLine = value;
                        this.parentViewModel.StartBusinessCalculation(TableItemRefShapeMarkProperties.OffsetInStitchesAtShapeLine, this.ItemViewModel);
                    });

                    EventAggregator.Publish(new ShapeEditorChangeInfoMessage(this.parentViewModel.SingleShapeViewModel.SingleShape), false, "OffsetXInStitchesAtShapeLine");
                }
            }
        }

        /// <summary>
        /// The unit offsets share the OffsetInUnitAtShapeLine id the same way the stitch offsets
        /// do.
        /// </summary>
        public double OffsetXInUnitAtShapeLine
        {
            get
            {
                return this.ItemViewModel?.OffsetXInUnitAtShapeLine ?? 0;
            }
            set
            {
                // Uses double.Equals rather than !=, so NaN counts as equal to NaN and setting NaN
                // over NaN does nothing; otherwise the comparison is exact, so 1.0 versus
                // 1.0000001 still counts as a change.
                if (!this.OffsetXInUnitAtShapeLine.Equals(value))
                {
                    TransactionManagerHelper.UseTransaction(TransactionId.Table_ShapeMark_ItemChanged, () =>
                    {
                        this.ItemViewModel.OffsetXInUnitAtShapeLine = value;
                        this.parentViewModel.StartBusinessCalculation(TableItemRefShapeMarkProperties.OffsetInUnitAtShapeLine, this.ItemViewModel);
                    });

                    EventAggregator.Publish(new ShapeEditorChangeInfoMessage(this.parentViewModel.SingleShapeViewModel.SingleShape), false, "OffsetXInUnitAtShapeLine");
                }
            }
        }

        public int OffsetYInStitchesAtShapeLine
        {
            get
            {
                return this.ItemViewModel?.OffsetYInStitchesAtShapeLine ?? 0;
            }
            set
            {
                if (this.OffsetYInStitchesAtShapeLine != value)
                {
                    TransactionManagerHelper.UseTransaction(TransactionId.Table_ShapeMark_ItemChanged, () =>
                    {
                        this.ItemViewModel.OffsetYInStitchesAtShapeLine = value;
                        this.parentViewModel.StartBusinessCalculation(TableItemRefShapeMarkProperties.OffsetInStitchesAtShapeLine, this.ItemViewModel);
                    });

                    EventAggregator.Publish(new ShapeEditorChangeInfoMessage(this.parentViewModel.SingleShapeViewModel.SingleShape), false, "OffsetYInStitchesAtShapeLine");
                }
            }
        }

        public double OffsetYInUnitAtShapeLine
        {
            get
            {
                return this.ItemViewModel?.OffsetYInUnitAtShapeLine ?? 0;
            }
            set
            {
                if (!this.OffsetYInUnitAtShapeLine.Equals(value))
                {
                    TransactionManagerHelper.UseTransaction(TransactionId.Table_ShapeMark_ItemChanged, () =>
                    {
                        this.ItemViewModel.OffsetYInUnitAtShapeLine = value;
                        this.parentViewModel.StartBusinessCalculation(TableItemRefShapeMarkProperties.OffsetInUnitAtShapeLine, this.ItemViewModel);
                    });

                    EventAggregator.Publish(new ShapeEditorChangeInfoMessage(this.parentViewModel.SingleShapeViewModel.SingleShape), false, "OffsetYInUnitAtShapeLine");
                }
            }
        }

        public TableShapeMarkControlViewModel ParentViewModel
        {
            get { return this.parentViewModel; }
        }

        public ShapeSideAnchor PatternElementAlignment
        {
            get
            {
                return this.ItemViewModel.PatternElementAlignment;
            }
            set
            {
                if (this.PatternElementAlignment != value)
                {
                    TransactionManagerHelper.UseTransaction(TransactionId.Table_ShapeMark_ItemChanged, () =>
                    {
                        this.ItemViewModel.PatternElementAlignment = value;
                        this.parentViewModel.StartBusinessCalculation(TableItemRefShapeMarkProperties.PatternElementAlignment, this.ItemViewModel);
                    });

                    EventAggregator.Publish(new ShapeEditorChangeInfoMessage(this.parentViewModel.SingleShapeViewModel.SingleShape), false, "PatternElementAlignment");
                }
            }
        }

        public ShapeMarkLinePos PositionAtShapeLine
        {
            get
            {
                // An unbound wrapper reads as AtStartPosition.
                return this.ItemViewModel?.PositionAtShapeLine ?? ShapeMarkLinePos.AtStartPosition;
            }
            set
            {
                if (this.PositionAtShapeLine != value)
                {
                    TransactionManagerHelper.UseTransaction(TransactionId.Table_ShapeMark_ItemChanged, () =>
                    {
                        this.ItemViewModel.PositionAtShapeLine = value;
                        this.parentViewModel.StartBusinessCalculation(TableItemRefShapeMarkProperties.PositionAtShapeLine, this.ItemViewModel);
                    });

                    EventAggregator.Publish(new ShapeEditorChangeInfoMessage(this.parentViewModel.SingleShapeViewModel.SingleShape), false, "PositionAtShapeLine");
                }
            }
        }

        /// <summary>
        /// Detaches only the item's ItemChanged handler; call it before dropping the wrapper so the
        /// item no longer calls back into it.
        /// </summary>
        public void Cleanup()
        {
            this.ItemViewModel.ItemChanged -= ItemOnItemChanged;
        }

        /// <summary>
        /// Binds only while no item is set. For example, an empty wrapper given item A binds A, and
        /// a later call with item B is ignored and A stays bound.
        /// </summary>
        public void SetNewItem(TableShapeMarkControlViewModel parentViewModel, ITableItemShapeMarkViewModel item)
        {
            if (this.itemViewModel == null)
            {
                this.parentViewModel = parentViewModel;
                this.itemViewModel = item;
                this.itemViewModel.ItemChanged += ItemOnItemChanged;
                this.InitKnittingElementHelper();
            }
        }

        /// <summary>
        /// Lets the owner re-raise IsInputTypeLines when the single shape's input type changes.
        /// </summary>
        internal void UpdateInputType()
        {
            this.OnPropertyChanged(() => this.IsInputTypeLines);
        }

        private IPatternElementsDataPresenter GetPatternElementsDataPresenter()
        {
            // Attention: we cannot use ParentViewModel.ShapeDataViewModel.ShapeData.Presenter in any case,
            // because the Presenter reference of the PatternElement data will always point to the original shape data presenter.
            // In the case of a Symbol Shape this will be the PatternData presenter. So we need to extract the presenter
            // either from the corresponding shape data in case of a union shapes or from the Symbol Shape directly
            // In particular we cannot use the same approach here like in the UI class Contents.Detailed.CustomShape.ShapeMarkPointPropertiesViewModel.OnInsertPictureCommandExecute because
            // there the ViewModel class points to the Model of the original shape and not to the one of the single shape.

            if (this.ParentViewModel.IsTelrozo)
            {
                // The "as" cast gives null when the presenter is not IPatternData, and the ?? then
                // falls back to the single shape's own shape data.
                return (IPatternElementsDataPresenter)(this.ParentViewModel.SingleShape.ShapeData.Presenter as IPatternData) ?? this.ParentViewModel.SingleShape.ShapeData;
            }
            else
            {
                // Same fallback as above, but uses the shape data view model of the parent.
                return (IPatternElementsDataPresenter)(this.ParentViewModel.ShapeDataViewModel.ShapeData.Presenter as IPatternData) ?? this.ParentViewModel.ShapeDataViewModel.ShapeData;
            }
        }

        /// <summary>
        /// The configuration shows an empty entry and a change-directory entry, limits browsing to
        /// the shape-mark folders, and preselects the item's current knitting element.
        /// </summary>
        private void InitKnittingElementHelper()
        {
            this.knittingElementComboBoxHelper = DependencyInjectionFactory.GetInstance<IKnittingElementComboBoxController>();
            this.knittingElementComboBoxHelper.Init();
            this.knittingElementComboBoxHelper.Configuration.ShowEmptyEntry = true;
            this.knittingElementComboBoxHelper.Configuration.ShowChangeDirectoryEntry = true;
            this.knittingElementComboBoxHelper.FolderId = IoConstants.ShapeMarkFolderId;
            this.knittingElementComboBoxHelper.Configuration.ChangeDirectoryVisibleRootId = IoConstants.ShapeMarkVisibleRootFolderId;
            this.knittingElementComboBoxHelper.KeyOrId = this.ItemViewModel.KnittingElement;

            // Attached only after KeyOrId has been preset, so that initial assignment happens
            // before this wrapper listens for selection changes.
            this.knittingElementComboBoxHelper.SelectedKnittingElementChanged += this.OnKnittingElementComboBoxChanged;
        }

        /// <summary>
        /// Maps each property id the item reports to the bound properties it affects; ids not
        /// listed raise nothing.
        /// </summary>
        private void ItemOnItemChanged(object sender, EventArgs<TableItemRefShapeMarkProperties> e)
        {
            switch (e.Argument)
            {
                case TableItemRefShapeMarkProperties.KnittingElement:
                    // Pushes the item's new key back into the combo box so its selection follows
                    // changes made elsewhere.
                    this.KnittingElementComboBoxHelper.KeyOrId = this.ItemViewModel.KnittingElement;
                    this.OnPropertyChanged(() => this.Content);
                    break;
                case TableItemRefShapeMarkProperties.PatternElement:
                    this.OnPropertyChanged(() => this.Content);
                    break;
                case TableItemRefShapeMarkProperties.OffsetInStitchesAtShapeLine:
                    this.OnPropertyChanged(() => this.OffsetYInStitchesAtShapeLine);
                    this.OnPropertyChanged(() => this.OffsetXInStitchesAtShapeLine);
                    break;
                case TableItemRefShapeMarkProperties.OffsetInUnitAtShapeLine:
                    this.OnPropertyChanged(() => this.OffsetYInUnitAtShapeLine);
                    this.OnPropertyChanged(() => this.OffsetXInUnitAtShapeLine);
                    break;
                case TableItemRefShapeMarkProperties.PositionAtShapeLine:
                    this.OnPropertyChanged(() => this.PositionAtShapeLine);
                    break;
                case TableItemRefShapeMarkProperties.MarkContentKind:
                    this.OnPropertyChanged(() => this.Content);
                    this.OnPropertyChanged(() => this.MarkContentKind);
                    break;
                case TableItemRefShapeMarkProperties.NumberOfKnittingElements:
                    this.OnPropertyChanged(() => this.NumberOfKnittingElements);
                    break;
                case TableItemRefShapeMarkProperties.KnittingElementAlignment:
                    this.OnPropertyChanged(() => this.KnittingElementAlignment);
                    break;
                case TableItemRefShapeMarkProperties.PatternElementAlignment:
                    this.OnPropertyChanged(() => this.PatternElementAlignment);
                    break;
            }
        }

        private void OnInsertPictureCommandExecute()
        {
            // Offers every file type under a translated "Pictures" label.
            OpenFileDialog openFile = new OpenFileDialog { Filter = $"{TranslationManager.Translation["Properties_Pictures"]} (*.*)|*.*||" };
            bool? result = openFile.ShowDialog();
            // Only a confirmed dialog (true) continues; false and null both cancel.
            if (result.HasValue && result.Value)
            {
                IImageToPatternElementDialog dialog = DependencyInjectionFactory.GetInstance<IImageToPatternElementDialog>();
                // The modal import dialog opens only when Init accepts the file and the presenter
                // resolved for this shape.
                if (dialog.Init(new Uri(openFile.FileName), this.GetPatternElementsDataPresenter()))
                {
                    dialog.DoModal(Application.Current.MainWindow);

                    // The item's pattern element changes only if the dialog produced a key. The
                    // used flags are refreshed whether or not that happened.
                    if (dialog.ImportedPatternElementKey.HasValue)
                    {
                        this.ItemViewModel.PatternElement = new UnionKeyOrId(dialog.ImportedPatternElementKey.Value.ConvertToFKey16());
                    }

                    dialog.Cleanup();

                    this.UpdatePatternElementUsedFlags();
                }
            }
        }

        private void OnKnittingElementComboBoxChanged(object sender, EventArgs e)
        {
            // A null key changes nothing on the item, but the change message is still published
            // afterwards.
            UnionKeyOrId? value = this.KnittingElementComboBoxHelper.KeyOrId;
            if (value.HasValue)
            {
                this.ItemViewModel.KnittingElement = value.Value;
                this.parentViewModel.StartBusinessCalculation(TableItemRefShapeMarkProperties.KnittingElement, this.ItemViewModel);
            }

            EventAggregator.Publish(new ShapeEditorChangeInfoMessage(this.parentViewModel.SingleShapeViewModel.SingleShape), false, "OnKnittingElementComboBoxChanged");
        }

        private bool OnPastePatternElementCommandCanExecute(object obj)
        {
            return Clipboard.ContainsData("PatternElement");
        }

        private void OnPastePatternElementCommandExecute()
        {
            // Checks the clipboard again at execution time, and treats non-string data as nothing
            // to paste.
            if (Clipboard.ContainsData("PatternElement"))
            {
                string xmlStr = Clipboard.GetData("PatternElement") as string;
                if (xmlStr != null)
                {
                    // XElement.Parse throws for text that is not well-formed XML; only a failed
                    // Load is reported through the message box.
                    XElement xmlElement = XElement.Parse(xmlStr);

                    //new pattern element will only be used to check if content already exists by meta-data comparison, but won't get used otherwise as actual attribute
                    IPatternElementData newPatternElement = DependencyInjectionFactory.GetInstance<IPatternElementData>();
                    bool success = newPatternElement.Load(xmlElement);

                    if (!success)
                    {
                        LanvemexMessageBox.Show(TranslationManager.Translation["ComponentControls_MsgBox_ErrorPastePatternElement"].ToString(), TranslationManager.Translation["Error"].ToString(), MessageBoxButton.OK, MessageBoxImage.Error);
                        return;
                    }

                    // Matching by MetaData.Id reuses an element the shape already holds instead of
                    // adding a duplicate copy.
                    IPatternElementItemViewModel alteredRodcaElement = this.ItemViewModel.SingleShapeViewModel.ShapeDataViewModel.PatternElementViewModel.Items.FirstOrDefault(itm => itm.PatternElement.MetaData.Id == newPatternElement.MetaData.Id);
                    if (alteredRodcaElement == null)
                    {
                        // A new element is assigned and the used flags are refreshed only when
                        // AddPatternElement reports success; otherwise the item is left unchanged.
                        if (this.ItemViewModel.SingleShapeViewModel.ShapeDataViewModel.PatternElementViewModel.AddPatternElement(newPatternElement))
                        {
                            this.ItemViewModel.PatternElement = (UnionKeyOrId)newPatternElement.MetaData.Key.ConvertToFKey16();
                            this.UpdatePatternElementUsedFlags();
                        }
                    }
                    else
                    {
                        // Points the item at the existing element's key rather than at the parsed
                        // copy.
                        this.ItemViewModel.PatternElement = (UnionKeyOrId)alteredRodcaElement.PatternElement.MetaData.Key.ConvertToFKey16();
                        this.UpdatePatternElementUsedFlags();
                    }
                }
            }
        }

        private bool OnRemovePictureCommandCanExecute(object obj)
        {
            // An unbound wrapper keeps Remove disabled.
            return this.ItemViewModel != null && !this.ItemViewModel.PatternElement.IsEmpty;
        }

        private void OnRemovePictureCommandExecute()
        {
            // A default UnionKeyOrId is empty, which also disables Remove until a new element is
            // set.
            this.ItemViewModel.PatternElement = new UnionKeyOrId();
            this.UpdatePatternElementUsedFlags();
        }

        /// <summary>
        /// Does nothing unless the top-level data presenter is an IPatternData; a null checker from
        /// the factory is skipped by the ?. operator.
        /// </summary>
        private void UpdatePatternElementUsedFlags()
        {
            IGlobalStatus globalStatus = DependencyInjectionFactory.GetInstance<IGlobalStatus>();

            if (globalStatus.TopLevelDataPresenter is IPatternData pattern)
            {
                DependencyInjectionFactory.GetInstance<IUsedFlagChecker>()?.CheckState(pattern);
            }
        }
    }
}
