/*
 * Wraps one jacquard table item for editing and keeps two views of its color sequences in step:
 * the item's own sequences, read and written through ItemRw, and two observable collections of
 * JacquardColorSequenceItemViewModel that the UI binds to. Most setters skip unchanged values,
 * write ItemRw, call ApplyItemToData and then raise change notification. ApplyItemToData checks
 * ErrorState and either sends the edit to JacquardBusiness.UpdateJacquard inside a transaction, or
 * shows an error and reloads through UpdateDataItem. Changes to IdJacquardKe, PictureSide and
 * StitchLengthUsage also run UpdateKnittingElementDepenencies, which asks JacquardBusiness for the
 * allowed picture sides, relief color index, color count limits and stitch lengths. Events from
 * color sequence items come back through OnColorSequenceItemChanged, which rewrites the item's
 * sequence from the view models ordered by Position.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Linq.Expressions;
using System.Windows;
using System.Xml.Linq;
using Lanvemex.Components.Business;
using Lanvemex.Components.Data;
using Lanvemex.Components.Data.PatternData;
using Lanvemex.Components.Data.PatternData.State;
using Lanvemex.Components.Data.PatternData.Tables;
using Lanvemex.Components.Infrastructure;
using Lanvemex.Components.UI;
using Lanvemex.ExtensionMethods;
using Property = Lanvemex.Components.Infrastructure.Property;

namespace Lanvemex.Components.ViewModelFactory
{
    /// <summary>
    /// When IsJacquardItemContainer is true, edits stay in ItemRw: ApplyItemToData does nothing and
    /// the minimum color check on removal is skipped.
    /// </summary>
    public class JacquardItemViewModel : TableRepositoryItem<ITableJacquard>, IJacquardItemViewModel
    {
        /// <summary>
        /// View models of the first color sequence. Each item's Position gives its order, and
        /// ItemRw's first sequence is rebuilt from this collection sorted by Position. Items added
        /// by this class are subscribed to OnColorSequenceItemChanged and are unsubscribed when
        /// removed or cleared.
        /// </summary>
        private readonly AsyncObservableCollection<JacquardColorSequenceItemViewModel> firstColorSequence = new AsyncObservableCollection<JacquardColorSequenceItemViewModel>();
        /// <summary>
        /// View models of the second color sequence. While UseSecondColorSequence is on, adds,
        /// removes and color changes in the first sequence are copied here, matched by ColorIndex.
        /// </summary>
        private readonly AsyncObservableCollection<JacquardColorSequenceItemViewModel> secondColorSequence = new AsyncObservableCollection<JacquardColorSequenceItemViewModel>();
        /// <summary>
        /// The three picture side flags are not stored in ItemRw. UpdatePossiblePictureSides sets
        /// them from the sides that JacquardBusiness allows for IdJacquardKe.
        /// </summary>
        private bool isPictureSideBackEnable;
        private bool isPictureSideFrontAndBackEnable;
        private bool isPictureSideFrontEnable;
        /// <summary>
        /// The color count limits come from GetColorCountFromKe for the current IdJacquardKe and
        /// PictureSide. They keep their last values while IdJacquardKe is empty. ErrorState and
        /// RemoveColorSequenceItem read them.
        /// </summary>
        private int maximalColorsCount;
        private int minimalColorsCount;

        /// <summary>
        /// Both color collections are built before UpdateKnittingElementDepenencies runs, because
        /// that refresh reads firstColorSequence.Count. If the refresh changes PictureSide or
        /// IndexOfReliefColor, those setters already call ApplyItemToData during construction.
        /// </summary>
        public JacquardItemViewModel(JacquardViewModel jacquardViewModel, ITableJacquard table, ITableItemJacquard tableItem)
            : base(table, tableItem)
        {
            // This must be set before the update calls, because every Ke lookup goes through
            // JacquardViewModel.JacquardBusiness.
            JacquardViewModel = jacquardViewModel;
            UpdateColorSequence();
            UpdateKnittingElementDepenencies();
        }

        public JacquardUseColors ColorUsage
        {
            get { return ItemRw.ColorUsage; }
            set
            {
                if (ColorUsage != value)
                {
                    ItemRw.ColorUsage = value;

                    // Any usage other than UseAnyColor turns off a second sequence that is on, and
                    // that setter writes the item back itself; otherwise ApplyItemToData writes it.
                    if (ColorUsage != JacquardUseColors.UseAnyColor && UseSecondColorSequence)
                    {
                        UseSecondColorSequence = false;
                    }
                    else
                    {
                        ApplyItemToData();
                    }

                    OnAutoPropertyChanged();
                }
            }
        }

        /// <summary>
        /// Computed fresh on each read. The checks run in a fixed order, and the first one that
        /// fails is returned, so a missing IdJacquardKe hides every count error. Example:
        /// IdJacquardKe is set, the limits are 2 to 4, and there are three non-empty colors, one of
        /// them a MultiSystemColor. The result is AnyMultiSystemColor.
        /// </summary>
        public JacquardErrorState ErrorState
        {
            get
            {
                var haveAssignedKnittingElement = !IdJacquardKe.IsEmpty;
                // Entries whose ColorIndex is Key16.Empty are not counted. A newly added blank
                // color therefore does not help reach the minimum, although the multi-system check
                // below looks at every entry.
                var colorCount = FirstColorSequence.Count(itm => !itm.ColorIndex.Equals(Key16.Empty));
                // Example: with limits 2 and 4, a count of 1 gives MinimumColors, a count of 5
                // gives MaximumColors, and counts from 2 to 4 pass both checks.
                var haveMinimalColorCountSet = MinimalColorsCount <= colorCount;
                var haveSecondColorCountSet = MaximalColorsCount >= colorCount;
                var haveAdditionalColors = FirstColorSequence.Any(itm => itm.ColorIndex.GetTableColorType() == TableColorTypes.MultiSystemColor);

                if (!haveAssignedKnittingElement)
                {
                    return JacquardErrorState.NoKnittingElement;
                }

                if (!haveMinimalColorCountSet)
                {
                    return JacquardErrorState.MinimumColors;
                }

                if (!haveSecondColorCountSet)
                {
                    return JacquardErrorState.MaximumColors;
                }

                if (haveAdditionalColors)
                {
                    return JacquardErrorState.AnyMultiSystemColor;
                }

                return JacquardErrorState.NoError;
            }
        }

        /// <summary>
        /// Returns the live collection rather than a snapshot, so bindings see later adds and
        /// removes.
        /// </summary>
        public IEnumerable<IJacquardColorSequenceItemViewModel> FirstColorSequence
        {
            get { return firstColorSequence; }
        }

        /// <summary>
        /// Dependencies are refreshed before ApplyItemToData, so validation uses the limits of the
        /// new IdJacquardKe. The refresh can itself set PictureSide or IndexOfReliefColor, whose
        /// setters also apply, so one change here can reach UpdateJacquard more than once.
        /// </summary>
        public UnionKeyOrId IdJacquardKe
        {
            get { return ItemRw.IdJacquardKe; }
            set
            {
                if (IdJacquardKe != value)
                {
                    ItemRw.IdJacquardKe = value;
                    UpdateKnittingElementDepenencies();
                    ApplyItemToData();

                    OnAutoPropertyChanged();
                }
            }
        }

        /// <summary>
        /// The plain pattern: skip equal values, write ItemRw, apply, notify. Unlike IdJacquardKe,
        /// changing this id does not refresh the dependencies.
        /// </summary>
        public UnionKeyOrId IdNetBackNarrowerKe
        {
            get { return ItemRw.IdNetBackNarrowerKe; }
            set
            {
                if (IdNetBackNarrowerKe != value)
                {
                    ItemRw.IdNetBackNarrowerKe = value;
                    ApplyItemToData();

                    OnAutoPropertyChanged();
                }
            }
        }

        public UnionKeyOrId IdTransitionEndKe
        {
            get { return ItemRw.IdTransitionEndKe; }
            set
            {
                if (IdTransitionEndKe != value)
                {
                    ItemRw.IdTransitionEndKe = value;
                    ApplyItemToData();

                    OnAutoPropertyChanged();
                }
            }
        }

        public UnionKeyOrId IdTransitionStartKe
        {
            get { return ItemRw.IdTransitionStartKe; }
            set
            {
                if (IdTransitionStartKe != value)
                {
                    ItemRw.IdTransitionStartKe = value;
                    ApplyItemToData();

                    OnAutoPropertyChanged();
                }
            }
        }

        public int IndexOfReliefColor
        {
            get { return ItemRw.IndexOfReliefColor; }
            set
            {
                if (IndexOfReliefColor != value)
                {
                    ItemRw.IndexOfReliefColor = value;
                    ApplyItemToData();
                    // IndexOfReliefColorSecondSequence is derived from this index, so it is
                    // notified here as well.
                    OnPropertyChanged(() => IndexOfReliefColorSecondSequence);
                    OnAutoPropertyChanged();
                }
            }
        }

        /// <summary>
        /// Maps the first-sequence relief position to the second sequence by color. Example: the
        /// first sequence has A at 0, B at 1 and C at 2, IndexOfReliefColor is 1 (so color B), and
        /// the second sequence holds B at Position 2. The result is 2. It returns -1 when no first
        /// item has that position or the second sequence lacks the color.
        /// </summary>
        public int IndexOfReliefColorSecondSequence
        {
            get
            {
                var firstColorSequenceReliefColor = firstColorSequence.FirstOrDefault(itm => itm.Position == IndexOfReliefColor);

                if (firstColorSequenceReliefColor != null)
                {
                    var itm = secondColorSequence.FirstOrDefault(sitm => sitm.ColorIndex.Equals(firstColorSequenceReliefColor.ColorIndex));

                    if (itm != null)
                    {
                        return itm.Position;
                    }
                }

                return -1;
            }
        }

        /// <summary>
        /// This and the next two flags only hold what UpdatePossiblePictureSides computed. Setting
        /// them raises notification and nothing else.
        /// </summary>
        public bool IsPictureSideBackEnable
        {
            get { return isPictureSideBackEnable; }
            set
            {
                if (IsPictureSideBackEnable != value)
                {
                    isPictureSideBackEnable = value;
                    OnAutoPropertyChanged();
                }
            }
        }

        public bool IsPictureSideFrontAndBackEnable
        {
            get { return isPictureSideFrontAndBackEnable; }
            set
            {
                if (isPictureSideFrontAndBackEnable != value)
                {
                    isPictureSideFrontAndBackEnable = value;
                    OnAutoPropertyChanged();
                }
            }
        }

        public bool IsPictureSideFrontEnable
        {
            get { return isPictureSideFrontEnable; }
            set
            {
                if (isPictureSideFrontEnable != value)
                {
                    isPictureSideFrontEnable = value;
                    OnAutoPropertyChanged();
                }
            }
        }

        /// <summary>
        /// In container mode this returns the edited ItemRw. Otherwise it returns the base item,
        /// which ApplyItemToData passes to UpdateJacquard as the first argument, next to ItemRw.
        /// The private setter is used by UpdateDataItem to reload from the table.
        /// </summary>
        public ITableItemJacquard Item
        {
            get
            {
                if (IsJacquardItemContainer)
                {
                    return (ITableItemJacquard)ItemRw;
                }

                return (ITableItemJacquard)base.Item;
            }

            private set { base.Item = value; }
        }

        /// <summary>
        /// Asks the factory on every read; nothing is cached here.
        /// </summary>
        public IJacquardPictureSideViewModel JacquardPictureSideViewModel
        {
            get { return ViewModel.Factory.GetJacquardPictureSideViewModel(); }
        }

        /// <summary>
        /// Recomputes ErrorState on every read and turns it into text through JacquardViewModel.
        /// </summary>
        public string JacquardStatusText
        {
            get { return JacquardViewModel.GetErrorText(ErrorState); }
        }

        public Data.PatternData.KnittingElement.KnittingElementSubTypes JacquardType
        {
            get { return ItemRw.JacquardType; }
            set
            {
                if (JacquardType != value)
                {
                    ItemRw.JacquardType = value;
                    ApplyItemToData();

                    OnAutoPropertyChanged();
                }
            }
        }

        public IJacquardUseColorsViewModel JacquardUseColorsViewModel
        {
            get { return ViewModel.Factory.GetJacquardUseColorsViewModel(); }
        }

        public IJacquardUseOfStitchLengthViewModel JacquardUseOfStitchLengthViewModel
        {
            get { return ViewModel.Factory.GetJacquardUseOfStitchLengthViewModel(); }
        }

        /// <summary>
        /// Set once in the constructor. Every business call goes through it.
        /// </summary>
        public JacquardViewModel JacquardViewModel { get; }

        public IControlDataEnums.KwLayer KnittingLayer
        {
            get { return ItemRw.KnittingLayer; }
            set
            {
                if (KnittingLayer != value)
                {
                    ItemRw.KnittingLayer = value;
                    ApplyItemToData();

                    OnAutoPropertyChanged();
                }
            }
        }

        public Data.PatternData.KnittingTechnology KnittingTechnology
        {
            get { return ItemRw.KnittingTechnology; }
            set
            {
                if (KnittingTechnology != value)
                {
                    ItemRw.KnittingTechnology = value;
                    ApplyItemToData();

                    OnAutoPropertyChanged();
                }
            }
        }

        public int MaximalColorsCount
        {
            get { return maximalColorsCount; }
            private set
            {
                if (MaximalColorsCount != value)
                {
                    maximalColorsCount = value;
                    OnAutoPropertyChanged();
                }
            }
        }

        public int MinimalColorsCount
        {
            get { return minimalColorsCount; }
            private set
            {
                if (MinimalColorsCount != value)
                {
                    minimalColorsCount = value;
                    OnAutoPropertyChanged();
                }
            }
        }

        public int NetBackNarrowerWidth
        {
            get { return ItemRw.NetBackNarrowerWidth; }
            set
            {
                if (NetBackNarrowerWidth != value)
                {
                    ItemRw.NetBackNarrowerWidth = value;
                    ApplyItemToData();

                    OnAutoPropertyChanged();
                }
            }
        }

        public Position<int> Offset
        {
            get { return ItemRw.Offset; }
            set
            {
                if (Offset != value)
                {
                    ItemRw.Offset = value;
                    ApplyItemToData();

                    OnAutoPropertyChanged();
                }
            }
        }

        public int OffsetTransitionStart
        {
            get { return ItemRw.OffsetTransitionStart; }
            set
            {
                if (OffsetTransitionStart != value)
                {
                    ItemRw.OffsetTransitionStart = value;
                    ApplyItemToData();

                    OnAutoPropertyChanged();
                }
            }
        }

        /// <summary>
        /// Builds a new Position that keeps Y and passes it through the Offset setter, which writes
        /// ItemRw, applies and notifies Offset. This setter then notifies OffsetX.
        /// </summary>
        public int OffsetX
        {
            get { return Offset.X; }
            set
            {
                if (OffsetX != value)
                {
                    Offset = new Position<int>(value, Offset.Y);

                    OnAutoPropertyChanged();
                }
            }
        }

        /// <summary>
        /// Mirrors OffsetX, keeping X and replacing Y.
        /// </summary>
        public int OffsetY
        {
            get { return Offset.Y; }
            set
            {
                if (OffsetY != value)
                {
                    Offset = new Position<int>(Offset.X, value);

                    OnAutoPropertyChanged();
                }
            }
        }

        /// <summary>
        /// Dependencies are refreshed before applying, because the allowed color counts and the
        /// relief index depend on PictureSide. The refresh can set PictureSide again when the new
        /// side is not allowed for IdJacquardKe.
        /// </summary>
        public JacquardPictureSide PictureSide
        {
            get { return ItemRw.PictureSide; }
            set
            {
                if (PictureSide != value)
                {
                    ItemRw.PictureSide = value;
                    UpdateKnittingElementDepenencies();
                    ApplyItemToData();

                    OnAutoPropertyChanged();
                }
            }
        }

        public IEnumerable<IJacquardColorSequenceItemViewModel> SecondColorSequence
        {
            get { return secondColorSequence; }
        }

        /// <summary>
        /// The getter returns null when no factory item matches PictureSide. The setter ignores
        /// null. After the PictureSide setter has applied the change, it notifies this property as
        /// well.
        /// </summary>
        public IJacquardPictureSideItemViewModel SelectedPictureSideItem
        {
            get { return JacquardPictureSideViewModel.Items.FirstOrDefault(itm => itm.Value == PictureSide); }
            set
            {
                if (value != null)
                {
                    var newValue = value.Value;

                    if (PictureSide != newValue)
                    {
                        PictureSide = newValue;
                        OnAutoPropertyChanged();
                    }
                }
            }
        }

        /// <summary>
        /// Same pattern as SelectedPictureSideItem, routed through the StitchLengthUsage setter.
        /// </summary>
        public IJacquardUseOfStitchLengthItemViewModel SelectedStitchLengthUsageItem
        {
            get { return JacquardUseOfStitchLengthViewModel.Items.FirstOrDefault(itm => itm.Value == StitchLengthUsage); }
            set
            {
                if (value != null)
                {
                    var newValue = value.Value;

                    if (StitchLengthUsage != newValue)
                    {
                        StitchLengthUsage = newValue;
                        OnAutoPropertyChanged();
                    }
                }
            }
        }

        /// <summary>
        /// Same pattern, routed through the ColorUsage setter, which may also turn off the second
        /// sequence.
        /// </summary>
        public IJacquardUseColorsItemViewModel SelectedUseColorsItem
        {
            get { return JacquardUseColorsViewModel.Items.FirstOrDefault(itm => itm.Value == ColorUsage); }
            set
            {
                if (value != null)
                {
                    var newValue = value.Value;

                    if (ColorUsage != newValue)
                    {
                        ColorUsage = newValue;
                        OnAutoPropertyChanged();
                    }
                }
            }
        }

        /// <summary>
        /// Only the first sequence is handled here, in this order: each item gets the outgoing
        /// usage before ItemRw changes, ItemRw takes the new usage, then each item updates again.
        /// The Ke refresh then copies the Ke's stitch lengths into matching items when the usage is
        /// FromKe. SetColorSequenceToItem writes the result into ItemRw before the apply.
        /// </summary>
        public JacquardUseOfStitchLength StitchLengthUsage
        {
            get { return ItemRw.StitchLengthUsage; }
            set
            {
                if (StitchLengthUsage != value)
                {
                    // Reads StitchLengthUsage before the write below, so this passes the old
                    // usage.
                    firstColorSequence.ForEach(itm => itm.UpdateStitchLength(StitchLengthUsage));

                    ItemRw.StitchLengthUsage = value;

                    firstColorSequence.ForEach(itm => itm.UpdateStitchLength());
                    UpdateKnittingElementDepenencies();
                    SetColorSequenceToItem(JacquardColorSequenceNumber.First);
                    ApplyItemToData();

                    OnAutoPropertyChanged();
                }
            }
        }

        /// <summary>The item's machine settings, which a jacquard border copies (handed on to the item).</summary>
        public bool IsSinkerFrontSingle { get { return ItemRw.IsSinkerFrontSingle; } set { ItemRw.IsSinkerFrontSingle = value; } }
        /// <summary>
        /// Like the line above, these pass straight through to ItemRw without ApplyItemToData or
        /// notification. Their values travel with the next applied edit, because ApplyItemToData
        /// sends ItemRw.
        /// </summary>
        public bool IsSinkerFrontBack { get { return ItemRw.IsSinkerFrontBack; } set { ItemRw.IsSinkerFrontBack = value; } }
        public bool IsSinkerFrontFront { get { return ItemRw.IsSinkerFrontFront; } set { ItemRw.IsSinkerFrontFront = value; } }
        public bool IsSinkerFrontDouble { get { return ItemRw.IsSinkerFrontDouble; } set { ItemRw.IsSinkerFrontDouble = value; } }
        public bool IsNeedleKnitting { get { return ItemRw.IsNeedleKnitting; } set { ItemRw.IsNeedleKnitting = value; } }
        public bool IsNeedleTucking { get { return ItemRw.IsNeedleTucking; } set { ItemRw.IsNeedleTucking = value; } }
        public bool IsRearNeedleMissRacking { get { return ItemRw.IsRearNeedleMissRacking; } set { ItemRw.IsRearNeedleMissRacking = value; } }
        public bool IsFeederDraw { get { return ItemRw.IsFeederDraw; } set { ItemRw.IsFeederDraw = value; } }
        public bool IsLiftPlateAlone { get { return ItemRw.IsLiftPlateAlone; } set { ItemRw.IsLiftPlateAlone = value; } }
        public bool IsLiftPlateRearNeedle { get { return ItemRw.IsLiftPlateRearNeedle; } set { ItemRw.IsLiftPlateRearNeedle = value; } }
        public bool IsCardReverse { get { return ItemRw.IsCardReverse; } set { ItemRw.IsCardReverse = value; } }
        public int PageNumber { get { return ItemRw.PageNumber; } set { ItemRw.PageNumber = value; } }
        public int CamLever { get { return ItemRw.CamLever; } set { ItemRw.CamLever = value; } }
        public int BorderWidth { get { return ItemRw.BorderWidth; } set { ItemRw.BorderWidth = value; } }
        public UnionKeyOrId BorderKeyOrId { get { return ItemRw.BorderKeyOrId; } set { ItemRw.BorderKeyOrId = value; } }
        public UnionKeyOrId FillerKeyOrId { get { return ItemRw.FillerKeyOrId; } set { ItemRw.FillerKeyOrId = value; } }
        public UnionKeyOrId BridgeKeyOrId { get { return ItemRw.BridgeKeyOrId; } set { ItemRw.BridgeKeyOrId = value; } }
        public List<int> SpecialRepeatWidthList { get { return ItemRw.SpecialRepeatWidthList; } set { ItemRw.SpecialRepeatWidthList = value; } }
        public List<int> RepeatWidthList { get { return ItemRw.RepeatWidthList; } set { ItemRw.RepeatWidthList = value; } }
        public int ChainLength { get { return ItemRw.ChainLength; } set { ItemRw.ChainLength = value; } }
        public JacquardShiftKind ShiftKind { get { return ItemRw.ShiftKind; } set { ItemRw.ShiftKind = value; } }

        /// <summary>
        /// Turning the second sequence on copies the first sequence's colors in Position order,
        /// with empty stitch lengths and isUserAddedColor false. Example: first-sequence positions
        /// B at 0 and A at 1 give a second sequence B, A. Turning it off empties it. Only the
        /// second collection is then rebuilt from ItemRw.
        /// </summary>
        public bool UseSecondColorSequence
        {
            get { return ItemRw.UseSecondColorSequence; }
            set
            {
                if (UseSecondColorSequence != value)
                {
                    ItemRw.UseSecondColorSequence = value;

                    if (UseSecondColorSequence)
                    {
                        // Clearing first keeps re-enabling from appending to entries that are
                        // still left.
                        ItemRw.ClearColorSequence(JacquardColorSequenceNumber.Second);

                        foreach (var itm in firstColorSequence.OrderBy(itm => itm.Position))
                        {
                            ItemRw.AddColorSequenceItem(JacquardColorSequenceNumber.Second, ItemRw.CreateColorSequenceItem(itm.ColorIndex, Key16.Empty, Key16.Empty, false));
                        }
                    }
                    else
                    {
                        ItemRw.ClearColorSequence(JacquardColorSequenceNumber.Second);
                    }

                    UpdateColorSequence(JacquardColorSequenceNumber.Second);
                    ApplyItemToData();

                    OnAutoPropertyChanged();
                }
            }
        }

        /// <summary>
        /// Internal flag, set from outside this class, that switches the class between editing a
        /// stored jacquard and just holding an item.
        /// </summary>
        internal bool IsJacquardItemContainer { get; set; }

        /// <summary>
        /// Uses an as cast, so this is null when the base item does not implement
        /// ITableItemJacquardRw.
        /// </summary>
        protected ITableItemJacquardRw ItemRw
        {
            get { return base.ItemRw as ITableItemJacquardRw; }
        }

        /// <summary>
        /// Saves a clone with both color sequences removed, so the live ItemRw keeps its colors.
        /// Returns null when the clone is not an ITableItemJacquardRw.
        /// </summary>
        public XElement Save(IStorageSchema schema, XElement targetNode)
        {
            var itemRw = ItemRw.LanvemexClone() as ITableItemJacquardRw;

            if (itemRw != null)
            {
                itemRw.ClearColorSequence(JacquardColorSequenceNumber.First);
                itemRw.ClearColorSequence(JacquardColorSequenceNumber.Second);

                return itemRw.Save(schema, targetNode);
            }

            return null;
        }

        /// <summary>
        /// Loads into ItemRw and then drops both of its color sequences. The view model collections
        /// are left as they are, and the dependency refresh reads their counts. Nothing is applied
        /// here; the result of ItemRw.Load is returned unchanged.
        /// </summary>
        public bool Load(XElement node)
        {
            var result = ItemRw.Load(node);
            ItemRw.ClearColorSequence(JacquardColorSequenceNumber.First);
            ItemRw.ClearColorSequence(JacquardColorSequenceNumber.Second);
            UpdateKnittingElementDepenencies();

            return result;
        }

        /// <summary>
        /// Replaces the item with the table's stored copy for Key, rebuilds both collections,
        /// refreshes the Ke-derived values and notifies every property. ApplyItemToData calls this
        /// after a failed validation.
        /// </summary>
        public override void UpdateDataItem()
        {
            Item = Table.Get(Key);
            UpdateColorSequence();
            UpdateKnittingElementDepenencies();
            OnAllPropertiesChanged();
        }

        /// <summary>
        /// The item must be a JacquardColorSequenceItemViewModel, or the cast throws. It goes to
        /// the end: with three items present, it gets Position 3. While UseSecondColorSequence is
        /// on, an addition to the first sequence also creates a matching second-sequence entry at
        /// the same Position with isUserAddedColor true.
        /// </summary>
        public void AddColorSequenceItem(JacquardColorSequenceNumber sequenceNumber, IJacquardColorSequenceItemViewModel interfaceItem)
        {
            var internalColorSequence = GetInternalColorSequence(sequenceNumber);
            var item = (JacquardColorSequenceItemViewModel)interfaceItem;

            item.Position = internalColorSequence.Count;
            item.IsUserAddedColor = true;
            item.ApplyItemToData += OnColorSequenceItemChanged;

            internalColorSequence.Add(item);

            if (UseSecondColorSequence && sequenceNumber == JacquardColorSequenceNumber.First)
            {
                var sItem = ItemRw.CreateColorSequenceItem(item.ColorIndex, Key16.Empty, Key16.Empty, true);
                var newItem = new JacquardColorSequenceItemViewModel(this, (IJacquardColorSequence)sItem, item.Position);
                newItem.ApplyItemToData += OnColorSequenceItemChanged;
                secondColorSequence.Add(newItem);
                // The second-sequence entry reaches ItemRw before the first-sequence entry below.
                // The apply runs only once both sequences are written.
                ItemRw.AddColorSequenceItem(JacquardColorSequenceNumber.Second, newItem.ItemRw);

                OnPropertyChanged(() => SecondColorSequence);
            }

            ItemRw.AddColorSequenceItem(sequenceNumber, item.ItemRw);
            UpdateKnittingElementDepenencies();
            ApplyItemToData();
        }

        /// <summary>
        /// Removing from the first sequence is refused with a message when the entry count equals
        /// MinimalColorsCount. Example: with a minimum of 2 and two entries, it returns false. This
        /// count includes empty colors, unlike ErrorState. Container mode and the second sequence
        /// skip the check.
        /// </summary>
        public bool RemoveColorSequenceItem(JacquardColorSequenceNumber sequenceNumber, IJacquardColorSequenceItemViewModel interfaceItem)
        {
            if (sequenceNumber == JacquardColorSequenceNumber.First && IsJacquardItemContainer == false)
            {
                if ((FirstColorSequence.Count() == MinimalColorsCount))
                {
                    var @string = new System.Text.StringBuilder();
                    var translation = Translation["JacquardCantRemoveColorErrorMessage"];
                    @string.AppendLine(translation.ToString());
                    @string.Append(string.Format("{0}: {1}", Translation["JacquardViewModel_Message_JacquardNr"], MainIndex));
                    var message = @string.ToString();
                    translation = Translation["RemoveColorFromJacquard_ErrorMessageTitle"];
                    LanvemexMessageBox.Show(message, translation.ToString(), MessageBoxButton.OK, MessageBoxImage.Hand);
                    interfaceItem.IsUserAddedColor = true;
                    return false;
                }
            }

            var colorSequence = GetInternalColorSequence(sequenceNumber);
            var item = (JacquardColorSequenceItemViewModel)interfaceItem;

            item.ApplyItemToData -= OnColorSequenceItemChanged;
            colorSequence.Remove(item);

            // The entries are copied into a list before the clear, so the rebuild loop below reads
            // the state from before the removal.
            var curItems = ItemRw.GetColorSequence(sequenceNumber).ToList();
            ItemRw.ClearColorSequence(sequenceNumber);

            // Entries are filtered by color, so every entry with the removed ColorIndex leaves
            // ItemRw, not just the one view model.
            foreach (var cItem in curItems)
            {
                if (cItem.ColorIndex.Equals(item.ColorIndex) == false)
                {
                    ItemRw.AddColorSequenceItem(sequenceNumber, (IJacquardColorSequenceRw)cItem);
                }
            }

            // The matching second-sequence entry is found by color. If there is none,
            // SecondColorSequence is still notified.
            if (UseSecondColorSequence && sequenceNumber == JacquardColorSequenceNumber.First)
            {
                var matchingSequenceItem = secondColorSequence.FirstOrDefault(itm => itm.ColorIndex.Equals(item.ColorIndex));

                if (matchingSequenceItem != null)
                {
                    matchingSequenceItem.ApplyItemToData -= OnColorSequenceItemChanged;
                    secondColorSequence.Remove(matchingSequenceItem);

                    var secondItems = ItemRw.GetColorSequence(JacquardColorSequenceNumber.Second).ToList();
                    ItemRw.ClearColorSequence(JacquardColorSequenceNumber.Second);

                    foreach (var cItem in secondItems)
                    {
                        if (cItem.ColorIndex.Equals(item.ColorIndex) == false)
                        {
                            ItemRw.AddColorSequenceItem(JacquardColorSequenceNumber.Second, (IJacquardColorSequenceRw)cItem);
                        }
                    }
                }

                OnPropertyChanged(() => SecondColorSequence);
            }

            UpdateKnittingElementDepenencies();
            ApplyItemToData();

            return true;
        }

        /// <summary>
        /// Replaces both sequences with the given colors, using their list order as Position. The
        /// second sequence is built only while UseSecondColorSequence is on, each entry a separate
        /// object from ItemRw.CreateColorSequenceItem. An empty list leaves both sequences empty.
        /// With IdJacquardKe set and a minimum above zero, that fails validation, shows the error
        /// and reloads.
        /// </summary>
        public void InitColorsFromSelection(IList<Key16> selectedColors)
        {
            ClearColorSequence(JacquardColorSequenceNumber.First);
            ClearColorSequence(JacquardColorSequenceNumber.Second);

            var index = 0;

            foreach (var selectedColor in selectedColors)
            {
                var item = ItemRw.CreateColorSequenceItem(selectedColor, Key16.Empty, Key16.Empty, false);
                var itmFirst = new JacquardColorSequenceItemViewModel(this, (IJacquardColorSequence)item, index);
                itmFirst.ApplyItemToData += OnColorSequenceItemChanged;
                firstColorSequence.Add(itmFirst);

                if (UseSecondColorSequence)
                {
                    item = ItemRw.CreateColorSequenceItem(selectedColor, Key16.Empty, Key16.Empty, false);
                    var itmSecond = new JacquardColorSequenceItemViewModel(this, (IJacquardColorSequence)item, index);
                    itmSecond.ApplyItemToData += OnColorSequenceItemChanged;
                    secondColorSequence.Add(itmSecond);
                }

                index++;
            }

            // Writes both collections into ItemRw before the Ke refresh, which hands a clone of
            // ItemRw to the business layer.
            SetColorSequenceToItem(JacquardColorSequenceNumber.First);
            SetColorSequenceToItem(JacquardColorSequenceNumber.Second);

            OnPropertyChanged(() => FirstColorSequence);
            OnPropertyChanged(() => SecondColorSequence);
            UpdateKnittingElementDepenencies();
            ApplyItemToData();
        }

        /// <summary>
        /// Hands only Key to the business layer, inside a SelectJacquardInPattern transaction.
        /// </summary>
        public void SelectedJacquardInPattern()
        {
            using (new TransactionUnit(TransactionId.SelectJacquardInPattern, true))
            {
                JacquardViewModel.JacquardBusiness.SelectJacquardInPattern(Key);
            }
        }

        public void AddColorSequenceItem(JacquardColorSequenceNumber sequenceNumber, IJacquardColorSequenceRw item)
        {
        }

        /// <summary>
        /// Handlers are removed before Cleanup and Clear, so items taken out can no longer route
        /// changes back here. ItemRw's sequence is cleared to match.
        /// </summary>
        public void ClearColorSequence(JacquardColorSequenceNumber sequenceNumber)
        {
            var colorSequence = GetInternalColorSequence(sequenceNumber);
            colorSequence.ForEach(itm => { itm.ApplyItemToData -= OnColorSequenceItemChanged; });
            colorSequence.ForEach(itm => itm.Cleanup());
            colorSequence.Clear();
            ItemRw.ClearColorSequence(sequenceNumber);
        }

        [Obsolete("Don't use it.")]
        [EditorBrowsable(EditorBrowsableState.Never)]
        public IJacquardColorSequenceItemViewModel CreateColorSequenceItem(Key16 colorIndex, Key16 stitchLengthFront, Key16 stitchLengthRear, bool isUserAddedColor)
        {
            throw new NotSupportedException();
        }

        /// <summary>
        /// Creates a blank, user-added entry at Position 0 without adding it to any collection.
        /// AddColorSequenceItem sets its real Position and subscribes it.
        /// </summary>
        public IJacquardColorSequenceItemViewModel CreateNewColorSequenceItem()
        {
            var colorSequenceItem = ItemRw.CreateColorSequenceItem(Key16.Empty, Key16.Empty, Key16.Empty, true);

            return new JacquardColorSequenceItemViewModel(this, (IJacquardColorSequence)colorSequenceItem, 0);
        }

        /// <summary>
        /// Any value other than First selects the second sequence.
        /// </summary>
        public IEnumerable<IJacquardColorSequenceItemViewModel> GetColorSequence(JacquardColorSequenceNumber sequenceNumber)
        {
            return sequenceNumber == JacquardColorSequenceNumber.First ? firstColorSequence : secondColorSequence;
        }

        /// <summary>
        /// Items are found by Position. The source takes the target's Position, the items strictly
        /// between shift by one toward the source's old slot, and the target lands next to it.
        /// Example: moving 1 onto 3 gives 2→1, the target to 2 and the source to 3. Moving 3 onto 1
        /// gives 2→3, the source to 1 and the target to 2.
        /// </summary>
        public void MoveJacquardSequence(JacquardColorSequenceNumber sequenceNumber, IJacquardColorSequenceItemViewModel source, IJacquardColorSequenceItemViewModel target)
        {
            var oldColorSequence = GetInternalColorSequence(sequenceNumber);

            var sourceItm = oldColorSequence.FirstOrDefault(itm => itm.Position == source.Position);
            var targetItm = oldColorSequence.FirstOrDefault(itm => itm.Position == target.Position);

            if (sourceItm != null && targetItm != null)
            {
                var minPosition = Math.Min(sourceItm.Position, targetItm.Position);
                var maxPosition = Math.Max(sourceItm.Position, targetItm.Position);
                var moveUp = sourceItm.Position < targetItm.Position;
                var items = oldColorSequence.Where(itm => itm.Position > minPosition && itm.Position < maxPosition);
                foreach (var itm in items)
                {
                    if (moveUp)
                    {
                        itm.Position--;
                    }
                    else
                    {
                        itm.Position++;
                    }
                }

                if (moveUp)
                {
                    sourceItm.Position = targetItm.Position;
                    targetItm.Position--;
                }
                else
                {
                    sourceItm.Position = targetItm.Position;
                    targetItm.Position++;
                }
            }

            // The collection's own order is unchanged; only the Position values differ. ItemRw is
            // rebuilt sorted by Position, and this happens even when source or target was not
            // found.
            ItemRw.ClearColorSequence(sequenceNumber);

            foreach (var itm in oldColorSequence.OrderBy(itm => itm.Position))
            {
                ItemRw.AddColorSequenceItem(sequenceNumber, itm.ItemRw);
            }

            // Moving entries of the first sequence changes which color sits at IndexOfReliefColor,
            // so the derived second-sequence index is notified.
            if (sequenceNumber == JacquardColorSequenceNumber.First)
            {
                OnPropertyChanged(() => IndexOfReliefColorSecondSequence);
            }

            ApplyItemToData();
        }

        /// <summary>
        /// Compares colors in collection order, not Position order. Example: for a sequence A, B,
        /// the list [A, B] is equal, while [B, A] and [A] are not.
        /// </summary>
        public bool EqualsColors(IList<Key16> colors, JacquardColorSequenceNumber colorSequence)
        {
            var colorSeqType = GetInternalColorSequence(colorSequence);
            var index = 0;

            if (colorSeqType.Count == colors.Count())
            {
                foreach (var itm in colorSeqType)
                {
                    if (itm.ColorIndex.Equals(colors[index]))
                    {
                        index++;
                        continue;
                    }

                    return false;
                }

                return true;
            }

            return false;
        }

        [Obsolete("Don't use it.")]
        [EditorBrowsable(EditorBrowsableState.Never)]
        IJacquardColorSequenceRw ITableItemJacquardRw.CreateColorSequenceItem(Key16 colorIndex, Key16 stitchLengthFront, Key16 stitchLengthRear, bool isUserAddedColor)
        {
            return null;
        }

        IEnumerable<IJacquardColorSequence> ITableItemJacquardRw.GetColorSequence(JacquardColorSequenceNumber sequenceNumber)
        {
            yield break;
        }

        /// <summary>
        /// Sends the current Item to SetJacquardToIntarsia inside a StateData_JacquardToIntarsia
        /// transaction.
        /// </summary>
        public void RemoveJacquard()
        {
            using (new TransactionUnit(TransactionId.StateData_JacquardToIntarsia, true))
            {
                JacquardViewModel.JacquardBusiness.SetJacquardToIntarsia(Item);
            }
        }

        /// <summary>
        /// Container mode skips all of this. Otherwise a valid state sends the stored Item and the
        /// edited ItemRw to UpdateJacquard in one transaction. An invalid state shows the status
        /// text and calls UpdateDataItem, which reloads the item from the table and rebuilds the
        /// collections.
        /// </summary>
        protected override void ApplyItemToData(Key16? newKey = null)
        {
            if (IsJacquardItemContainer == false)
            {
                if (ErrorState == JacquardErrorState.NoError)
                {
                    using (new TransactionUnit(TransactionId.UpdateJacquard, true))
                    {
                        JacquardViewModel.JacquardBusiness.UpdateJacquard(Item, (ITableItemJacquard)ItemRw);
                    }
                }
                else
                {
                    var message = JacquardStatusText;

                    // For NoKnittingElement the status text is shown by itself. Every other
                    // error state gets the knitting element error prefix.
                    if (ErrorState != JacquardErrorState.NoKnittingElement)
                    {
                        message = Translation["JacquardKnittingElementError"] + Environment.NewLine + JacquardStatusText;
                    }

                    LanvemexMessageBox.Show(message, Translation["JacquardKnittingElementError_ErrorMessageTitle"].ToString(), MessageBoxButton.OK, MessageBoxImage.Hand);

                    UpdateDataItem();
                }
            }
        }

        /// <summary>
        /// Picture sides come first, because the relief index and color count lookups take
        /// PictureSide. Each step does nothing while IdJacquardKe is empty.
        /// </summary>
        private void UpdateKnittingElementDepenencies()
        {
            UpdatePossiblePictureSides();
            UpdateIndexOfReliefColor();
            UpdatePossibleColorsCount();
            GetStitchLengthFromKnittingElement();
        }

        /// <summary>
        /// If the current side is not among the allowed ones, it switches to the first allowed
        /// side. That PictureSide setter runs this refresh again, and its apply runs before the
        /// outer refresh finishes. A null result leaves the flags unchanged.
        /// </summary>
        private void UpdatePossiblePictureSides()
        {
            if (!IdJacquardKe.IsEmpty)
            {
                var possiblePictureSides = JacquardViewModel.JacquardBusiness.GetPictureSidesFromKe(IdJacquardKe, firstColorSequence.Count);

                if (possiblePictureSides != null)
                {
                    var pictureSideList = possiblePictureSides.ToList();

                    IsPictureSideFrontEnable = pictureSideList.Contains(JacquardPictureSide.Front);
                    IsPictureSideBackEnable = pictureSideList.Contains(JacquardPictureSide.Back);
                    IsPictureSideFrontAndBackEnable = pictureSideList.Contains(JacquardPictureSide.FrontAndBack);

                    if (pictureSideList.Any() && !pictureSideList.Contains(SelectedPictureSideItem.Value))
                    {
                        PictureSide = pictureSideList.First();
                    }
                }
            }
        }

        /// <summary>
        /// Any value other than First selects the second collection, the same mapping as
        /// GetColorSequence but with the concrete type.
        /// </summary>
        private AsyncObservableCollection<JacquardColorSequenceItemViewModel> GetInternalColorSequence(JacquardColorSequenceNumber sequenceNumber)
        {
            return sequenceNumber == JacquardColorSequenceNumber.First ? firstColorSequence : secondColorSequence;
        }

        /// <summary>
        /// The business call gets a clone of ItemRw. Each returned first-sequence entry is matched
        /// to the first view model with the same color. Entries without a match are ignored, and
        /// the second sequence is not touched.
        /// </summary>
        private void GetStitchLengthFromKnittingElement()
        {
            if (!IdJacquardKe.IsEmpty)
            {
                var tempStitchLength = JacquardViewModel.JacquardBusiness.GetStitchLengthFromKe((ITableItemJacquard)ItemRw.LanvemexClone());

                if (tempStitchLength != null)
                {
                    foreach (var item in tempStitchLength.GetColorSequence(JacquardColorSequenceNumber.First))
                    {
                        var itmFirst = firstColorSequence.FirstOrDefault(cItm => cItm.ColorIndex.Equals(item.ColorIndex));

                        if (itmFirst != null)
                        {
                            itmFirst.SetKnittingElementStitchLength(item.StitchLengthFront, item.StitchLengthRear);

                            // The knitting element's stitch length replaces the item data only
                            // when the usage is FromKe. Otherwise it is only recorded as the
                            // knitting element value.
                            if (StitchLengthUsage == JacquardUseOfStitchLength.FromKe)
                            {
                                itmFirst.Item = item;
                            }
                        }
                    }
                }
            }
        }

        /// <summary>
        /// With IdJacquardKe set and at least one color, the index is asked from the business
        /// layer. Its setter applies and notifies the second-sequence index.
        /// </summary>
        private void UpdateIndexOfReliefColor()
        {
            if (!IdJacquardKe.IsEmpty)
            {
                if (firstColorSequence.Count > 0)
                {
                    IndexOfReliefColor = JacquardViewModel.JacquardBusiness.GetIndexOfReliefColor(IdJacquardKe, firstColorSequence.Count, PictureSide);
                }
            }
        }

        /// <summary>
        /// With IdJacquardKe empty, the old limits remain in place.
        /// </summary>
        private void UpdatePossibleColorsCount()
        {
            if (!IdJacquardKe.IsEmpty)
            {
                JacquardViewModel.JacquardBusiness.GetColorCountFromKe(IdJacquardKe, PictureSide, out var min, out var max);

                MaximalColorsCount = max;
                MinimalColorsCount = min;
            }
        }

        /// <summary>
        /// The sequence is decided by membership: an item not in the first collection is treated as
        /// second. Every event rewrites that sequence into ItemRw and applies, whatever property
        /// changed.
        /// </summary>
        private void OnColorSequenceItemChanged(object sender, JacquardColorSequenceEventArgs e)
        {
            if (sender is JacquardColorSequenceItemViewModel item)
            {
                var colorSequenceType = firstColorSequence.Contains(item) ? JacquardColorSequenceNumber.First : JacquardColorSequenceNumber.Second;
                var internalColorSequence = GetInternalColorSequence(colorSequenceType);

                if (e.ChangedProperty == Property.NameOf(() => item.StitchLengthFront) || e.ChangedProperty == Property.NameOf(() => item.StitchLengthRear))
                {
                    // A manual stitch length edit under FromPattern or FromKe switches the whole
                    // sequence to UserDefined. The field is set directly so the StitchLengthUsage
                    // setter does not run its own recalculation.
                    if (StitchLengthUsage == JacquardUseOfStitchLength.FromPattern || StitchLengthUsage == JacquardUseOfStitchLength.FromKe)
                    {
                        foreach (var itm in internalColorSequence)
                        {
                            // The edited item is skipped, along with any other entry of the same
                            // color. Only the remaining entries are converted.
                            if (!itm.ColorIndex.Equals(item.ColorIndex))
                            {
                                itm.SetStitchLengthToUserDefined();
                            }
                        }

                        ItemRw.StitchLengthUsage = JacquardUseOfStitchLength.UserDefined;
                        OnPropertyChanged(() => StitchLengthUsage);
                    }
                }

                // Rewrites the whole sequence from the view models, so ItemRw reflects the edit
                // before the second-sequence copy and the apply.
                SetColorSequenceToItem(colorSequenceType);

                // A color change in the first sequence is copied to the second-sequence entry that
                // still holds the old color. Example: changing A to D in the first sequence turns
                // the second sequence's A into D.
                if (e.ChangedProperty == Property.NameOf(() => item.ColorIndex) && UseSecondColorSequence && colorSequenceType == JacquardColorSequenceNumber.First)
                {
                    var nextColorSequenceItem = secondColorSequence.FirstOrDefault(itm => itm.ColorIndex.Equals(e.OldValue));

                    if (nextColorSequenceItem != null)
                    {
                        nextColorSequenceItem.ColorIndex = (Key16)e.NewValue;
                    }
                }

                ApplyItemToData();
            }
        }

        /// <summary>
        /// Rewrites ItemRw's sequence from the view models in Position order. Each entry gets a new
        /// object carrying the color, both stitch lengths and the user-added flag.
        /// </summary>
        private void SetColorSequenceToItem(JacquardColorSequenceNumber colorSequence)
        {
            var newColorSequence = GetInternalColorSequence(colorSequence);

            ItemRw.ClearColorSequence(colorSequence);

            foreach (var itm in newColorSequence.OrderBy(itm => itm.Position))
            {
                var csItem = ItemRw.CreateColorSequenceItem(itm.ColorIndex, itm.StitchLengthFront, itm.StitchLengthRear, itm.IsUserAddedColor);
                ItemRw.AddColorSequenceItem(colorSequence, csItem);
            }
        }

        /// <summary>
        /// A null argument rebuilds both collections; First or Second rebuilds only that one. Old
        /// items are unsubscribed, cleaned up and removed. New view models get Position 0 to n-1 in
        /// ItemRw's order.
        /// </summary>
        private void UpdateColorSequence(JacquardColorSequenceNumber? colorSequenceNumber = null)
        {
            if (colorSequenceNumber == null || colorSequenceNumber == JacquardColorSequenceNumber.First)
            {
                var colSequenze = GetInternalColorSequence(JacquardColorSequenceNumber.First);
                colSequenze.ForEach(itm => { itm.ApplyItemToData -= OnColorSequenceItemChanged; });
                colSequenze.ForEach(itm => itm.Cleanup());
                colSequenze.Clear();
            }

            if (colorSequenceNumber == null || colorSequenceNumber == JacquardColorSequenceNumber.Second)
            {
                var colSequenze = GetInternalColorSequence(JacquardColorSequenceNumber.Second);
                colSequenze.ForEach(itm => { itm.ApplyItemToData -= OnColorSequenceItemChanged; });
                colSequenze.ForEach(itm => itm.Cleanup());
                colSequenze.Clear();
            }

            if (colorSequenceNumber == null || colorSequenceNumber == JacquardColorSequenceNumber.First)
            {
                var index = 0;

                foreach (var itm in ItemRw.GetColorSequence(JacquardColorSequenceNumber.First))
                {
                    var colorSequenceItemViewModel = new JacquardColorSequenceItemViewModel(this, itm, index);
                    colorSequenceItemViewModel.ApplyItemToData += OnColorSequenceItemChanged;
                    firstColorSequence.Add(colorSequenceItemViewModel);
                    index++;
                }
            }

            if (colorSequenceNumber == null || colorSequenceNumber == JacquardColorSequenceNumber.Second)
            {
                var index = 0;

                foreach (var itm in ItemRw.GetColorSequence(JacquardColorSequenceNumber.Second))
                {
                    var colorSequenceItemViewModel = new JacquardColorSequenceItemViewModel(this, itm, index);
                    colorSequenceItemViewModel.ApplyItemToData += OnColorSequenceItemChanged;
                    secondColorSequence.Add(colorSequenceItemViewModel);
                    index++;
                }
            }
        }
    }
}
