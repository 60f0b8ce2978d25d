/*
 * Wraps one ToolTipConfigurationItemData record for data binding. Category, Type and SortIndex
 * read and write straight through to that record and raise a change notification only when the new
 * value differs. Preview builds a sample tooltip text from Category and Type. Type is cast to the
 * kind enum that belongs to the current Category. Depending on the kind, the text comes from a
 * fixed literal, from the first or last editable item of a view model the factory supplies, or
 * from the first rows of tables reached through
 * ParentViewModel.ParentViewModel.TablePresenterViewModel. CategoryViewModel and TypeViewModel
 * find the matching entries in the factory's option lists, and every item accepts drag and drop.
 */
using System;
using System.Linq;
using JetBrains.Annotations;
using Lanvemex.Components.Data.IO.KnittingElements;
using Lanvemex.Components.Data.PatternData.State;
using Lanvemex.Components.UI;

namespace Lanvemex.Components.ViewModelFactory
{
    /// <summary>
    /// The item keeps no copies of the editable values; they live in the wrapped record. A second
    /// view model built over the same record sees these edits, but only the view model that made
    /// the change raises the notification.
    /// </summary>
    public class ToolTipConfigurationItemViewModel : BindingBase, IToolTipConfigurationItemViewModel
    {
        /// <summary>
        /// Both flags are get-only and start as true, so they cannot change. Together with
        /// CanDropItem, no item in the grid refuses to be dragged or to receive a drop.
        /// </summary>
        public bool CanDrag { get; } = true;
        public bool CanDrop { get; } = true;

        /// <summary>
        /// Neither argument is checked. If the data record is null, the item can still be built,
        /// but reading Category, Type or SortIndex then throws a NullReferenceException. A null
        /// parent only makes the table-driven previews come out empty.
        /// </summary>
        public ToolTipConfigurationItemViewModel([CanBeNull] ToolTipConfigurationViewModel parentViewModel, [CanBeNull] ToolTipConfigurationItemData toolTipConfigurationItemData)
        {
            ParentViewModel = parentViewModel;
            ToolTipConfigurationItemData = toolTipConfigurationItemData;
        }

        /// <summary>
        /// The setter raises no notification. Preview reads this link on every get, so assigning a
        /// different parent changes which tables the next preview text is built from.
        /// </summary>
        [CanBeNull]
        public ToolTipConfigurationViewModel ParentViewModel { get; set; }

        /// <summary>
        /// The setter compares the new value against the record's current value through the getter.
        /// Assigning the value the record already holds writes nothing and raises no notification.
        /// </summary>
        public ToolTipConfigurationCategory Category
        {
            get => ToolTipConfigurationItemData.Category;
            set
            {
                if (Category != value)
                {
                    ToolTipConfigurationItemData.Category = value;
                    OnAutoPropertyChanged();
                }
            }
        }

        /// <summary>
        /// The factory's category list is searched on every read. FirstOrDefault gives null when no
        /// entry's Value matches the current Category.
        /// </summary>
        public IToolTipConfigurationCategoryItemViewModel CategoryViewModel =>
            ViewModel.Factory.GetToolTipConfigurationCategoryViewModel().Items.FirstOrDefault(itm => itm.Value == Category);

        /// <summary>
        /// Nothing is cached here: each read walks the switch again against the current parent,
        /// tables and factory view models. A case either returns its text directly or breaks, and
        /// every break ends at the final return with an empty string.
        /// </summary>
        public string Preview
        {
            get
            {
                // Only the two-row stitch length case writes to this variable, and it returns
                // right after. Every path that reaches the end therefore returns string.Empty.
                var toolTip = string.Empty;

                var parentViewModelIsNull = ParentViewModel == null;
                // This flag starts as true, so without a parent the table-driven cases are skipped
                // exactly as if the table presenter were missing. Every table case tests both
                // flags before it goes two levels up.
                var tablePresenterViewModelNull = true;

                if (!parentViewModelIsNull)
                {
                    // The tables hang off the grandparent, the parent's own ParentViewModel. For
                    // example, with a parent present but no TablePresenterViewModel on the
                    // grandparent, this flag stays true and kinds such as Cycles or Ypi preview as
                    // empty.
                    tablePresenterViewModelNull = ParentViewModel.ParentViewModel.TablePresenterViewModel == null;
                }

                // The category decides which kind enum Type is cast to. A category value that none
                // of these cases names falls through to the empty result.
                switch (Category)
                {
                    case ToolTipConfigurationCategory.NeedleData:
                    {
                        // The three half-needle count kinds that follow break straight away, so
                        // their preview is empty.
                        var needleDataKind = (ToolTipConfigurationNeedleKind)Type;
                        switch (needleDataKind)
                        {
                            case ToolTipConfigurationNeedleKind.NPNeedleCountHalfNeedlesFalseMainNeedleBed:
                                break;

                            case ToolTipConfigurationNeedleKind.NPNeedleCountHalfNeedlesTrueAdditionalNeedleBed:
                                break;

                            case ToolTipConfigurationNeedleKind.NPNeedleCountHalfNeedlesTrueMainNeedleBed:
                                break;

                            // Both kinds produce the same two-line text, taken from the first two
                            // rows of the stitch length table.
                            case ToolTipConfigurationNeedleKind.NPKnittingSpeedCyclePerMinute:
                            case ToolTipConfigurationNeedleKind.NPTempo1MmPerSecBimu:
                                if (!parentViewModelIsNull && !tablePresenterViewModelNull)
                                {
                                    var stitchLengthViewModel = ParentViewModel.ParentViewModel.TablePresenterViewModel.TableStitchLengthViewModel;

                                    // At least two rows are needed. With exactly one row this case
                                    // gives an empty preview, whereas the stitch length control
                                    // kinds need only one row.
                                    if (stitchLengthViewModel.Items.Count > 1)
                                    {
                                        var foundItem = stitchLengthViewModel.Items.First();
                                        var foundNextItem = stitchLengthViewModel.Items.Skip(1).First();

                                        // Each line is indicator, NpValue and description,
                                        // separated by tabs. The first line ends in a newline
                                        // followed by a space, so the second line starts with one
                                        // leading space, as in "a \t1 \td\n b \t2 \te" for rows a
                                        // and b.
                                        toolTip = $"{foundItem.IndicatorText} \t{foundItem.MainNodeViewModel.CurrentNpMmValueViewModel.NpValue} \t{foundItem.MainNodeViewModel.Description}\n ";
                                        toolTip += $"{foundNextItem.IndicatorText} \t{foundNextItem.MainNodeViewModel.CurrentNpMmValueViewModel.NpValue} \t{foundNextItem.MainNodeViewModel.Description}";
                                        return toolTip;
                                    }
                                }

                                break;

                            case ToolTipConfigurationNeedleKind.bmpName:
                                // The folder is looked up by IoConstants.DefaultDrawingFolderId.
                                // If no folder has that Id, or the folder has no elements, the
                                // preview is empty. A null name on the first element also gives an
                                // empty string.
                                var folderViewModel = ViewModel.Factory.GetKnittingElementViewModel().Folders.FirstOrDefault(itm => itm.Id == IoConstants.DefaultDrawingFolderId);

                                if (folderViewModel != null && folderViewModel.Elements.Any())
                                {
                                    return folderViewModel.Elements.First().Name ?? string.Empty;
                                }

                                break;

                            case ToolTipConfigurationNeedleKind.RegionName:
                                if (!parentViewModelIsNull && !tablePresenterViewModelNull)
                                {
                                    // The table presenter must also implement
                                    // IPatternDataViewModel. If it does not, the case breaks and
                                    // the preview is empty.
                                    if (ParentViewModel.ParentViewModel.TablePresenterViewModel is IPatternDataViewModel patternDataViewModel)
                                    {
                                        // An empty region collection leaves the preview empty.
                                        return patternDataViewModel.DesignRegionViewModelCollection.FirstOrDefault()?.Name ?? string.Empty;
                                    }
                                }

                                break;
                        }

                        break;
                    }
                    case ToolTipConfigurationCategory.ControlData:
                    {
                        // Type is cast to the control kind enum. ControlData_Apio breaks at once
                        // and previews as empty.
                        var controlDataKind = (ToolTipConfigurationControlKind)Type;
                        switch (controlDataKind)
                        {
                            case ToolTipConfigurationControlKind.ControlData_Apio:
                                break;

                            case ToolTipConfigurationControlKind.CDBreast:
                                // This kind and CDElongation return fixed literal strings. They do
                                // not read any view model, so they stay the same whatever data is
                                // loaded.
                                return "168";

                            case ToolTipConfigurationControlKind.CDElongation:
                                return "47";

                            case ToolTipConfigurationControlKind.CarriageDirection:
                                // The factory-backed kinds do not check for emptiness first. LINQ
                                // First throws InvalidOperationException if GetEditAbleItems
                                // yields no items, and the same holds for Last in the cases that
                                // use it.
                                return ViewModel.Factory.GetCarriageDirectionViewModel().GetEditAbleItems().First().IndicatorText;

                            case ToolTipConfigurationControlKind.KnittingSystem:
                                return ViewModel.Factory.GetKnittingSystemViewModel().GetEditAbleItems().First().IndicatorText;

                            case ToolTipConfigurationControlKind.HoldDownRear:
                                return ViewModel.Factory.GetHoldDownRearViewModel().GetEditAbleItems().First().IndicatorText;

                            case ToolTipConfigurationControlKind.HoldDownFront:
                                // Unlike the rear hold-down kind, the front kind shows the last
                                // editable item rather than the first.
                                return ViewModel.Factory.GetHoldDownFrontViewModel().GetEditAbleItems().Last().IndicatorText;

                            case ToolTipConfigurationControlKind.PresserFoot:
                                return ViewModel.Factory.GetPresserFootViewModel().GetEditAbleItems().First().IndicatorText;

                            case ToolTipConfigurationControlKind.TakeDownMain:
                                if (!parentViewModelIsNull && !tablePresenterViewModelNull)
                                {
                                    // The text has four tab-separated fields: the row's WMFIndex,
                                    // the translated "WMHeaderTables" header, the node's Value and
                                    // its Description.
                                    var takeDownMainViewModel = ParentViewModel.ParentViewModel.TablePresenterViewModel.TableTakeDownMainViewModel;

                                    if (takeDownMainViewModel.Items.Any())
                                    {
                                        var takeDownMainItemViewModel = takeDownMainViewModel.Items.First();
                                        return $"{takeDownMainItemViewModel.WMFIndex} \t{base.Translation["WMHeaderTables"]} \t{takeDownMainItemViewModel.MainNodeViewModel.Value} \t{takeDownMainItemViewModel.MainNodeViewModel.Description}";
                                    }
                                }

                                break;

                            case ToolTipConfigurationControlKind.TakeDownMainOpen:
                                return ViewModel.Factory.GetTakeDownMainOpenViewModel().GetEditAbleItems().First().IndicatorText;

                            case ToolTipConfigurationControlKind.TakeDownAuxiliary:
                                if (!parentViewModelIsNull && !tablePresenterViewModelNull)
                                {
                                    // This case uses the same four-field layout as TakeDownMain.
                                    // It takes WPFIndex, the "WPlusEqualsHeaderTables" header and
                                    // the node's RotationSpeed instead.
                                    var takeDownAuxiliaryViewModel = ParentViewModel.ParentViewModel.TablePresenterViewModel.TableTakeDownAuxiliaryViewModel;

                                    if (takeDownAuxiliaryViewModel.Items.Any())
                                    {
                                        var takeDownAuxiliaryItemViewModel = takeDownAuxiliaryViewModel.Items.First();
                                        return $"{takeDownAuxiliaryItemViewModel.WPFIndex} \t{base.Translation["WPlusEqualsHeaderTables"]} \t{takeDownAuxiliaryItemViewModel.MainNodeViewModel.RotationSpeed} \t{takeDownAuxiliaryItemViewModel.MainNodeViewModel.Description}";
                                    }
                                }

                                break;

                            case ToolTipConfigurationControlKind.Comb:
                                return ViewModel.Factory.GetCombViewModel().GetEditAbleItems().First().IndicatorText;

                            case ToolTipConfigurationControlKind.CarriageSpeed:
                                if (!parentViewModelIsNull && !tablePresenterViewModelNull)
                                {
                                    // The text is indicator, Speed and Description from the first
                                    // carriage speed row. An empty table leaves the preview empty.
                                    var carriageSpeedViewModel = ParentViewModel.ParentViewModel.TablePresenterViewModel.TableCarriageSpeedViewModel;

                                    if (carriageSpeedViewModel.Items.Any())
                                    {
                                        var carriageSpeedItemViewModel = carriageSpeedViewModel.Items.First();
                                        return $"{carriageSpeedItemViewModel.IndicatorText} \t{carriageSpeedItemViewModel.MainNodeViewModel.Speed} \t{carriageSpeedItemViewModel.MainNodeViewModel.Description}";
                                    }
                                }

                                break;

                            case ToolTipConfigurationControlKind.StitchLengthRear:
                                if (!parentViewModelIsNull && !tablePresenterViewModelNull)
                                {
                                    // The rear and front kinds both read the first
                                    // row of the same stitch length table, so their previews are
                                    // identical.
                                    var stitchLengthViewModel = ParentViewModel.ParentViewModel.TablePresenterViewModel.TableStitchLengthViewModel;

                                    if (stitchLengthViewModel.Items.Any())
                                    {
                                        var stitchLengthItemViewModel = stitchLengthViewModel.Items.First();
                                        // This is the same text as the first line of the two-row
                                        // stitch length preview in the needle category, but
                                        // without the trailing newline.
                                        return $"{stitchLengthItemViewModel.IndicatorText} \t{stitchLengthItemViewModel.MainNodeViewModel.CurrentNpMmValueViewModel.NpValue} \t{stitchLengthItemViewModel.MainNodeViewModel.Description}";
                                    }
                                }

                                break;

                            case ToolTipConfigurationControlKind.StitchLengthFront:
                                if (!parentViewModelIsNull && !tablePresenterViewModelNull)
                                {
                                    var stitchLengthViewModel = ParentViewModel.ParentViewModel.TablePresenterViewModel.TableStitchLengthViewModel;

                                    if (stitchLengthViewModel.Items.Any())
                                    {
                                        var stitchLengthItemViewModel = stitchLengthViewModel.Items.First();
                                        return $"{stitchLengthItemViewModel.IndicatorText} \t{stitchLengthItemViewModel.MainNodeViewModel.CurrentNpMmValueViewModel.NpValue} \t{stitchLengthItemViewModel.MainNodeViewModel.Description}";
                                    }
                                }

                                break;

                            case ToolTipConfigurationControlKind.StitchLengthSecondRear:
                                if (!parentViewModelIsNull && !tablePresenterViewModelNull)
                                {
                                    // Both second stitch length kinds read the first row of the second stitch
                                    // length table and give the same text.
                                    var stitchLengthSecondViewModel = ParentViewModel.ParentViewModel.TablePresenterViewModel.TableStitchLengthSecondViewModel;

                                    if (stitchLengthSecondViewModel.Items.Any())
                                    {
                                        var stitchLengthSecondItemViewModel = stitchLengthSecondViewModel.Items.First();
                                        // The second table's node exposes Value, which takes the
                                        // place of the NpValue read from the first stitch length
                                        // table.
                                        return $"{stitchLengthSecondItemViewModel.IndicatorText} \t{stitchLengthSecondItemViewModel.MainNodeViewModel.Value} \t{stitchLengthSecondItemViewModel.MainNodeViewModel.Description}";
                                    }
                                }

                                break;

                            case ToolTipConfigurationControlKind.StitchLengthSecondFront:
                                if (!parentViewModelIsNull && !tablePresenterViewModelNull)
                                {
                                    var stitchLengthSecondViewModel = ParentViewModel.ParentViewModel.TablePresenterViewModel.TableStitchLengthSecondViewModel;

                                    if (stitchLengthSecondViewModel.Items.Any())
                                    {
                                        var stitchLengthSecondItemViewModel = stitchLengthSecondViewModel.Items.First();
                                        return $"{stitchLengthSecondItemViewModel.IndicatorText} \t{stitchLengthSecondItemViewModel.MainNodeViewModel.Value} \t{stitchLengthSecondItemViewModel.MainNodeViewModel.Description}";
                                    }
                                }

                                break;

                            case ToolTipConfigurationControlKind.ReclaimingRear:
                                if (!parentViewModelIsNull && !tablePresenterViewModelNull)
                                {
                                    // Both reclaiming kinds read the first reclaiming row and give the
                                    // same text.
                                    var reclaimingViewModel = ParentViewModel.ParentViewModel.TablePresenterViewModel.TableReclaimingViewModel;

                                    if (reclaimingViewModel.Items.Any())
                                    {
                                        var reclaimingItemViewModel = reclaimingViewModel.Items.First();
                                        // The text is indicator, Value and Description from the
                                        // first reclaiming row.
                                        return $"{reclaimingItemViewModel.IndicatorText} \t{reclaimingItemViewModel.MainNodeViewModel.Value} \t{reclaimingItemViewModel.MainNodeViewModel.Description}";
                                    }
                                }

                                break;

                            case ToolTipConfigurationControlKind.ReclaimingFront:
                                if (!parentViewModelIsNull && !tablePresenterViewModelNull)
                                {
                                    var reclaimingViewModel = ParentViewModel.ParentViewModel.TablePresenterViewModel.TableReclaimingViewModel;

                                    if (reclaimingViewModel.Items.Any())
                                    {
                                        var reclaimingItemViewModel = reclaimingViewModel.Items.First();
                                        return $"{reclaimingItemViewModel.IndicatorText} \t{reclaimingItemViewModel.MainNodeViewModel.Value} \t{reclaimingItemViewModel.MainNodeViewModel.Description}";
                                    }
                                }

                                break;

                            case ToolTipConfigurationControlKind.Cycles:
                                if (!parentViewModelIsNull && !tablePresenterViewModelNull)
                                {
                                    var cycleViewModel = ParentViewModel.ParentViewModel.TablePresenterViewModel.TableCycleViewModel;

                                    if (cycleViewModel.Items.Any())
                                    {
                                        var cycleItemViewModel = cycleViewModel.Items.First();
                                        // The text is indicator, Value and Description from the
                                        // first row of the cycle table.
                                        return $"{cycleItemViewModel.IndicatorText} \t{cycleItemViewModel.MainNodeViewModel.Value} \t{cycleItemViewModel.MainNodeViewModel.Description}";
                                    }
                                }

                                break;

                            case ToolTipConfigurationControlKind.RackingCorrection:
                                if (!parentViewModelIsNull && !tablePresenterViewModelNull)
                                {
                                    var rackingCorrectionViewModel = ParentViewModel.ParentViewModel.TablePresenterViewModel.TableRackingCorrectionViewModel;

                                    if (rackingCorrectionViewModel.Items.Any())
                                    {
                                        var rackingCorrectionItemViewModel = rackingCorrectionViewModel.Items.First();
                                        // The three racking correction kinds share the first racking correction
                                        // row. Each one picks its own bed's direction text and
                                        // correction value.
                                        return $"{rackingCorrectionItemViewModel.VciIndex} \t{rackingCorrectionItemViewModel.MainNodeViewModel.DirectionNeedleBedRearViewModel.DisplayText} \t{rackingCorrectionItemViewModel.MainNodeViewModel.CorrectionNeedleBedRear} \t{rackingCorrectionItemViewModel.MainNodeViewModel.Description}";
                                    }
                                }

                                break;

                            case ToolTipConfigurationControlKind.RackingCorrectionAdditionalFront:
                                if (!parentViewModelIsNull && !tablePresenterViewModelNull)
                                {
                                    var rackingCorrectionViewModel = ParentViewModel.ParentViewModel.TablePresenterViewModel.TableRackingCorrectionViewModel;

                                    if (rackingCorrectionViewModel.Items.Any())
                                    {
                                        var rackingCorrectionItemViewModel = rackingCorrectionViewModel.Items.First();
                                        // This is the additional front bed's pair from the shared
                                        // first row: DirectionAdditionalBedFrontViewModel text and
                                        // CorrectionAdditionalBedFront.
                                        return $"{rackingCorrectionItemViewModel.VciIndex} \t{rackingCorrectionItemViewModel.MainNodeViewModel.DirectionAdditionalBedFrontViewModel.DisplayText} \t{rackingCorrectionItemViewModel.MainNodeViewModel.CorrectionAdditionalBedFront} \t{rackingCorrectionItemViewModel.MainNodeViewModel.Description}";
                                    }
                                }

                                break;

                            case ToolTipConfigurationControlKind.RackingCorrectionAdditionalRear:
                                if (!parentViewModelIsNull && !tablePresenterViewModelNull)
                                {
                                    var rackingCorrectionViewModel = ParentViewModel.ParentViewModel.TablePresenterViewModel.TableRackingCorrectionViewModel;

                                    if (rackingCorrectionViewModel.Items.Any())
                                    {
                                        var rackingCorrectionItemViewModel = rackingCorrectionViewModel.Items.First();
                                        // This is the additional rear bed's pair from the shared
                                        // first row: DirectionAdditionalBedRearViewModel text and
                                        // CorrectionAdditionalBedRear.
                                        return $"{rackingCorrectionItemViewModel.VciIndex} \t{rackingCorrectionItemViewModel.MainNodeViewModel.DirectionAdditionalBedRearViewModel.DisplayText} \t{rackingCorrectionItemViewModel.MainNodeViewModel.CorrectionAdditionalBedRear} \t{rackingCorrectionItemViewModel.MainNodeViewModel.Description}";
                                    }
                                }

                                break;

                            case ToolTipConfigurationControlKind.RackingAdditionalRearValue:
                                // Among the four racking additional kinds, Rear and Left show the
                                // first editable item, while Front and Right show the last.
                                return ViewModel.Factory.GetRackingAdditionalRearValueViewModel().GetEditAbleItems().First().IndicatorText;

                            case ToolTipConfigurationControlKind.RackingAdditionalFrontValue:
                                return ViewModel.Factory.GetRackingAdditionalFrontValueViewModel().GetEditAbleItems().Last().IndicatorText;

                            case ToolTipConfigurationControlKind.RackingAdditionalLeftValue:
                                return ViewModel.Factory.GetRackingAdditionalLeftValueViewModel().GetEditAbleItems().First().IndicatorText;

                            case ToolTipConfigurationControlKind.RackingAdditionalRightValue:
                                return ViewModel.Factory.GetRackingAdditionalRightValueViewModel().GetEditAbleItems().Last().IndicatorText;

                            case ToolTipConfigurationControlKind.CDYCPreset:
                                return ViewModel.Factory.GetYcPresetViewModel().GetEditAbleItems().First().IndicatorText;

                            case ToolTipConfigurationControlKind.Ypi:
                                if (!parentViewModelIsNull && !tablePresenterViewModelNull)
                                {
                                    var ypiViewModel = ParentViewModel.ParentViewModel.TablePresenterViewModel.TableYpiViewModel;

                                    if (ypiViewModel.Items.Any())
                                    {
                                        var ypiItemViewModel = ypiViewModel.Items.First();
                                        // Unlike the other table cases, the Ypi text has only two
                                        // fields: the row's YpiIndex and its Description.
                                        return $"{ypiItemViewModel.YpiIndex} \t{ypiItemViewModel.MainNodeViewModel.Description}";
                                    }
                                }

                                break;
                        }

                        break;
                    }
                    case ToolTipConfigurationCategory.Drawing:
                    {
                        // Type is cast to the drawing type enum. DrawingSpace previews as empty,
                        // and every other drawing type returns a fixed literal that reads no view
                        // model.
                        var drawingType = (ToolTipConfigurationDrawingType)Type;
                        switch (drawingType)
                        {
                            case ToolTipConfigurationDrawingType.DrawingSpace:
                                break;

                            case ToolTipConfigurationDrawingType.bmpSize1:
                                return "X 24 \t Y 24";

                            case ToolTipConfigurationDrawingType.bmpSize2:
                                return "X 26 \t Y 28";

                            case ToolTipConfigurationDrawingType.bmpResolution1:
                                return "X 1.40 \t Y 0.65";

                            case ToolTipConfigurationDrawingType.bmpSize1WSDF:
                                // The WSDF size variants return the same literals as bmpSize1 and
                                // bmpSize2.
                                return "X 24 \t Y 24";

                            case ToolTipConfigurationDrawingType.bmpSize2WSDF:
                                return "X 26 \t Y 28";

                            case ToolTipConfigurationDrawingType.bmpResolution1WSDF:
                                return "25 <|";

                            case ToolTipConfigurationDrawingType.patternSizeLimitation:
                                // The two limitation kinds return two lines separated by "\n". The
                                // default, max and position kinds that follow separate X and Y
                                // with a space instead of a tab.
                                return "X 24 \t Y 24\n X 32 \t Y 45";

                            case ToolTipConfigurationDrawingType.resolutionLimitation:
                                return "X 1.40 \t Y 0.65\n X 10.80 \t Y 10.48";

                            case ToolTipConfigurationDrawingType.ResolutionOffsetX:
                                return "25";

                            case ToolTipConfigurationDrawingType.DefaultPatternSize:
                                return "X 24 Y 24";

                            case ToolTipConfigurationDrawingType.DefaultResolution:
                                return "X 1.40 Y 0.75";

                            case ToolTipConfigurationDrawingType.NeedleBedStitchPosition:
                                return "X 4 Y 2";

                            case ToolTipConfigurationDrawingType.MaxPatternSize:
                                return "X 24 Y 24";

                            case ToolTipConfigurationDrawingType.MaxPatternRealSize:
                                return "X 44 Y 65";

                            case ToolTipConfigurationDrawingType.MaxStepElementSize:
                                return "X 24 Y 24";

                            case ToolTipConfigurationDrawingType.MaxStepElementResolution:
                                return "X 1.40 Y 0.65";

                            case ToolTipConfigurationDrawingType.MinStepElementResolution:
                                return "< 20";

                            case ToolTipConfigurationDrawingType.MinPatternResolution:
                                return "< 20.00";
                        }

                        // An unmatched drawing type ends here with the empty result.
                        break;
                    }
                }

                return toolTip;
            }
        }

        /// <summary>
        /// The value is a ushort, so it ranges from 0 to 65535. It uses the same pattern as
        /// Category: it writes to the record and notifies only when the value differs.
        /// </summary>
        public ushort SortIndex
        {
            get => ToolTipConfigurationItemData.SortIndex;
            set
            {
                if (SortIndex != value)
                {
                    ToolTipConfigurationItemData.SortIndex = value;
                    OnAutoPropertyChanged();
                }
            }
        }

        /// <summary>
        /// This is set once in the constructor and never replaced. The view model only changes
        /// fields on this one record.
        /// </summary>
        public ToolTipConfigurationItemData ToolTipConfigurationItemData { get; }

        /// <summary>
        /// The value is typed only as Enum. Preview and TypeViewModel cast it to the kind enum of
        /// the current Category, so Type and Category are expected to be set as a matching pair.
        /// </summary>
        public Enum Type
        {
            get => ToolTipConfigurationItemData.Type;
            set
            {
                if (Type != value)
                {
                    ToolTipConfigurationItemData.Type = value;
                    OnAutoPropertyChanged();
                }
            }
        }
            
        /// <summary>
        /// The list to search is chosen by the current Category, and the entry is matched by Value
        /// against Type cast to that category's enum. The result is null for a category without a
        /// case here, or when no entry matches.
        /// </summary>
        public IToolTipRepositoryItem TypeViewModel
        {
            get
            {
                switch (Category)
                {
                    case ToolTipConfigurationCategory.NeedleData:
                    {
                        var needleDataKind = (ToolTipConfigurationNeedleKind)Type;

                        return ViewModel.Factory.GetToolTipConfigurationNeedleKindViewModel().Items.FirstOrDefault(itm => itm.Value == needleDataKind);
                    }
                    case ToolTipConfigurationCategory.ControlData:
                    {
                        var controlDataKind = (ToolTipConfigurationControlKind)Type;

                        return ViewModel.Factory.GetToolTipConfigurationControlKindViewModel().Items.FirstOrDefault(itm => itm.Value == controlDataKind);
                    }
                    case ToolTipConfigurationCategory.Drawing:
                    {
                        var drawingType = (ToolTipConfigurationDrawingType)Type;

                        return ViewModel.Factory.GetToolTipConfigurationDrawingTypeViewModel().Items.FirstOrDefault(itm => itm.Value == drawingType);
                    }
                }

                return null;
            }
        }

        /// <summary>
        /// The argument is ignored. Every candidate item is accepted as a drop, whatever its type
        /// or content.
        /// </summary>
        public bool CanDropItem(IDataGridDragDropItem dataGridDragDropItem)
        {
            return true;
        }
    }
}
