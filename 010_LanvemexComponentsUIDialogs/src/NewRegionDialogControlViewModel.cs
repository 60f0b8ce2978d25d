/*
 * Backs a dialog that appends a new region of rows to the current knitting pattern. The
 * constructor resolves the pattern, a start-configuration controller, a filling-element selector
 * and a colour selector. It then fills the dialog from the pattern's stored NewRegionData or, when
 * that is empty, from a semicolon-separated Name=value string read through IInterProcessData. On
 * OK, CreateNewRegion runs inside one transaction: it widens the design if needed, appends and
 * fills RegionHeight rows, registers the region, and applies start, pickup, comb, clamp and 1x1
 * settings. SaveNewRegionData then writes the chosen values back to NewRegionData, where the next
 * dialog finds them.
 */
using System;
using System.Collections.Generic;
using System.Linq;

using Lanvemex.Components.Business;
using Lanvemex.Components.Data;
using Lanvemex.Components.Data.IO.KnittingElements;
using Lanvemex.Components.Data.PatternData;
using Lanvemex.Components.Data.PatternData.Config;
using Lanvemex.Components.Data.PatternData.KnittingElement;
using Lanvemex.Components.Data.PatternData.Pattern;
using Lanvemex.Components.Data.PatternData.Start;
using Lanvemex.Components.Data.PatternData.State;
using Lanvemex.Components.Data.PatternData.Tables;
using Lanvemex.Components.Infrastructure;
using Lanvemex.Components.Technic;
using Lanvemex.Components.UI.UserControls;

namespace Lanvemex.Components.UI.Dialogs
{
    using KnittingTechnology = Lanvemex.Components.Data.PatternData.KnittingTechnology;

    /// <summary>
    /// View model for the new-region dialog. It holds the chosen size, colour, filling element and
    /// knitting technology, and turns them into pattern rows when the dialog is confirmed. The
    /// HelpTopic attribute links it to the NewRegion help entry.
    /// </summary>
    [HelpTopic(HelpTopicId.NewRegion)]
    public class NewRegionDialogControlViewModel : DialogViewModelBase
    {
        /// <summary>
        /// Wires up the collaborators only outside design mode. In the designer, patternData,
        /// startConfigControl and the colour controller stay null, and only the field initializers
        /// at the bottom of the class run.
        /// </summary>
        public NewRegionDialogControlViewModel()
        {
            if (!IsDesignMode)
            {
                // The top-level data presenter is cast directly to IPatternData, so a presenter of
                // another type throws InvalidCastException here.
                patternData = (IPatternData)DependencyInjectionFactory.GetInstance<IGlobalStatus>().TopLevelDataPresenter;

                startConfigControl = DependencyInjectionFactory.GetInstance<IStartConfigRefController>();
                var startDataRef = DependencyInjectionFactory.GetInstance<IStartDataRef>();
                // Init runs first, so the controller has its StartDataRef before the machine's
                // clamp configuration and comb type id are applied. It also runs before Load or
                // LoadNewRegionData write into its DirectValues and StartDataRef.
                startConfigControl.Init(startDataRef);
                startConfigControl.SetMachineConfiguration(
                    patternData.MachineData.Attrib.Clamp.UsedConfig,
                    patternData.MachineData.Attrib.Comb.TypeId);
                startConfigControl.Configuration.ShowEmptyEntries = false;

                // Limits the filling-element picker to needle and regionized knitting elements.
                // Both its visible tree and its current folder are rooted at the filling-element
                // folder. CreateNewRegion later reads the picked KeyOrId from this controller.
                fillKeController.AllowedKnittingElementTypes = new List<KnittingElementTypes> { KnittingElementTypes.Needle, KnittingElementTypes.Regionized };
                fillKeController.VisibleRootId = IoConstants.FillingElementFolderId;
                fillKeController.FolderId = IoConstants.FillingElementFolderId;

                allColorTypesColorSelectionController = DependencyInjectionFactory.GetInstance<IAllColorTypesColorSelectionController>();
                // Every display flag, including the empty colour and all yarn carriers, is set
                // before Init is called on the colour controller.
                AllColorTypesColorSelectionController.ShowEmptyColor = true;
                AllColorTypesColorSelectionController.ShowYarnColor = true;
                AllColorTypesColorSelectionController.ShowMagazineColor = true;
                AllColorTypesColorSelectionController.ShowYarnCarrierColor = true;
                AllColorTypesColorSelectionController.ShowAllYarnCarrier = true;
                allColorTypesColorSelectionController.Init();

                // ColorTypes wraps the single colour controller in a one-element list.
                ColorTypes = new List<IAllColorTypesColorSelectionController> { AllColorTypesColorSelectionController };

                // Stored NewRegionData from an earlier creation in this pattern takes priority.
                // The serialized settings string is used only when that data is empty.
                if (!patternData.DesignStateData.NewRegionData.IsEmpty)
                {
                    LoadNewRegionData();
                }
                else
                {
                    // The string returned here is handed to Load, which parses it as
                    // semicolon-separated Name=value pairs.
                    var newRegionDialogHeight = DependencyInjectionFactory.GetInstance<IInterProcessData>().GetViewModelDataNewRegionSerialize();
                    Load(newRegionDialogHeight);
                }
            }
        }

        /// <summary>
        /// The setter discards the assigned value, so the property returns the controller resolved
        /// in the constructor, or null in design mode.
        /// </summary>
        public IAllColorTypesColorSelectionController AllColorTypesColorSelectionController
        {
            get
            {
                return allColorTypesColorSelectionController;
            }

            set
            {
            }
        }

        /// <summary>
        /// Builds a fresh list on each read. It makes colour keys for colour index 1 through 11,
        /// each with sub-index 0 under an empty group key, and skips any index that has no entry in
        /// the colour table. When patternData is null, every lookup yields null and the list is
        /// empty.
        /// </summary>
        public IEnumerable<ITableItemColor> ColorPatches
        {
            get
            {
                var list = new List<ITableItemColor>();
                for (ushort colorIndex = 1; colorIndex < 12; colorIndex++)
                {
                    var key = ColorTableKeyExtension.CreateColorKey(Key16.Empty, colorIndex, 0);
                    var color = patternData?.Tables.TableOf<ITableColor>(TableKind.Color).Get(key);
                    if (color != null)
                    {
                        list.Add(color);
                    }
                }

                return list;
            }
        }

        public IList<IAllColorTypesColorSelectionController> ColorTypes { get; set; }

        public IKnittingElementSelectorController FillKeController => fillKeController;

        /// <summary>
        /// True only when the pattern metadata reports the FullyFashion fabric type.
        /// </summary>
        public bool IsFullyFashion
        {
            get
            {
                return this.patternData.MetaData.FabricType == FabricType.FullyFashion;
            }
        }

        /// <summary>
        /// Derived from KnittingTechnology. Its change notification is raised by that property's
        /// setter, not by this one.
        /// </summary>
        public bool IsOneXOne => KnittingTechnology == KnittingTechnology.OneXOne;

        public KnittingTechnology KnittingTechnology
        {
            get
            {
                return knittingTechnology;
            }

            // Notifies only on an actual change. It also raises IsOneXOne, since that property is
            // computed from this one. CreateNewRegion applies the 1x1 technic when this value
            // equals OneXOne.
            set
            {
                if (KnittingTechnology != value)
                {
                    knittingTechnology = value;
                    OnAutoPropertyChanged();
                    OnPropertyChanged(() => IsOneXOne);
                }
            }
        }

        public int PatternHeightMaximum => rangesDistributor.Pattern_MaxRows;

        public int PatternWidthMaximum => rangesDistributor.Pattern_MaxNeedles;

        /// <summary>
        /// Number of rows CreateNewRegion appends. Notification is raised only when the value
        /// differs; the upper limit exposed to the view is PatternHeightMaximum.
        /// </summary>
        public int RegionHeight
        {
            get
            {
                return regionHeight;
            }

            set
            {
                if (RegionHeight != value)
                {
                    regionHeight = value;
                    OnAutoPropertyChanged();
                }
            }
        }

        /// <summary>
        /// Number of needle columns that are coloured and filled. With doubling, CreateNewRegion
        /// adds the left and right excess to it for layout and widening, but it still fills only
        /// RegionWidth columns.
        /// </summary>
        public int RegionWidth
        {
            get
            {
                return regionWidth;
            }

            set
            {
                if (RegionWidth != value)
                {
                    regionWidth = value;
                    OnAutoPropertyChanged();
                }
            }
        }

        /// <summary>
        /// Creates a new command object on each read. Executing it passes the clicked colour patch
        /// to the colour controller.
        /// </summary>
        public ActionCommand<ITableItemColor> SelectColorCommand =>
            new ActionCommand<ITableItemColor>(OnSelectColorCommandExecute);

        /// <summary>
        /// Casts the start controller's View to a WPF UserControl for embedding in the dialog. A
        /// view of another type throws InvalidCastException.
        /// </summary>
        public System.Windows.Controls.UserControl StartConfigControl => (System.Windows.Controls.UserControl)startConfigControl.View;

        /// <summary>
        /// Cleans up the filling-element selector, the start controller and the colour controller
        /// before the base cleanup runs.
        /// </summary>
        public override void Cleanup()
        {
            fillKeController.Cleanup();
            startConfigControl.Cleanup();
            allColorTypesColorSelectionController.Cleanup();

            base.Cleanup();
        }

        /// <summary>
        /// Stores the dialog's current ActualHeight through IInterProcessData before the region is
        /// built. The result of CreateNewRegion is returned as the OK result; on the path shown it
        /// is always true.
        /// </summary>
        protected override bool OnOk()
        {
            DependencyInjectionFactory.GetInstance<IInterProcessData>().SetNewRegionDialogHeight(Dialog.ActualHeight);

            return CreateNewRegion();
        }

        /// <summary>
        /// Does nothing when the colour controller is null, as it is in design mode.
        /// </summary>
        private void OnSelectColorCommandExecute(ITableItemColor color)
        {
            if (AllColorTypesColorSelectionController != null)
            {
                AllColorTypesColorSelectionController.SelectedColor = color;
            }
        }

        /// <summary>
        /// Names used as keys in the settings string that Load reads with Enum.TryParse, so the
        /// text before each '=' must match a member exactly, including case. Names with no case in
        /// Load reach the default branch and change nothing. These include IsStartExpanded and the
        /// _KnittingTechnology and _MirrorKind entries for the start and pickup elements.
        /// </summary>
        private enum LoadSaveAttribute
        {
            RegionHeight,
            RegionWidth,
            YarnColorItem,
            FillKnittingElementKeyOrId,
            FillKnittingElementKeyOrId_KnittingTechnology,
            FillKnittingElementKeyOrId_MirrorKind,
            UseComb,
            UseClamp,
            UsePickupAfterPressOff,
            PickupAfterPressOffKnittingElement,
            PickupAfterPressOffKnittingElement_KnittingTechnology,
            PickupAfterPressOffKnittingElement_MirrorKind,
            UseStart,
            IsStartExpanded,
            StartKnittingElement,
            StartKnittingElement_KnittingTechnology,
            StartKnittingElement_MirrorKind,
            StartRowRangeMarks,
            UseDoubling,
            DoublingKnittingElement,
            DoublingKnittingElement_KnittingTechnology,
            DoublingKnittingElement_MirrorKind,
            DoublingExceedsLeft,
            DoublingExceedsRight,
            IsDoublingExceedsSameValueBothSides,
            InverseDoublingKnittingElement,
            InverseDoublingKnittingElement_KnittingTechnology,
            InverseDoublingKnittingElement_MirrorKind,
            InverseDoublingExceedsLeft,
            InverseDoublingExceedsRight,
            IsInverseDoublingExceedsSameValueBothSides,
        }

        /// <summary>
        /// Builds the region inside one transaction. It works out the layout width and offsets,
        /// widens the design if necessary, and appends and fills RegionHeight rows. It then
        /// registers the region and runs the start, pickup, comb/clamp and 1x1 steps on it. The
        /// transaction is closed before SaveNewRegionData copies the region's settings into
        /// NewRegionData.
        /// </summary>
        bool CreateNewRegion()
        {
            // With RegionHeight zero, no row is added, and both ids are still Key32.Empty when
            // AddRegion is called.
            var rowId1 = Key32.Empty;
            var rowId2 = Key32.Empty;
            var transactionHandling = DependencyInjectionFactory.GetInstance<ITransactionManager>();
            // StartTransaction and StartTask open the scope that CloseTransaction ends near the
            // end of this method.
            transactionHandling.StartTransaction(TransactionId.StateData_CreateRegion);
            transactionHandling.StartTask();

            // xColumnOffset shifts the filled area right by the left doubling excess. column
            // centres the layout in a design that is not widened. The local regionWidth shadows
            // the field and holds the layout width. Example: RegionWidth 100 with doubling excess
            // 5 left and 5 right gives a layout width of 110 and xColumnOffset 5.
            var xColumnOffset = 0;
            var column = 0;
            var regionWidth = RegionWidth;
            if (startConfigControl.StartDataRef.UseDoubling)
            {
                xColumnOffset = startConfigControl.StartDataRef.DoublingExcessWidthLeft;
                regionWidth = RegionWidth + startConfigControl.StartDataRef.DoublingExcessWidthLeft + startConfigControl.StartDataRef.DoublingExcessWidthRight;
            }

            // expand pattern if new region exceeds bounds
            var nrNeedles = patternData.DesignStateData.NrOfNeedles;
            // nrNeedles keeps the width from before any insertion and later sets the row width.
            // When the layout is wider, the difference is split with the smaller half on the left.
            // Example: 100 needles and layout width 105 give halfWidth 2 and rest 3. Three needles
            // are inserted after the last needle and two at column 0, for 105 needles in all, and
            // column stays 0.
            if (regionWidth > patternData.DesignStateData.NrOfNeedles)
            {
                var halfWidth = (regionWidth - nrNeedles) / 2;
                var rest = regionWidth - nrNeedles - halfWidth;

                // The right-hand insert runs first, while NrOfNeedles still holds the original
                // count.
                patternData.DesignStateData.InsertNeedles(patternData.DesignStateData.NrOfNeedles - 1, rest, true, false);
                patternData.DesignStateData.InsertNeedles(0, halfWidth, false, false);

                foreach (var row in patternData.DesignStateData.Rows)
                {
                    // Global Need Action Front
                    INeedleDataNeedleActionRw writeableList = row.GetOrDefault<INeedleDataNeedleActionFront>(NeedleDataKind.NeedleActionsFront).GetWriteable();
                    // Newly inserted needles on existing rows are set to Float on both sides, so
                    // old rows do not knit on the added columns. After widening, the right block
                    // starts at regionWidth - rest, which is the new width minus the right insert.
                    writeableList.Fill(0, halfWidth, NeedleActionId.Float);
                    // In the 105-column example with rest 3, this fill covers columns 102 to 104,
                    // and the left fill covers columns 0 and 1.
                    writeableList.Fill(regionWidth - rest, rest, NeedleActionId.Float);
                    row.Set(NeedleDataKind.NeedleActionsFront, writeableList);

                    // Global Need Action Rear
                    writeableList = row.GetOrDefault<INeedleDataNeedleActionRear>(NeedleDataKind.NeedleActionsRear).GetWriteable();
                    // The rear bed receives the same two Float ranges as the front.
                    writeableList.Fill(0, halfWidth, NeedleActionId.Float);
                    writeableList.Fill(regionWidth - rest, rest, NeedleActionId.Float);
                    row.Set(NeedleDataKind.NeedleActionsRear, writeableList);
                }
            }
            else
            {
                // When the design is wide enough, the layout is centred, and integer division puts
                // any odd remaining column on the right. Example: 200 needles and layout width 110
                // give column 45. With xColumnOffset 5, the colour then starts at column 50 and
                // covers the 100 RegionWidth columns up to 149.
                column = (nrNeedles - regionWidth) / 2;
            }

            // Copy technic, if needed
            IKnittingElementData keToFill = null;
            Lanvemex.Components.Data.IO.KnittingElements.IFatNeedleAction fatNa = null;
            IRegionizedKnittingElementData regionizedKE = null;
            // The selection is either an id into the knitting-element allocation table or a key to
            // a knitting element. An id can resolve to a plain needle action (fatNa) or to a
            // knitting element (keToFill). A key supplies keToFill from the selector. At most one
            // of the two ends up set. If neither is set, the new rows keep Float on both beds.
            if (fillKeController.KeyOrId != null)
            {
                if (!fillKeController.KeyOrId.Value.IsKey)
                {
                    var fatElement = fat.GetFatElement(fillKeController.KeyOrId.Value.Id);
                    fatNa = fatElement as Lanvemex.Components.Data.IO.KnittingElements.IFatNeedleAction;
                    if (fatNa == null)
                    {
                        var fatElementKnitting = fatElement as Lanvemex.Components.Data.IO.KnittingElements.IFatKnittingElement;
                        if (fatElementKnitting != null)
                        {
                            keToFill = fatElementKnitting.KnittingElementData;
                        }
                    }
                }
                else
                {
                    // For a key, the element is taken from the selector's current selection, not
                    // looked up by the key itself.
                    keToFill = fillKeController.SelectedKnittingElement.KnittingElementItemViewModel.KnittingElement;
                }
            }

            // regionId picks which regionized variant of the element is used. With no stored
            // technology it is the standard left region. OneXOne gives the 1x1 L1 left region, or
            // the right one when mirrored. Any other technology gives standard left, or standard
            // right when mirrored.
            if (keToFill != null)
            {
                // Get technic from knitting element
                var regionId = KnittingElementRegions.RegionIdStandardLeft;
                if (fillKeController.KeyOrId.Value.KnittingTechnology != null)
                {
                    // Pattern has IlmCard 1x1
                    if (fillKeController.KeyOrId.Value.KnittingTechnology == KnittingTechnology.OneXOne)
                    {
                        regionId = KnittingElementRegions.RegionId1x1L1Left;
                        if (fillKeController.KeyOrId.Value.MirrorKind == MirrorKind.Mirrored)
                        {
                            // 1x1 Technic in 1x1 structure
                            regionId = KnittingElementRegions.RegionId1x1L1Right;
                        }
                    }
                    else
                    {
                        // Special Technic in standard pattern
                        regionId = KnittingElementRegions.RegionIdStandardLeft;
                        if (fillKeController.KeyOrId.Value.MirrorKind == MirrorKind.Mirrored)
                        {
                            regionId = KnittingElementRegions.RegionIdStandardRight;
                        }
                    }
                }

                // The element is localized for this pattern before the host builds its regionized
                // form for regionId. It is then marked as used in its metadata.
                DependencyInjectionFactory.GetInstance<ILocalizer>().LocalizeKnittingElement(keToFill, patternData);
                var ke = DependencyInjectionFactory.GetInstance<IKnittingElementHost>();
                ke.KnittingElement = keToFill;
                regionizedKE = ke.GetRegionizedKnittingElement(regionId);

                keToFill.MetaData.IsUsed = true;
            }

            // Rows are appended at the end of the design. rowId1 is the first new row and rowId2
            // the latest, so after the loop they bound the region. With a height of 1, both are
            // the same row.
            for (var rowNr = 0; rowNr < RegionHeight; rowNr++)
            {
                var row = patternData.DesignStateData.AddRow();
                if (rowNr == 0)
                {
                    rowId1 = row.RowId;
                    rowId2 = row.RowId;
                }
                else
                {
                    rowId2 = row.RowId;
                }

                // Rows are as wide as the larger of the original needle count and the layout
                // width. After widening, that equals the new needle count.
                var nrOfColumns = Math.Max(regionWidth, nrNeedles);

                // Set default yarn color
                INeedleDataColorIndexRw listColor = row.GetOrDefault<INeedleDataColorIndexFront>(NeedleDataKind.ColorIndexesFront).GetWriteable();
                // Colour is first cleared to Key16.Empty across the whole row, and then the region
                // span is set to the selected colour. The span length is RegionWidth, not the
                // doubling-widened width, so the excess columns on both sides keep the empty
                // colour.
                listColor.Fill(0, nrOfColumns, Key16.Empty);
                listColor.Fill(xColumnOffset + column, RegionWidth, AllColorTypesColorSelectionController.SelectedColor.Key);
                row.Set(NeedleDataKind.ColorIndexesFront, listColor);

                var yarnColorTbl = patternData?.Tables.TableOf<ITableColor>(TableKind.Color);
                // The selected colour is flagged IsUsed in the colour table when the table holds
                // it. This runs again on every row and writes the same value each time.
                if (yarnColorTbl != null && yarnColorTbl.ContainsKey(AllColorTypesColorSelectionController.SelectedColor.Key))
                {
                    var writeableYarnColor = yarnColorTbl.Get(AllColorTypesColorSelectionController.SelectedColor.Key).GetWriteable();
                    writeableYarnColor.IsUsed = true;
                    yarnColorTbl.Set(writeableYarnColor);
                }

                listColor = row.GetOrDefault<INeedleDataColorIndexRear>(NeedleDataKind.ColorIndexesRear).GetWriteable();
                listColor.Fill(0, nrOfColumns, Key16.Empty);
                listColor.Fill(xColumnOffset + column, RegionWidth, AllColorTypesColorSelectionController.SelectedColor.Key);
                row.Set(NeedleDataKind.ColorIndexesRear, listColor);

                var list = row.GetOrDefault<INeedleDataNeedleActionFront>(NeedleDataKind.NeedleActionsFront).GetWriteable();
                // Every new row starts with Float on both beds. The filling element then
                // overwrites only the region span.
                list.Fill(0, nrOfColumns, NeedleActionId.Float);
                row.Set(NeedleDataKind.NeedleActionsFront, list);

                var list2 = row.GetOrDefault<INeedleDataNeedleActionRear>(NeedleDataKind.NeedleActionsRear).GetWriteable();
                list2.Fill(0, nrOfColumns, NeedleActionId.Float);
                row.Set(NeedleDataKind.NeedleActionsRear, list2);

                // A needle-action element writes its front and rear action across the RegionWidth
                // span directly, overwriting the Float just set.
                if (fatNa != null)
                {
                    // Set double bed needle action
                    var frontNeedleAction = fatNa.FrontNeedleAction;
                    var rearNeedleAction = fatNa.RearNeedleAction;

                    // Set global
                    INeedleDataNeedleActionRw writeableList = row.GetOrDefault<INeedleDataNeedleActionFront>(NeedleDataKind.NeedleActionsFront).GetWriteable();
                    writeableList.Fill(xColumnOffset + column, RegionWidth, frontNeedleAction);
                    row.Set(NeedleDataKind.NeedleActionsFront, writeableList);

                    writeableList = row.GetOrDefault<INeedleDataNeedleActionRear>(NeedleDataKind.NeedleActionsRear).GetWriteable();
                    writeableList.Fill(xColumnOffset + column, RegionWidth, rearNeedleAction);
                    row.Set(NeedleDataKind.NeedleActionsRear, writeableList);
                }
                else if (regionizedKE != null)
                {
                    // copy technic from knitting element
                    var ike = DependencyInjectionFactory.GetInstance<IKEInsert>();
                    // For a knitting element, IKEInsert copies the regionized element's state data
                    // into the design. Technic mode and transparency are turned off, and the copy
                    // covers needle actions and colour indexes on both beds.
                    ike.IsTechnicMode = false;
                    ike.UseTransparency = false;

                    var copy1 = DependencyInjectionFactory.GetInstance<IKEIStruct>();
                    copy1.DestStateData = patternData.DesignStateData;
                    copy1.KEStateData = regionizedKE.StateData;
                    // The global design area rows have static numbers that can be used
                    // for calculation of the rows.
                    int zeroBasedRowFromDesignRowIndex = patternData.DesignStateData.GetRowByUid(rowId1).RowIndex;
                    // This loop sits inside the row loop, so each time a row is added it restarts
                    // at rowId1 and walks to the newest row. It moves in steps of the element's
                    // design-row count and inserts a copy at each step. Example: for a height of 6
                    // and an element of 2 rows, the last pass inserts at relative rows 0, 2 and 4.
                    while (zeroBasedRowFromDesignRowIndex <=
                        patternData.DesignStateData.GetRowByUid(rowId2).RowIndex)
                    {
                        // Horizontal insertion starts at xColumnOffset plus the centring column.
                        copy1.XYTo = new Position<int>(xColumnOffset + column, zeroBasedRowFromDesignRowIndex);
                        // The repeat count passed is ceil(RegionWidth divided by the element's
                        // needle count). For example, 100 columns and an 8-needle element give 13.
                        ike.InsertTo(
                            copy1,
                            (int)Math.Ceiling(RegionWidth / (double)regionizedKE.StateData.NrOfNeedles),
                            NeedleDataKind.NeedleActionsFront | NeedleDataKind.NeedleActionsRear | NeedleDataKind.ColorIndexesFront | NeedleDataKind.ColorIndexesRear);
                        zeroBasedRowFromDesignRowIndex += regionizedKE.StateData.NrOfDesignRows;
                    }
                }
            }

            // The region is registered over the appended rows only after they are filled. Its
            // index is looked up again for each later step that needs it.
            var region = patternData.DesignStateData.AddRegion(rowId1, rowId2);
            // Whether a start is inserted depends on UseStart in DirectValues. InsertStart itself
            // reads the start element and doubling settings from StartDataRef.
            if (startConfigControl.DirectValues.UseStart)
            {
                InsertStart(patternData.DesignStateData.IndexOfRegion(region));
            }

            // Insert bottom too generally if everything is looked at
            if (startConfigControl.DirectValues.UsePickupAfterPressOff && !startConfigControl.DirectValues.UseComb)
            {
                // The pickup element is inserted only when pickup is on, the comb is off and an
                // element is chosen. It starts at position 0 with no insert keys. Its length is
                // the field regionWidth, which matches RegionWidth, plus both doubling excess
                // widths when doubling is on.
                if (!startConfigControl.DirectValues.PickupAfterPressOffKnittingElement.IsEmpty)
                {
                    var replaceStart = DependencyInjectionFactory.GetInstance<IReplaceStart>();
                    replaceStart.StateData = patternData.DesignStateData;
                    replaceStart.StartKeyOrId = startConfigControl.DirectValues.PickupAfterPressOffKnittingElement;
                    replaceStart.InsertKeys = new List<Key16>();
                    replaceStart.Kind = StartKind.PickingUp;
                    replaceStart.RegionIndex = patternData.DesignStateData.IndexOfRegion(region);
                    replaceStart.FromPos = 0;
                    if (startConfigControl.StartDataRef.UseDoubling)
                    {
                        replaceStart.Length = this.regionWidth + startConfigControl.StartDataRef.DoublingExcessWidthLeft + startConfigControl.StartDataRef.DoublingExcessWidthRight;
                    }
                    else
                    {
                        replaceStart.Length = this.regionWidth;
                    }

                    replaceStart.DoReplace = false;
                    replaceStart.InsertStart();
                }
            }

            // Set data in pattern
            var combParas = patternData.Configuration.CombAndClampData.GetWriteable();
            // The pattern's comb-and-clamp data is copied as a writeable object, and four flags
            // are overwritten from the dialog. The result is attached to the new region, not
            // written back to the pattern configuration.
            combParas.UseClamp = startConfigControl.DirectValues.UseClamp;
            combParas.UsePickupAfterPressOff = startConfigControl.DirectValues.UsePickupAfterPressOff;
            combParas.IsClampingAtCastOff = startConfigControl.DirectValues.IsClampingAtCastOff;
            combParas.IsCombthreadModule = startConfigControl.DirectValues.IsCombThreadModule;
            region.Configuration.SetCombAndClampData(combParas);

            // Set used comb thread type to the pattern after setting comb thread module to the test pattern.
            // So new region can be configured until it gets configured.
            patternData.Configuration.UsedCombThreadType = startConfigControl.DirectValues.IsCombThreadModule ?
                CombThreadType.Module :
                CombThreadType.FourThread;

            // Update global functions, maybe they are overwritten by region element
            if (!region.Configuration.CombAndClampData.IsCombthreadModule)
            {
                // UpdateGlobalFunction is called for the region only when it does not use the
                // comb-thread module.
                DependencyInjectionFactory.GetInstance<ISintralFunctions>().UpdateGlobalFunction(region);
            }

            // Technic1x1, Jaquard, etc
            if (KnittingTechnology == KnittingTechnology.OneXOne)
            {
                // The last entry of Regions is used as the target. Execute receives OneXOne when
                // that region is currently AllNeedles, and AllNeedles otherwise, with
                // IsOverwriteRegion set on the technic.
                var stateData = patternData.DesignStateData.Regions.Last();
                var createTechnic1x1 = DependencyInjectionFactory.GetInstance<ITechnic1x1>();
                createTechnic1x1.Pattern = patternData;
                createTechnic1x1.IsOverwriteRegion = true;
                createTechnic1x1.Execute(stateData, stateData.KnittingTechnology == KnittingTechnology.AllNeedles ?
                    KnittingTechnology.OneXOne :
                    KnittingTechnology.AllNeedles);
            }

            patternData.DesignStateData.EnableUpdateRowNumbers();

            transactionHandling.CloseTransaction();

            // NewRegionData is written after CloseTransaction, outside the transaction scope
            // opened at the start of the method.
            SaveNewRegionData(region);

            return true;
        }

        /// <summary>
        /// Inserts the start element for the region at regionIndex, and does nothing when there is
        /// no pattern or no start element. Position and length come from the first inside-shape
        /// span of the region's associated start row. First throws if that row has no span.
        /// </summary>
        void InsertStart(int regionIndex)
        {
            if (patternData == null)
            {
                return;
            }

            if (startConfigControl.StartDataRef.StartElementKeyOrId.IsEmpty)
            {
                return;
            }

            // Get start elemet and insert marks
            var span = patternData.DesignStateData.GetRowByUid(patternData.DesignStateData.Regions.ElementAt(regionIndex).AssociatedStartRowId).GetInsideShapeSpans().First();
            // Insert keys are the selected marks of every row-range mark group that has items;
            // groups without items are left out.
            var insertKeys = startConfigControl.DirectValues.RowRangeMarks.Where(item => item.HasItems).Select(item => item.SelectedRowRangeMark).ToArray();

            var replaceStart = DependencyInjectionFactory.GetInstance<IReplaceStart>();
            replaceStart.StateData = patternData.DesignStateData;
            replaceStart.StartKeyOrId = startConfigControl.StartDataRef.StartElementKeyOrId;
            replaceStart.InsertKeys = insertKeys;
            replaceStart.Kind = StartKind.Start;
            replaceStart.RegionIndex = regionIndex;
            replaceStart.UseDoubling = startConfigControl.StartDataRef.UseDoubling;
            replaceStart.UseInverseDoubling = startConfigControl.StartDataRef.UseInverseDoubling;
            replaceStart.DoReplace = false;
            replaceStart.DoublingKeId = startConfigControl.StartDataRef.DoublingElementKeyOrId;
            replaceStart.FromPos = span.Start;
            replaceStart.Length = span.Count;
            // With doubling, the range is widened by the excess on both sides. Example: a span
            // starting at 50 with 100 columns and excess 5 and 5 becomes FromPos 45, Length 110.
            if (startConfigControl.StartDataRef.UseDoubling)
            {
                replaceStart.DoublingExceedsLeft = startConfigControl.StartDataRef.DoublingExcessWidthLeft;
                replaceStart.DoublingExceedsRight = startConfigControl.StartDataRef.DoublingExcessWidthRight;

                replaceStart.FromPos = span.Start - replaceStart.DoublingExceedsLeft;
                replaceStart.Length = span.Count + startConfigControl.StartDataRef.DoublingExcessWidthLeft + startConfigControl.StartDataRef.DoublingExcessWidthRight;
            }
            else if (startConfigControl.StartDataRef.UseInverseDoubling)
            {
                // With inverse doubling only, the excess widths are passed on and the doubling
                // element id is replaced by the inverse one. Position and length keep the span's
                // own values.
                replaceStart.DoublingExceedsLeft = startConfigControl.StartDataRef.DoublingExcessWidthLeft;
                replaceStart.DoublingExceedsRight = startConfigControl.StartDataRef.DoublingExcessWidthRight;
                replaceStart.DoublingKeId = startConfigControl.StartDataRef.InverseDoublingElementKeyOrId;
            }

            replaceStart.InsertStart();
        }

        /// <summary>
        /// Applies the serialized settings. Entries are split on ';' and then on '='. An entry is
        /// skipped when its name is not a LoadSaveAttribute or when it does not split into exactly
        /// two parts. Example: 'RegionHeight=50;RegionWidth=80' sets the height to 50 and the width
        /// to 80. int.Parse, ushort.Parse and bool.Parse throw on text they cannot read, and
        /// nothing here catches that.
        /// </summary>
        void Load(string content)
        {
            if (!string.IsNullOrEmpty(content))
            {
                var settings = content.Split(';').Select(item => item.Split('='));
                foreach (var setting in settings)
                {
                    LoadSaveAttribute attribute;
                    // setting[0] always exists, because Split returns at least one element. An
                    // empty entry, such as the one after a trailing ';', fails TryParse and is
                    // skipped.
                    if (!Enum.TryParse(setting[0], out attribute) || setting.Length != 2)
                    {
                        continue;
                    }

                    // Inside this switch, continue moves to the next entry just as break would,
                    // since nothing follows the switch in the loop.
                    switch (attribute)
                    {
                        case LoadSaveAttribute.RegionHeight:
                            RegionHeight = int.Parse(setting[1]);
                            break;
                        case LoadSaveAttribute.RegionWidth:
                            RegionWidth = int.Parse(setting[1]);
                            break;
                        case LoadSaveAttribute.YarnColorItem:
                            var reference = Key16.Parse(setting[1]);
                            AllColorTypesColorSelectionController.SelectedColor = patternData.Tables.TableOf<ITableColor>(TableKind.Color).Get(reference);
                            break;
                        case LoadSaveAttribute.FillKnittingElementKeyOrId:
                            var uKeyOrId = UnionKeyOrId.Parse(setting[1]);
                            if (uKeyOrId.IsEmpty)
                            {
                                continue;
                            }

                            fillKeController.KeyOrId = uKeyOrId;
                            break;
                        // The _KnittingTechnology and _MirrorKind entries rebuild the current
                        // KeyOrId with the extra value. They take effect only if a
                        // FillKnittingElementKeyOrId entry came earlier in the string; otherwise
                        // KeyOrId is null and they are skipped.
                        case LoadSaveAttribute.FillKnittingElementKeyOrId_KnittingTechnology:
                            KnittingTechnology fillKeKt;
                            if (!Enum.TryParse(setting[1], out fillKeKt))
                            {
                                continue;
                            }

                            if (fillKeController.KeyOrId == null)
                            {
                                continue;
                            }

                            fillKeController.KeyOrId = new UnionKeyOrId(fillKeController.KeyOrId.Value, fillKeKt);
                            break;
                        case LoadSaveAttribute.FillKnittingElementKeyOrId_MirrorKind:
                            MirrorKind fillKeMk;
                            if (!Enum.TryParse(setting[1], out fillKeMk))
                            {
                                continue;
                            }

                            if (fillKeController.KeyOrId == null)
                            {
                                continue;
                            }

                            fillKeController.KeyOrId = new UnionKeyOrId(fillKeController.KeyOrId.Value, fillKeMk);
                            break;
                        // Comb, clamp, pickup and start flags go to the start controller's
                        // DirectValues. Start and doubling element keys and excess widths go to
                        // its StartDataRef.
                        case LoadSaveAttribute.UseComb:
                            startConfigControl.DirectValues.UseComb = bool.Parse(setting[1]);
                            break;
                        case LoadSaveAttribute.UseClamp:
                            startConfigControl.DirectValues.UseClamp = bool.Parse(setting[1]);
                            break;
                        case LoadSaveAttribute.UsePickupAfterPressOff:
                            startConfigControl.DirectValues.UsePickupAfterPressOff = bool.Parse(setting[1]);
                            break;
                        case LoadSaveAttribute.PickupAfterPressOffKnittingElement:
                            var keOob = UnionKeyOrId.Parse(setting[1]);
                            if (keOob.IsEmpty)
                            {
                                continue;
                            }

                            startConfigControl.DirectValues.PickupAfterPressOffKnittingElement = keOob;
                            break;
                        case LoadSaveAttribute.UseStart:
                            startConfigControl.DirectValues.UseStart = bool.Parse(setting[1]);
                            break;
                        case LoadSaveAttribute.StartKnittingElement:
                            var startUKeyOrId = UnionKeyOrId.Parse(setting[1]);
                            if (startUKeyOrId.IsEmpty)
                            {
                                continue;
                            }

                            startConfigControl.StartDataRef.StartElementKeyOrId = startUKeyOrId;
                            break;

                        // Row-range marks are restored only if a start element is already set, so
                        // a StartKnittingElement entry has to come first. The value is a
                        // comma-separated list of group:sub pairs in Key16 text. Empty pairs, such
                        // as the one after a trailing comma, are skipped.
                        case LoadSaveAttribute.StartRowRangeMarks:
                            if (startConfigControl.StartDataRef.StartElementKeyOrId.IsEmpty)
                            {
                                continue;
                            }

                            foreach (var pair in setting[1].Split(",".ToCharArray()))
                            {
                                if (!string.IsNullOrEmpty(pair))
                                {
                                    var singlePair = pair.Split(":".ToCharArray());
                                    var groupKey = Key16.Parse(singlePair[0]);
                                    var subKey = Key16.Parse(singlePair[1]);

                                    // In each group whose key matches, the first entry whose key
                                    // matches the sub key becomes the selection. The inner break
                                    // stops after that one match.
                                    foreach (var mark in startConfigControl.DirectValues.RowRangeMarks.Where(mark => mark.GroupItem.Key.Key == groupKey.Key))
                                    {
                                        foreach (var item in mark.Where(entry => entry.Key.Key == subKey.Key))
                                        {
                                            mark.SelectedRowRangeMark = mark.FirstOrDefault(comboItem => comboItem.Key.Key == subKey.Key).Key;
                                            break;
                                        }
                                    }
                                }
                            }

                            break;
                        // The stored value is not read; this entry sets UseDoubling to false.
                        case LoadSaveAttribute.UseDoubling:
                            startConfigControl.StartDataRef.UseDoubling = false;
                            break;
                        case LoadSaveAttribute.DoublingKnittingElement:
                            var doublingUKeyOrId = UnionKeyOrId.Parse(setting[1]);
                            if (doublingUKeyOrId.IsEmpty)
                            {
                                continue;
                            }

                            startConfigControl.StartDataRef.DoublingElementKeyOrId = doublingUKeyOrId;
                            break;

                        case LoadSaveAttribute.InverseDoublingKnittingElement:
                            var inverseDoublingUKeyOrId = UnionKeyOrId.Parse(setting[1]);
                            if (inverseDoublingUKeyOrId.IsEmpty)
                            {
                                continue;
                            }

                            startConfigControl.StartDataRef.InverseDoublingElementKeyOrId = inverseDoublingUKeyOrId;
                            break;
                        // These entries wrap the current doubling or inverse doubling id with the
                        // parsed value, without a null or empty check. They therefore act on
                        // whatever id is set when the entry is reached.
                        case LoadSaveAttribute.DoublingKnittingElement_KnittingTechnology:
                            KnittingTechnology doublingKeKt;
                            if (!Enum.TryParse(setting[1], out doublingKeKt))
                            {
                                continue;
                            }

                            startConfigControl.StartDataRef.DoublingElementKeyOrId = new UnionKeyOrId(startConfigControl.StartDataRef.DoublingElementKeyOrId, doublingKeKt);
                            break;
                        case LoadSaveAttribute.DoublingKnittingElement_MirrorKind:
                            MirrorKind doublingKeMk;
                            if (!Enum.TryParse(setting[1], out doublingKeMk))
                            {
                                continue;
                            }

                            startConfigControl.StartDataRef.DoublingElementKeyOrId = new UnionKeyOrId(startConfigControl.StartDataRef.DoublingElementKeyOrId, doublingKeMk);
                            break;
                        case LoadSaveAttribute.InverseDoublingKnittingElement_KnittingTechnology:
                            KnittingTechnology inverseDoublingKeKt;
                            if (!Enum.TryParse(setting[1], out inverseDoublingKeKt))
                            {
                                continue;
                            }

                            startConfigControl.StartDataRef.InverseDoublingElementKeyOrId = new UnionKeyOrId(startConfigControl.StartDataRef.InverseDoublingElementKeyOrId, inverseDoublingKeKt);
                            break;
                        case LoadSaveAttribute.InverseDoublingKnittingElement_MirrorKind:
                            MirrorKind inverseDoublingKeMk;
                            if (!Enum.TryParse(setting[1], out inverseDoublingKeMk))
                            {
                                continue;
                            }

                            startConfigControl.StartDataRef.InverseDoublingElementKeyOrId = new UnionKeyOrId(startConfigControl.StartDataRef.InverseDoublingElementKeyOrId, inverseDoublingKeMk);
                            break;
                        // Excess widths are parsed as ushort, so negative values or values over
                        // 65535 throw. The inverse entries write the same DoublingExcessWidthLeft
                        // and DoublingExcessWidthRight fields, so whichever pair comes later in
                        // the string wins.
                        case LoadSaveAttribute.DoublingExceedsLeft:
                            startConfigControl.StartDataRef.DoublingExcessWidthLeft = ushort.Parse(setting[1]);
                            break;
                        case LoadSaveAttribute.DoublingExceedsRight:
                            startConfigControl.StartDataRef.DoublingExcessWidthRight = ushort.Parse(setting[1]);
                            break;
                        case LoadSaveAttribute.InverseDoublingExceedsLeft:
                            startConfigControl.StartDataRef.DoublingExcessWidthLeft = ushort.Parse(setting[1]);
                            break;
                        case LoadSaveAttribute.InverseDoublingExceedsRight:
                            startConfigControl.StartDataRef.DoublingExcessWidthRight = ushort.Parse(setting[1]);
                            break;
                        case LoadSaveAttribute.IsDoublingExceedsSameValueBothSides:
                            startConfigControl.DirectValues.IsDoublingExceedsSameValueBothSides = bool.Parse(setting[1]);
                            break;
                        // Both same-value entries write IsDoublingExceedsSameValueBothSides, so
                        // the later one in the string decides the value.
                        case LoadSaveAttribute.IsInverseDoublingExceedsSameValueBothSides:
                            startConfigControl.DirectValues.IsDoublingExceedsSameValueBothSides = bool.Parse(setting[1]);
                            break;
                        default:
                            break;
                    }
                }
            }

            // Defaults apply after parsing. With no colour selected, the colour-table entry for
            // Key16(4) is chosen. With no filling element, the default needle action id from
            // IoConstants is used.
            if (AllColorTypesColorSelectionController.SelectedColor == null)
            {
                AllColorTypesColorSelectionController.SelectedColor = patternData.Tables.TableOf<ITableColor>(TableKind.Color).Get(new Key16(4));
            }

            if (fillKeController.KeyOrId == null)
            {
                fillKeController.KeyOrId = Data.IO.KnittingElements.IoConstants.DefaultNeedleActionId;
            }
        }

        /// <summary>Load the latest new region data used to create new pattern region.</summary>
        private void LoadNewRegionData()
        {
            var newRegionData = patternData.DesignStateData.NewRegionData;

            // Technology, size, colour key and filling element come from the stored data. UseComb,
            // however, is taken from the pattern configuration rather than from NewRegionData.
            this.KnittingTechnology = newRegionData.KnittingTechnology;
            this.RegionHeight = newRegionData.Height;
            this.RegionWidth = newRegionData.Width;

            this.AllColorTypesColorSelectionController.SelectedKey = newRegionData.Color;

            this.FillKeController.KeyOrId = newRegionData.FillingKnittingElement;

            this.startConfigControl.DirectValues.UseComb = patternData.Configuration.UseComb;
            this.startConfigControl.DirectValues.UseClamp = newRegionData.CombAndClampDataRw.UseClamp;
            this.startConfigControl.DirectValues.IsCombThreadModule = newRegionData.CombAndClampDataRw.IsCombthreadModule;
            this.startConfigControl.DirectValues.IsClampingAtCastOff = newRegionData.CombAndClampDataRw.IsClampingAtCastOff;
            this.startConfigControl.DirectValues.UsePickupAfterPressOff = newRegionData.CombAndClampDataRw.UsePickupAfterPressOff;
            this.startConfigControl.DirectValues.PickupAfterPressOffKnittingElement = newRegionData.CombAndClampDataRw.PickupAfterPressOffKnittingElement;

            this.startConfigControl.StartDataRef.StartElementKeyOrId = newRegionData.StartDataRef.StartElementKeyOrId;
            // UseStart is derived from whether a start element is stored. Only in that case are
            // row-range marks restored, by matching each stored key with Equals against the
            // entries of every mark group.
            this.startConfigControl.DirectValues.UseStart = !newRegionData.StartDataRef.StartElementKeyOrId.IsEmpty;
            if (this.startConfigControl.StartDataRef.StartElementKeyOrId.IsEmpty == false)
            {
                foreach (var key in newRegionData.StartDataRef.StartRowRangeMarkKeys)
                {
                    foreach (var mark in this.startConfigControl.DirectValues.RowRangeMarks)
                    {
                        if (mark.Any(entry => entry.Key.Equals(key)))
                        {
                            var selectableKey = mark.FirstOrDefault(comboItem => comboItem.Key.Equals(key));
                            if (selectableKey != null)
                            {
                                mark.SelectedRowRangeMark = selectableKey.Key;
                            }
                        }
                    }
                }
            }

            // Doubling flag, element ids and excess widths are copied from the stored start data
            // into the start controller.
            this.startConfigControl.StartDataRef.UseDoubling = newRegionData.StartDataRef.UseDoubling;
            this.startConfigControl.StartDataRef.DoublingElementKeyOrId = newRegionData.StartDataRef.DoublingElementKeyOrId;
            this.startConfigControl.StartDataRef.InverseDoublingElementKeyOrId = newRegionData.StartDataRef.InverseDoublingElementKeyOrId;
            this.startConfigControl.StartDataRef.DoublingExcessWidthLeft = newRegionData.StartDataRef.DoublingExcessWidthLeft;
            this.startConfigControl.StartDataRef.DoublingExcessWidthRight = newRegionData.StartDataRef.DoublingExcessWidthRight;

            this.startConfigControl.StartDataRef.DoublingExcessWidthLeft = newRegionData.StartDataRef.DoublingExcessWidthLeft;
            this.startConfigControl.StartDataRef.DoublingExcessWidthRight = newRegionData.StartDataRef.DoublingExcessWidthRight;
        }

        /// <summary>Saves the last created new region data.</summary>
        /// <param name="newRegion">Saves the new region.</param>
        private void SaveNewRegionData(IDesignRegionData newRegion)
        {
            // Copies the dialog state and the region's settings into NewRegionData, which the next
            // constructor call uses whenever it is not empty. The stored filling element is left
            // as it was when none is selected. KnittingTechnology and all start data come from the
            // created region, not from the dialog properties. The comb-and-clamp data is stored as
            // a writeable copy.
            patternData.DesignStateData.NewRegionData.Color = AllColorTypesColorSelectionController.SelectedKey;
            patternData.DesignStateData.NewRegionData.CombAndClampDataRw = newRegion.Configuration.CombAndClampData.GetWriteable();
            if (this.FillKeController.KeyOrId.HasValue)
            {
                patternData.DesignStateData.NewRegionData.FillingKnittingElement = this.FillKeController.KeyOrId.Value;
            }

            patternData.DesignStateData.NewRegionData.Height = this.RegionHeight;
            patternData.DesignStateData.NewRegionData.Width = this.RegionWidth;
            patternData.DesignStateData.NewRegionData.KnittingTechnology = newRegion.KnittingTechnology;

            patternData.DesignStateData.NewRegionData.StartDataRef.UseDoubling = newRegion.StartDataRef.UseDoubling;
            patternData.DesignStateData.NewRegionData.StartDataRef.UseInverseDoubling = newRegion.StartDataRef.UseInverseDoubling;
            patternData.DesignStateData.NewRegionData.StartDataRef.StartElementKeyOrId = newRegion.StartDataRef.StartElementKeyOrId;
            patternData.DesignStateData.NewRegionData.StartDataRef.StartRowRangeMarkKeys = newRegion.StartDataRef.StartRowRangeMarkKeys;
            patternData.DesignStateData.NewRegionData.StartDataRef.DoublingElementKeyOrId = newRegion.StartDataRef.DoublingElementKeyOrId;
            patternData.DesignStateData.NewRegionData.StartDataRef.InverseDoublingElementKeyOrId = newRegion.StartDataRef.InverseDoublingElementKeyOrId;
            patternData.DesignStateData.NewRegionData.StartDataRef.DoublingExcessWidthLeft = newRegion.StartDataRef.DoublingExcessWidthLeft;
            patternData.DesignStateData.NewRegionData.StartDataRef.DoublingExcessWidthRight = newRegion.StartDataRef.DoublingExcessWidthRight;
            patternData.DesignStateData.NewRegionData.StartDataRef.Rs1 = newRegion.StartDataRef.Rs1;
        }

        /// <summary>
        /// These three are assigned only in the constructor's non-design branch, so they are null
        /// in design mode.
        /// </summary>
        readonly IAllColorTypesColorSelectionController allColorTypesColorSelectionController;
        readonly IPatternData patternData;
        readonly IStartConfigRefController startConfigControl;
        KnittingTechnology knittingTechnology;
        /// <summary>
        /// fat, fillKeController and rangesDistributor are resolved by field initializers, so they
        /// exist even in design mode.
        /// </summary>
        readonly IKnittingElementAllocationTable fat = DependencyInjectionFactory.GetInstance<IKnittingElementAllocationTable>();
        readonly IKnittingElementSelectorController fillKeController = DependencyInjectionFactory.GetInstance<IKnittingElementSelectorController>();
        readonly IValueRangesDistributor rangesDistributor = DependencyInjectionFactory.GetInstance<IValueRangesDistributor>();
        /// <summary>
        /// The initial size of 100 by 100 applies until Load or LoadNewRegionData sets other
        /// values.
        /// </summary>
        int regionHeight = 100;
        int regionWidth = 100;
    }
}
