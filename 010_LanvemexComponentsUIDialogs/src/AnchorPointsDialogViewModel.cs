/*
 * Backs a dialog that edits how each element of a single shape is anchored: which of its own lines
 * and which line of the shape's base element it docks to, at the start or end, and with what
 * offset. Setting SingleShape, or receiving a ShapeEditorChangeInfoMessage, rebuilds the element
 * list (writing default anchors into the model), the base-line list and the element-line list,
 * then raises change notifications. Choosing an element through SelectedShapeElement refreshes
 * only the values that depend on it. Each anchor setter writes straight into the selected
 * element's ElementAnchorRef and then calls UpdateRasterizeCache to rebuild the form. The
 * subscription taken in the constructor is released in Cleanup.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using System.Windows.Media;
using Lanvemex.Components.Business;
using Lanvemex.Components.Data;
using Lanvemex.Components.Data.PatternData.Shape;
using Lanvemex.Components.Data.PatternData.Tables;
using Lanvemex.Components.Infrastructure;
using Lanvemex.Components.UI.Helpers;
using Lanvemex.Components.ViewModelFactory;
using Lanvemex.Translation;

namespace Lanvemex.Components.UI.Dialogs
{
    [HelpTopic(HelpTopicId.Dialog_AnchorPoints)]
    public class AnchorPointsDialogViewModel : DialogViewModelBase, IEventAggregatorConsumer<Tables.ShapeEditorChangeInfoMessage>
    {
        /// <summary>
        /// Cleared and refilled in place rather than replaced; a plain List raises no collection
        /// events, so FillShapeElements must notify ShapeElements itself.
        /// </summary>
        private readonly List<ObjectToText<IShapeElement>> shapeElements = new List<ObjectToText<IShapeElement>>();
        private IShapeElement baseShapeElement;
        /// <summary>
        /// Replaced with a new collection on each rebuild rather than cleared, so bindings only see
        /// the new items after the BaseLines notification.
        /// </summary>
        private ObservableCollection<ImageTextComboBoxItem> baseLines = new ObservableCollection<ImageTextComboBoxItem>();
        /// <summary>
        /// The two mirror flags are kept only in this view model; setting them neither touches the
        /// anchor reference nor rebuilds the form.
        /// </summary>
        private bool isBaseLineMirrored;
        private bool isElementLineMirrored;
        private ObservableCollection<ImageTextComboBoxItem> elementLines = new ObservableCollection<ImageTextComboBoxItem>();
        private IShapeElement selectedShapeElement;
        /// <summary>
        /// Starts at -1, meaning no list entry is chosen until FillShapeElements sets it to 0.
        /// </summary>
        private int selectedShapeElementIndex = -1;
        private ISingleShape singleShape;

        public AnchorPointsDialogViewModel()
        {
            EventAggregator.Subscribe(this);
        }

        public string DialogTitle
        {
            // Combines the translated title with the shape's name, so SingleShape must be set
            // before this is read.
            get { return TranslationManager.Translation["AnchorPointsDialogTitle"].ToString() + " - " + this.SingleShape.MetaData.Name; }
        }

        #region Anchor Parameter
        public ObservableCollection<ImageTextComboBoxItem> ElementLines
        {
            get { return this.elementLines; }
        }

        public bool IsElementLineEnd
        {
            // With no element selected IsElementLineStart is false, so this reads true; writing it
            // then has no effect because the start setter needs a selection.
            get { return !this.IsElementLineStart; }
            set { this.IsElementLineStart = !value; }
        }

        public bool IsElementLineMirrored
        {
            get { return this.isElementLineMirrored; }
            set
            {
                if (this.isElementLineMirrored != value)
                {
                    this.isElementLineMirrored = value;
                    this.OnPropertyChanged(() => this.IsElementLineMirrored);
                }
            }
        }

        public bool IsElementLineStart
        {
            //DockingType
            get { return this.SelectedShapeElement != null && this.SelectedShapeElement.ElementAnchorRef.DockingTypeElement == ShapeDocking.StartOfLine; }
            set
            {
                // == and != share precedence and bind left to right, so this compares the current
                // "is start" state with value: for a docking of EndOfLine and value true it reads
                // (false != true), and the write goes ahead.
                if (this.SelectedShapeElement != null && this.SelectedShapeElement.ElementAnchorRef.DockingTypeElement == ShapeDocking.StartOfLine != value)
                {
                    // Docking is a two-way choice here: any value other than true writes
                    // EndOfLine.
                    this.SelectedShapeElement.ElementAnchorRef.DockingTypeElement = value ? ShapeDocking.StartOfLine : ShapeDocking.EndOfLine;
                    this.OnPropertyChanged(() => this.IsElementLineStart);
                    // The end flag is derived from the start flag, so both are notified whenever
                    // the docking changes.
                    this.OnPropertyChanged(() => this.IsElementLineEnd);

                    UpdateRasterizeCache();
                }
            }
        }

        public ImageTextComboBoxItem SelectedElementLine
        {
            //LineKey
            get
            {
                // Finds the combo item whose key matches the anchor's element line key; returns
                // null when nothing is selected or no item in the current list matches.
                return this.SelectedShapeElement == null ? null : this.ElementLines.FirstOrDefault(line =>
                {
                    Key16 k = (Key16)line.DropDownContent.HelperObject;

                    // IEquatable<Key16> not working in this scenario, bug in WPF behavior: 
                    // http://stackoverflow.com/questions/1229184/wpf-selected-item-for-listview-not-considering-iequatable
                    return this.SelectedShapeElement.ElementAnchorRef.LineKeyElement.Key.Key == k.Key;
                });
            }
            set
            {
                // A null value is ignored, so clearing the combo selection never wipes the
                // anchor's line key.
                if (this.SelectedShapeElement == null || value == null)
                {
                    return;
                }
                Key16 k2 = (Key16)value.DropDownContent.HelperObject;
                if (this.SelectedShapeElement.ElementAnchorRef.LineKeyElement.Key.Key != k2.Key)
                {
                    // The combo stores a Key16 while the anchor stores the value produced by
                    // ConvertToFKey16, so every write from the list goes through this conversion.
                    this.SelectedShapeElement.ElementAnchorRef.LineKeyElement = k2.ConvertToFKey16();
                    this.OnAutoPropertyChanged();

                    UpdateRasterizeCache();
                }
            }
        }

        public IShapeElement SelectedShapeElement
        {
            get { return this.selectedShapeElement; }
            set
            {
                if (value != this.selectedShapeElement)
                {
                    this.selectedShapeElement = value;
                    this.OnPropertyChanged(() => this.SelectedShapeElement);

                    // Rebuilds the element-line list for the new element and re-notifies every
                    // value that reads from it.
                    this.DisplayShapeElement();
                }
            }
        }

        public int SelectedShapeElementIndex
        {
            get { return this.selectedShapeElementIndex; }
            set
            {
                if (value != this.selectedShapeElementIndex)
                {
                    this.selectedShapeElementIndex = value;
                    // Only tracks the list position for the view; changing it doesn't change
                    // SelectedShapeElement.
                    this.OnPropertyChanged(() => this.SelectedShapeElementIndex);
                }
            }
        }

        public IEnumerable<ObjectToText<IShapeElement>> ShapeElements
        {
            get { return this.shapeElements; }
        }

        public ISingleShape SingleShape
        {
            get { return this.singleShape; }
            // There is no equality guard, so assigning even the same shape rebuilds all lists and
            // notifications.
            set
            {
                this.singleShape = value;
                // Must run before FillBaseLines: it is what sets baseShapeElement, and reversing
                // the calls would build the base lines from the previous shape's element.
                this.FillShapeElements();
                this.FillBaseLines();

                this.OnPropertyChanged(() => this.SingleShape);
                this.OnPropertyChanged(() => this.AnchorOffsetTitle);
                this.OnPropertyChanged(() => this.DialogTitle);

                // Runs last so the element lines and every anchor value are read after the shape's
                // elements have been refilled.
                this.DisplayShapeElement();
            }
        }
        #endregion

        #region Base Parameter
        public ObservableCollection<ImageTextComboBoxItem> BaseLines
        {
            get { return this.baseLines; }
        }

        public bool IsBaseLineEnd
        {
            get { return !this.IsBaseLineStart; }
            set { this.IsBaseLineStart = !value; }
        }

        public bool IsBaseLineMirrored
        {
            get { return this.isBaseLineMirrored; }
            set
            {
                if (this.isBaseLineMirrored != value)
                {
                    this.isBaseLineMirrored = value;
                    this.OnPropertyChanged(() => this.IsBaseLineMirrored);
                }
            }
        }

        public bool IsBaseLineStart
        {
            //DockingType
            get { return this.SelectedShapeElement != null && this.SelectedShapeElement.ElementAnchorRef.DockingTypeBase == ShapeDocking.StartOfLine; }
            set
            {
                if (this.SelectedShapeElement != null && this.SelectedShapeElement.ElementAnchorRef.DockingTypeBase == ShapeDocking.StartOfLine != value)
                {
                    this.SelectedShapeElement.ElementAnchorRef.DockingTypeBase = value ? ShapeDocking.StartOfLine : ShapeDocking.EndOfLine;
                    this.OnPropertyChanged(() => this.IsBaseLineStart);
                    this.OnPropertyChanged(() => this.IsBaseLineEnd);

                    UpdateRasterizeCache();
                }
            }
        }

        public ImageTextComboBoxItem SelectedBaseLine
        {
            //LineKey
            get
            {
                // Matches against the selected element's LineKeyBase, yet searches BaseLines,
                // which are built from the shape's base element rather than from the selection.
                return this.SelectedShapeElement == null ? null : this.BaseLines.FirstOrDefault(line =>
                {
                    Key16 k = (Key16)line.DropDownContent.HelperObject;
                    // IEquatable<Key16> not working in this scenario, bug in WPF behavior: 
                    // http://stackoverflow.com/questions/1229184/wpf-selected-item-for-listview-not-considering-iequatable
                    return this.SelectedShapeElement.ElementAnchorRef.LineKeyBase.Key.Key == k.Key;
                });
            }
            set
            {
                // A null value or missing selection leaves LineKeyBase unchanged.
                if (this.SelectedShapeElement == null || value == null)
                {
                    return;
                }
                Key16 k2 = (Key16)value.DropDownContent.HelperObject;
                if (this.SelectedShapeElement.ElementAnchorRef.LineKeyBase.Key.Key != k2.Key)
                {
                    // Every element keeps its own base line key; changing it here affects only the
                    // selected element.
                    this.SelectedShapeElement.ElementAnchorRef.LineKeyBase = k2.ConvertToFKey16();
                    this.OnAutoPropertyChanged();

                    UpdateRasterizeCache();
                }
            }
        }
        #endregion

        #region Group Parameter
        public string AnchorOffsetTitle
        {
            get
            {
                // Appends the offset unit in brackets: for ShapeInputType.Lines with
                // ShapeInputUnit.cm the result is the group text, " (", the translated cm unit and
                // ")"; Mixed, Oversize and Stitches use the stitch unit, and any other input type
                // keeps the bare group text.
                string title = TranslationManager.Translation["OffsetDialogAnchorGroup"].ToString();

                if (this.SingleShape != null)
                {
                    switch (this.SingleShape.ShapeInputType)
                    {
                        case ShapeInputType.Lines:
                            title += " (";
                            // Any unit other than cm is shown with the inch text.
                            title += this.SingleShape.ShapeInputUnit == ShapeInputUnit.cm
                                ? TranslationManager.Translation["CMDialogAnchorOffsetUnit"].ToString()
                                : TranslationManager.Translation["InchDialogAnchorOffsetUnit"].ToString();
                            title += ")";
                            break;
                        case ShapeInputType.Mixed:
                        case ShapeInputType.Oversize:
                        case ShapeInputType.Stitches:
                            title += " (";
                            title += TranslationManager.Translation["StitchDialogAnchorOffsetUnit"].ToString();
                            title += ")";
                            break;
                    }
                }
                return title;
            }
        }

        public double HorizontalOffset
        {
            // Reads 0.0 while no element is selected; the setter then ignores writes.
            get { return this.SelectedShapeElement == null ? 0.0 : this.SelectedShapeElement.ElementAnchorRef.PositionElement.X; }
            set
            {
                if (this.SelectedShapeElement != null)
                {
                    //Ist eine Veränderung eingetreten?
                    if (this.SelectedShapeElement.ElementAnchorRef.PositionElement.X.Equals(value) == false)
                    {
                        // Builds a new Position from the new X and the current Y rather than
                        // changing X on the existing value.
                        this.SelectedShapeElement.ElementAnchorRef.PositionElement = new Position<double>(value, this.SelectedShapeElement.ElementAnchorRef.PositionElement.Y);

                        this.OnPropertyChanged(() => this.HorizontalOffset);

                        UpdateRasterizeCache();
                    }
                }
            }
        }

        public double VerticalOffset
        {
            get { return this.SelectedShapeElement == null ? 0.0 : this.SelectedShapeElement.ElementAnchorRef.PositionElement.Y; }
            set
            {
                if (this.SelectedShapeElement != null)
                {
                    //Ist eine Veränderung eingetreten?
                    if (this.SelectedShapeElement.ElementAnchorRef.PositionElement.Y.Equals(value) == false)
                    {
                        // Keeps the current X and takes the new Y, mirroring the horizontal
                        // setter.
                        this.SelectedShapeElement.ElementAnchorRef.PositionElement = new Position<double>(this.SelectedShapeElement.ElementAnchorRef.PositionElement.X, value);

                        this.OnPropertyChanged(() => this.VerticalOffset);

                        UpdateRasterizeCache();
                    }
                }
            }
        }

        public int VerticalOffsetDecimalPlaces
        {
            // Only Mixed input allows one decimal place; every other case, including no shape,
            // uses whole numbers.
            get { return this.SingleShape == null || this.SingleShape.ShapeInputType != ShapeInputType.Mixed ? 0 : 1; }
        }

        public double VerticalOffsetStep
        {
            // Pairs with VerticalOffsetDecimalPlaces: Mixed steps by 0.5, everything else by 1.0.
            get { return this.SingleShape == null || this.SingleShape.ShapeInputType != ShapeInputType.Mixed ? 1.0 : .5; }
        }
        #endregion

        public override void Cleanup()
        {
            // Pairs with the Subscribe in the constructor so Handle is no longer called for this
            // instance after cleanup.
            EventAggregator.Unsubscribe(this);
            base.Cleanup();
        }

        public override void OnLanguageChanged()
        {
            base.OnLanguageChanged();

            this.OnPropertyChanged(() => this.AnchorOffsetTitle);

            // Combo texts are translated when the items are built, so both line lists must be
            // rebuilt to pick up the new language.
            this.FillElementLines();
            this.FillBaseLines();
        }

        /// <summary>
        /// Runs the same rebuild as setting SingleShape but keeps the current shape and doesn't
        /// re-notify SingleShape or DialogTitle.
        /// </summary>
        public void Handle(Tables.ShapeEditorChangeInfoMessage message)
        {
            //bei Größenänderung erhält Verankerungstabelle vor MetaDaten und Größe Meldung
            this.FillShapeElements();
            this.FillBaseLines();
            this.OnPropertyChanged(() => this.AnchorOffsetTitle);
            // Re-notifies the anchor values because FillShapeElements may have written default
            // anchors into the model.
            this.DisplayShapeElement();
        }

        /// <summary>
        ///     Implementations for the Ok action.
        /// </summary>
        protected override bool OnOk()
        {
            // Returns true unconditionally; the setters have already written every edit into the
            // anchor references, so there is nothing left to apply here.
            return true;
        }

        private void DisplayShapeElement()
        {
            //Fill Combobox
            this.FillElementLines();

            // Raised after FillElementLines so the getter searches the newly built list.
            this.OnPropertyChanged(() => this.SelectedElementLine);
            this.OnPropertyChanged(() => this.IsElementLineStart);
            this.OnPropertyChanged(() => this.IsElementLineEnd);

            // The base lines themselves aren't rebuilt here because they come from the base
            // element, not from the selection; only the selected entry changes.
            this.OnPropertyChanged(() => this.SelectedBaseLine);
            this.OnPropertyChanged(() => this.IsBaseLineStart);
            this.OnPropertyChanged(() => this.IsBaseLineEnd);

            this.OnPropertyChanged(() => this.HorizontalOffset);
            this.OnPropertyChanged(() => this.VerticalOffset);

            this.OnPropertyChanged(() => this.VerticalOffsetDecimalPlaces);
            this.OnPropertyChanged(() => this.VerticalOffsetStep);
        }

        private void FillBaseLines()
        {
            // A null baseShapeElement yields an empty list.
            this.baseLines = this.GetLinesFromShapeElement(this.baseShapeElement);
            this.OnPropertyChanged(() => this.BaseLines);
        }

        private void FillElementLines()
        {
            // Built from the selected element, so with no selection the element combo is empty.
            this.elementLines = this.GetLinesFromShapeElement(this.SelectedShapeElement);
            this.OnPropertyChanged(() => this.ElementLines);
        }

        private void FillShapeElements()
        {
            this.shapeElements.Clear();
            // Reset up front so a null shape, or one with no elements, leaves no base element
            // behind.
            this.baseShapeElement = null;

            if (this.singleShape != null && this.singleShape.AllShapeElements.Any())
            {
                IShapeDataViewModel dataModel = ViewModelFactory.ViewModel.Factory.GetShapeDataViewModel(this.singleShape.ShapeData);
                ISingleShapeViewModel singleModel = null;

                // Searches each size item for the view model wrapping this exact shape instance;
                // the first match wins.
                foreach (IShapeSizeItemViewModel sizeModel in dataModel.Items)
                {
                    singleModel = sizeModel.SingleShapeCollection.FirstOrDefault(itm => itm.SingleShape == this.singleShape);
                    if (singleModel != null)
                    {
                        break;
                    }
                }

                this.baseShapeElement = this.singleShape.BaseShapeElement;

                foreach (IShapeElementViewModel element in singleModel.ShapeElementViewModelCollection)
                {
                    // Elements of type None, and elements with no line references, never appear in
                    // the list.
                    if (element.ShapeElementType != ShapeElementType.None)
                    {
                        // The display name is the text of the type view model's item whose value
                        // equals the element's type.
                        string name = element.ShapeElementTypeViewModel.Items.First(d => d.Value == element.ShapeElementType).DisplayText;
                        if (element.ShapeLinesRef.Any())
                        {
                            this.shapeElements.Add(new ObjectToText<IShapeElement>(name, element.ShapeElement));
                        }
                    }
                }

                foreach (IShapeElement se in this.shapeElements.Select(el => el.Object))
                {
                    IShapeElementAnchorRef shapeElementRef = se.ElementAnchorRef;
                    // Writes default anchors into the model for any listed element still missing
                    // them: an empty base key becomes StartOfLine on the base element's first line
                    // key.
                    if (shapeElementRef.LineKeyBase.IsEmpty)
                    {
                        shapeElementRef.DockingTypeBase = ShapeDocking.StartOfLine;
                        // Without a base element the docking is still set to StartOfLine, but
                        // LineKeyBase stays empty.
                        if (this.baseShapeElement != null)
                        {
                            shapeElementRef.LineKeyBase = this.baseShapeElement.ShapeLineKeys.First().ConvertToFKey16();
                        }
                    }
                    // An empty element key also resets the offset to (0, 0), so an element without
                    // an anchor starts at the start of its own first line.
                    if (shapeElementRef.LineKeyElement.IsEmpty)
                    {
                        shapeElementRef.PositionElement = new Position<double>(0, 0);
                        shapeElementRef.DockingTypeElement = ShapeDocking.StartOfLine;
                        shapeElementRef.LineKeyElement = se.ShapeLineKeys.First().ConvertToFKey16();
                    }
                }
            }

            this.OnPropertyChanged(() => this.ShapeElements);

            // When no element is selected, or the selected one is not in the list, the list index
            // is reset to 0 so the view can pick the first entry. The element itself is set
            // through SelectedShapeElement, not here.
            if (this.SelectedShapeElement == null || this.ShapeElements.All(se => se.Object != this.SelectedShapeElement))
            {
                // Setting 0 when the index is already 0 raises nothing, because the index setter
                // only notifies on change.
                this.SelectedShapeElementIndex = 0;
            }
        }

        private ObservableCollection<ImageTextComboBoxItem> GetLinesFromShapeElement(IShapeElement shapeElement)
        {
            ObservableCollection<ImageTextComboBoxItem> rt = new ObservableCollection<ImageTextComboBoxItem>();

            if (shapeElement != null)
            {
                // Line keys of the element are looked up in the shape's line table to get each
                // line's colour and location.
                ITableRefShapeLine tableShapeLines = this.singleShape.Tables.TableOfRef<ITableRefShapeLine>(TableKind.ShapeLine);

                // zuerst nach Linien der Verankerungs Form filtern, nach Haupt Linien 
                ITableItemRefShapeLine[] parentLines = shapeElement.ShapeLineKeys
                    .Where(key =>
                    {
                        ushort main;
                        ushort sub;
                        key.GetShapeLineMainAndSubNumber(out main, out sub);
                        // Keeps only main lines, those whose sub number is 0; sub lines are never
                        // offered as anchor lines.
                        return sub == 0;
                    })
                    .Select(key => tableShapeLines[key]).ToArray();

                // Without vertical-axis mirroring every main line goes in this list and the left
                // list stays empty; with it, this list keeps only right-half lines.
                ITableItemRefShapeLine[] parentLinesRight = shapeElement.MirrorType != ShapeMirrorType.MirrorOnVerticalAxis
                    ? parentLines
                    : parentLines.Where(l => l.LineLocationForMainLine == LineLocation.RightHalf).ToArray();

                // Main lines whose location is neither half are left out of both lists when the
                // element is mirrored on the vertical axis.
                ITableItemRefShapeLine[] parentLinesLeft = shapeElement.MirrorType != ShapeMirrorType.MirrorOnVerticalAxis
                    ? new ITableItemRefShapeLine[0]
                    : parentLines.Where(l => l.LineLocationForMainLine == LineLocation.LeftHalf).ToArray();

                // bestehende übernehmen
                if (parentLinesRight.Length > 0)
                {
                    // Items are numbered from 1 in list order; the key in HelperObject is what the
                    // selection getters and setters compare and store.
                    for (int i = 0; i <= parentLinesRight.Length - 1; i++)
                    {
                        rt.Add(new ImageTextComboBoxItem
                        {
                            DropDownContent = new ImageTextComboBoxContent
                            {
                                Text = TranslationManager.Translation["LineDialogAnchorTextBoxDropDown"] + " " + (i + 1),
                                ImageBrush = parentLinesRight[i].ItemColor.Brush,
                                HelperObject = parentLinesRight[i].Key
                            }
                        });
                    }
                }

                // gespiegelte Linien einfügen
                if (parentLinesLeft.Length > 0)
                {
                    // Numbering restarts at 1 and the text is tab-indented, so with two right and
                    // one left line the entries read "<text> 1", "<text> 2" and "\t<text> 1".
                    for (int i = 0; i <= parentLinesLeft.Length - 1; i++)
                    {
                        rt.Add(new ImageTextComboBoxItem
                        {
                            DropDownContent = new ImageTextComboBoxContent
                            {
                                Text = "\t" + TranslationManager.Translation["LineDialogAnchorTextBoxDropDown"] + " " + (i + 1),
                                ImageBrush = parentLinesLeft[i].ItemColor.Brush,
                                HelperObject = parentLinesLeft[i].Key
                            }
                        });
                    }
                }
            }
            return rt;
        }

        /// <summary>
        ///     Ruft das erneute Aufbereiten der Form auf bzw. zeigt eine neue Form an
        /// </summary>
        private void UpdateRasterizeCache()
        {
            // Called after every anchor edit so the form is rebuilt from the changed anchors.
            IShapeToForm shapeToForm = DependencyInjectionFactory.GetInstance<IShapeToForm>();
            // Both flags are set on the resolved instance before CreateForm, which the rebuild in
            // Collection mode then runs with.
            shapeToForm.IsThumbnailUpdateDisabled = true;
            shapeToForm.IsRasteringWithSubKeys = true;
            shapeToForm.CreateForm(this.SingleShape, FormCreationWorkingMode.Collection);
            // Each error collected by CreateForm is published individually; the dialog itself does
            // not react to them.
            foreach (IEvidenceMessageBase evidenceMessage in shapeToForm.Errors)
            {
                //Fehler in der Ausgabe anzeigen
                EventAggregator.Publish(new OutputWindowMessage(evidenceMessage), false, nameof(UpdateRasterizeCache));
            }
        }
    }
}
