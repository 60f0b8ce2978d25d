/*
 * Lets one row of the colour-parameter table be edited. Each setting is read from and written to
 * the row's ITableItemColorParameterRw record, then pushed with ApplyItemToSource and announced.
 * Choice settings come from ComboBoxHelperItemViewModel lists built in Init, and the SelectedItem…
 * properties map between a list entry and the stored enum plus its optional number. Eight
 * knitting-element selectors show the row's own element and a default inherited along
 * AncestorItem: a sub item inherits from ParentItem, other rows from DefaultItem. The owner calls
 * UpdateParent or UpdateDefault when inheritance changes, and Cleanup to remove handlers this row
 * placed on shared objects.
 */
namespace Lanvemex.Components.UI.Tables
{
    #region

    using System;
    using System.Collections.Generic;
    using System.Collections.ObjectModel;
    using System.ComponentModel;
    using System.Diagnostics;
    using System.Linq;
    using System.Windows.Media;
    using JetBrains.Annotations;
    using Lanvemex.Components.Business;
    using Lanvemex.Components.Data;
    using Lanvemex.Components.Data.IO.KnittingElements;
    using Lanvemex.Components.Data.PatternData;
    using Lanvemex.Components.Data.PatternData.KnittingElement;
    using Lanvemex.Components.Data.PatternData.Machine;
    using Lanvemex.Components.Data.PatternData.State;
    using Lanvemex.Components.Data.PatternData.Tables;
    using Lanvemex.Components.Infrastructure;
    using Lanvemex.Components.ViewModelFactory;
    using Lanvemex.ExtensionMethods;
    using CarriageDirection = Lanvemex.Components.Data.PatternData.State.IControlDataEnums.CarriageDirection;
    using KnittingSystem = Lanvemex.Components.Data.PatternData.State.IControlDataEnums.KnittingSystem;

    #endregion

    /// <summary>
    /// The debugger shows this row as the type name followed by its Key, taken from the
    /// DebuggerDisplay property further down.
    /// </summary>
    [DebuggerDisplay("{DebuggerDisplay}")]
    public class ColorParameterItemViewModel : TableDataBaseItemVM, IColorParameterItemViewModel
    {
        #region Fields

        /// <summary>
        /// Colour table that InitColorItem searches once for the entry whose key equals this row's
        /// Key16; that entry is what drives ColorBrush through OnColorItemChanged.
        /// </summary>
        private readonly IColorViewModel colorViewModel;

        /// <summary>
        /// Yarn-carrier table that InitYcItem searches in up to three passes to find the carrier
        /// that belongs to this row.
        /// </summary>
        private readonly IYcViewModel ycViewModel;

        /// <summary>
        /// Resolved by the field initialiser, so the minimum and maximum limits are already
        /// available when the constructor calls Init and the Init…Items builders and validation
        /// properties read them.
        /// </summary>
        private readonly IValueRangesDistributor valueRanges = DependencyInjectionFactory.GetInstance<IValueRangesDistributor>();

        /// <summary>
        /// Backing fields for the four CanDefine flags; UpdateKnitInRepetition and
        /// UpdateKnitOutRepetition first reset them to false and then set them from the first
        /// region of the effective knitting element.
        /// </summary>
        private bool canDefineKnitInMoveRowOffset;

        private bool canDefineKnitInRepetionWidth;

        private bool canDefineKnitOutMoveRowOffset;

        private bool canDefineKnitOutRepetionWidth;

        /// <summary>
        /// Brush built by OnColorItemChanged from ColorItem; it stays null when the colour table
        /// has no entry for this row's key.
        /// </summary>
        private Brush colorBrush;

        /// <summary>
        /// Display name, first built in Init from the key's main number and later replaced by
        /// OnYcItemChanged whenever the linked yarn carrier reports a change.
        /// </summary>
        private string colorName;

        /// <summary>
        /// Owning table view model; not readonly because Cleanup sets it to null, after which
        /// DefaultItem and GetColumnNameTranslationKey yield null.
        /// </summary>
        private ColorParameterViewModel colorParameterViewModel;

        /// <summary>
        /// Starts true and is only recomputed for sub items by UpdateHasMainItem; AncestorItem uses
        /// it to choose between ParentItem and DefaultItem.
        /// </summary>
        private bool hasMainItem = true;

        /// <summary>
        /// Starts enabled; the setter also re-announces SelectedClampingItem so views bound to the
        /// clamp choice re-read it when the state flips.
        /// </summary>
        private bool isClampSettingEnabled = true;

        /// <summary>
        /// Backing flags and texts for the multi-system and plating usage display; they live only
        /// in this view model and are never written into the record.
        /// </summary>
        private bool isMultiSystemColorUsage;

        private bool isPlatingColorUsage;

        private string multiSystemColorUsage;

        private string platingColorUsage;

        /// <summary>
        /// Ausgewählter Knotenbildungmodul für das einstricken
        /// </summary>
        private IKnittingElementItemViewModel selectedKnitInKnittingElement;

        #endregion

        #region Constructors and Destructors

        /// <summary>
        /// Initializes a new instance of the <see cref="ColorParameterItemViewModel" /> class.
        /// </summary>
        public ColorParameterItemViewModel(
            ColorParameterViewModel colorParameterViewModel,
            ITableItemColorParameter item,
            IYcViewModel ycViewModel,
            IColorViewModel colorViewModel,
            ITableYarnMeasureWheelViewModel yarnMeasureWheelViewModel,
            ColorParameterItemViewModel parentItem = null)
            : base(item)
        {
            // The collaborators are stored before Init runs, because Init registers this row on
            // colorParameterViewModel and searches ycViewModel and colorViewModel for its carrier
            // and colour entries.
            this.colorParameterViewModel = colorParameterViewModel;
            this.ycViewModel = ycViewModel;
            this.colorViewModel = colorViewModel;
            YarnMeasureWheelViewModel = yarnMeasureWheelViewModel;
            // Init runs after the base constructor has taken the item, so ItemRw and Key16 are
            // valid inside it; parentItem is only stored near the end of Init, after the selectors
            // exist.
            Init(parentItem);
        }

        #endregion

        #region Public Properties

        /// <summary>
        /// Parent Item, wenn Item ein Subtable Item ist
        /// </summary>
        public ColorParameterItemViewModel AncestorItem
        {
            // Chooses the row whose settings this one inherits. Main items and the default row
            // itself get DefaultItem, so for the default row this returns the row itself. A sub
            // item returns ParentItem while a main item with its MainIndex exists, and DefaultItem
            // otherwise. Example: sub item 5/2 with main row 5 present inherits from row 5; once
            // row 5 is gone and UpdateHasMainItem has run, it inherits from the default row.
            get
            {
                // IsMainItem is tested first, so the key comparison with the default row is only
                // reached for sub items.
                if (IsMainItem || ItemRw.Key.Equals(DefaultItem.ItemRw.Key))
                {
                    return DefaultItem;
                }

                if (HasMainItem)
                {
                    // Can still be null until Init or UpdateParent has stored the parent, which is
                    // why callers such as UpdateKnittingElementSelector test AncestorItem for
                    // null.
                    return ParentItem;
                }

                return DefaultItem;
            }
        }

        /// <summary>
        /// Schnellwahl der hinter den übergebenen Key dahinterliegenden Knotenbildungselemente.
        /// </summary>
        public UnionKeyOrId? BindingBeginKnittingElement
        {
            // Read straight from the record; null means this row has no element of its own and its
            // selector shows the inherited default instead.
            get
            {
                return ItemRw.KnittingElementBindingColorFieldBegin;
            }

            // The record-backed setters in this class share one pattern: compare with the current
            // value, write the record, push it with ApplyItemToSource, then announce the change.
            // An equal value skips all three steps, so assigning the same value again costs
            // nothing and raises no event.
            set
            {
                if (BindingBeginKnittingElement != value)
                {
                    ItemRw.KnittingElementBindingColorFieldBegin = value;
                    ApplyItemToSource();
                    OnAutoPropertyChanged();
                }
            }
        }

        /// <summary>
        /// Auswahl des Knotenbildungselements für die Bindung am Farbfeldbeginn
        /// </summary>
        public INewKnittingElementComboBoxHelper BindingBeginKnittingElementSelector { get; set; }

        /// <summary>
        /// Schnellwahl der hinter den übergebenen Key dahinterliegenden Knotenbildungselemente.
        /// </summary>
        public UnionKeyOrId? BindingEndKnittingElement
        {
            get
            {
                return ItemRw.KnittingElementBindingColorFieldEnd;
            }

            // Written by OnBindingEndKnittingElementChanged when the user picks in
            // BindingEndKnittingElementSelector; UpdateKnittingElementSelector copies the stored
            // value back into that selector.
            set
            {
                if (BindingEndKnittingElement != value)
                {
                    ItemRw.KnittingElementBindingColorFieldEnd = value;
                    ApplyItemToSource();
                    OnAutoPropertyChanged();
                }
            }
        }

        /// <summary>
        /// Auswahl des Knotenbildungselements für die Bindung am Farbfeldende
        /// </summary>
        public INewKnittingElementComboBoxHelper BindingEndKnittingElementSelector { get; set; }

        /// <summary>
        /// Bindungsfeldende
        /// </summary>
        public TypeBindingFieldBeginAndEnd? BindingFieldEnd
        {
            get
            {
                return ItemRw.BindingFieldEnd;
            }

            // Plain enum setting without a combo list in this class; null leaves the record field
            // unset for this row.
            set
            {
                if (BindingFieldEnd != value)
                {
                    ItemRw.BindingFieldEnd = value;
                    ApplyItemToSource();
                    OnAutoPropertyChanged();
                }
            }
        }

        /// <summary>
        /// Schnellwahl der hinter den übergebenen Key dahinterliegenden Knotenbildungselemente.
        /// </summary>
        public UnionKeyOrId? BindingLeftKnittingElement
        {
            get
            {
                return ItemRw.KnittingElementBindingLeftSide;
            }

            // Fed by OnBindingLeftKnittingElementChanged; this value, or an ancestor's when it is
            // null, becomes the default shown by the left binding selector of rows that inherit
            // from this one.
            set
            {
                if (BindingLeftKnittingElement != value)
                {
                    ItemRw.KnittingElementBindingLeftSide = value;
                    ApplyItemToSource();
                    OnAutoPropertyChanged();
                }
            }
        }

        /// <summary>
        /// Auswahl des Knotenbildungselements für die Bindung links
        /// </summary>
        public INewKnittingElementComboBoxHelper BindingLeftKnittingElementSelector { get; set; }

        /// <summary>
        /// Schnellwahl der hinter den übergebenen Key dahinterliegenden Knotenbildungselemente.
        /// </summary>
        public UnionKeyOrId? BindingRightKnittingElement
        {
            get
            {
                return ItemRw.KnittingElementBindingRightSide;
            }

            // Right-side mirror of the left binding element, fed by
            // OnBindingRightKnittingElementChanged and copied back into its selector by
            // UpdateKnittingElementSelector.
            set
            {
                if (BindingRightKnittingElement != value)
                {
                    ItemRw.KnittingElementBindingRightSide = value;
                    ApplyItemToSource();
                    OnAutoPropertyChanged();
                }
            }
        }

        /// <summary>
        /// Auswahl des Knotenbildungselements für die Bindung rechts
        /// </summary>
        public INewKnittingElementComboBoxHelper BindingRightKnittingElementSelector { get; set; }

        /// <summary>
        /// Schnellwahl der hinter den übergebenen Key dahinterliegenden Knotenbildungselemente.
        /// </summary>
        public UnionKeyOrId? BorderCorrectingLeftKnittingElement
        {
            get
            {
                return ItemRw.KnittingElementBorderCorrectingLeft;
            }

            // Written from BorderCorrectingLeftKnittingElementSelector through
            // OnBorderCorrectingLeftKnittingElementChanged; SetDefaultValue reads it on rows that
            // inherit from this one.
            set
            {
                if (BorderCorrectingLeftKnittingElement != value)
                {
                    ItemRw.KnittingElementBorderCorrectingLeft = value;
                    ApplyItemToSource();
                    OnAutoPropertyChanged();
                }
            }
        }

        /// <summary>
        /// Auswahl des Knotenbildungselements für das Ware korrigieren links
        /// </summary>
        public INewKnittingElementComboBoxHelper BorderCorrectingLeftKnittingElementSelector { get; set; }

        /// <summary>
        /// Schnellwahl der hinter den übergebenen Key dahinterliegenden Knotenbildungselemente.
        /// </summary>
        public UnionKeyOrId? BorderCorrectingRightKnittingElement
        {
            get
            {
                return ItemRw.KnittingElementBorderCorrectingRight;
            }

            // Right-side counterpart, written from its selector through
            // OnBorderCorrectingRightKnittingElementChanged.
            set
            {
                if (BorderCorrectingRightKnittingElement != value)
                {
                    ItemRw.KnittingElementBorderCorrectingRight = value;
                    ApplyItemToSource();
                    OnAutoPropertyChanged();
                }
            }
        }

        /// <summary>
        /// Auswahl des Knotenbildungselements für das Ware korrigieren rechts
        /// </summary>
        public INewKnittingElementComboBoxHelper BorderCorrectingRightKnittingElementSelector { get; set; }

        /// <summary>
        /// Zeilenverschiebung nach der Außenkante.
        /// </summary>
        public short? BorderPosNeedleOffset
        {
            // Numeric part of the border position; in the combo list only the WPos entry carries
            // it, and OnBorderPostionSelectedItemChanged writes edits of that entry back here
            // through CopyPasteBorderPostion.
            get
            {
                return ItemRw.BorderPosNeedleOffset;
            }

            set
            {
                if (BorderPosNeedleOffset != value)
                {
                    ItemRw.BorderPosNeedleOffset = value;
                    ApplyItemToSource();
                    OnAutoPropertyChanged();
                }
            }
        }

        /// <summary>
        /// Four entries built by InitBorderPositionItems, the last one being the empty entry;
        /// Cleanup removes the entry handlers, clears the list and sets the property to null.
        /// </summary>
        public IList<ComboBoxHelperItemViewModel> BorderPositionItems { get; set; }

        /// <summary>
        /// Legt die Position des Schongewebes fest.
        /// </summary>
        public BorderPos? BorderPosSetting
        {
            get
            {
                return ItemRw.BorderPosSetting;
            }

            // Writing the enum alone leaves BorderPosNeedleOffset untouched;
            // CopyPasteBorderPostion sets both with a single apply.
            set
            {
                if (BorderPosSetting != value)
                {
                    ItemRw.BorderPosSetting = value;
                    ApplyItemToSource();
                    OnAutoPropertyChanged();
                }
            }
        }

        /// <summary>
        /// Set by UpdateKnitInRepetition when the effective knit-in element's first region has the
        /// separate-row attribute; while true, a newly chosen own element also seeds a row offset
        /// of 1.
        /// </summary>
        public bool CanDefineKnitInMoveRowOffset
        {
            get
            {
                return canDefineKnitInMoveRowOffset;
            }

            set
            {
                if (CanDefineKnitInMoveRowOffset != value)
                {
                    canDefineKnitInMoveRowOffset = value;
                    OnAutoPropertyChanged();
                }
            }
        }

        /// <summary>
        /// True when the effective knit-in element's first region lists at least one repetition
        /// width; only then is KnitInRepetionValues compared with and refilled from that element.
        /// </summary>
        public bool CanDefineKnitInRepetionWidth
        {
            get
            {
                return canDefineKnitInRepetionWidth;
            }

            set
            {
                if (CanDefineKnitInRepetionWidth != value)
                {
                    canDefineKnitInRepetionWidth = value;
                    OnAutoPropertyChanged();
                }
            }
        }

        /// <summary>
        /// Knit-out counterpart of CanDefineKnitInMoveRowOffset, set by UpdateKnitOutRepetition
        /// from the same separate-row attribute.
        /// </summary>
        public bool CanDefineKnitOutMoveRowOffset
        {
            get
            {
                return canDefineKnitOutMoveRowOffset;
            }

            set
            {
                if (CanDefineKnitOutMoveRowOffset != value)
                {
                    canDefineKnitOutMoveRowOffset = value;
                    OnAutoPropertyChanged();
                }
            }
        }

        /// <summary>
        /// Knit-out counterpart of CanDefineKnitInRepetionWidth; UpdateKnitOutRepetition refills
        /// KnitOutRepetionValues only while it is true.
        /// </summary>
        public bool CanDefineKnitOutRepetionWidth
        {
            get
            {
                return canDefineKnitOutRepetionWidth;
            }

            set
            {
                if (CanDefineKnitOutRepetionWidth != value)
                {
                    canDefineKnitOutRepetionWidth = value;
                    OnAutoPropertyChanged();
                }
            }
        }

        /// <summary>
        /// Liste von möglichen Optionen für das öffnen der Antriebsclips bei Übergeben Muster zu Design
        /// </summary>
        public IList<IClampingItemViewModel> ClampItems { get; private set; }

        /// <summary>
        /// Three entries from InitClampOpenItems: open after a number of rows (with an editable
        /// number), automatic, and the empty entry.
        /// </summary>
        public IList<ComboBoxHelperItemViewModel> ClampOpenItems { get; set; }

        /// <summary>
        /// Klammeröffnungswert nach Musterübergabe [Z]
        /// Stechfarbe| [Anzahl Reihen in denen die Antriebsklammer geöffnet wird]
        /// </summary>
        public ushort? ClampOpenRowOffset
        {
            get
            {
                return ItemRw.ClampOpenRowOffset;
            }

            // Stored unsigned in the record; the combo entry keeps the number as short, so
            // SelectedItemClampOpen, OnClampOpenSelectedItemChanged and the Item setter convert
            // between the two.
            set
            {
                if (ClampOpenRowOffset != value)
                {
                    ItemRw.ClampOpenRowOffset = value;
                    ApplyItemToSource();
                    OnAutoPropertyChanged();
                }
            }
        }

        /// <summary>
        /// Klammeröffnungswert nach Musterübergabe [Z]
        /// Stechfarbe|[Automatik|Rechtzeitig öffnen S1]|[Rechtzeitig öffnen S2]|[Rechtzeitig öffnen S3]|[Rechtzeitig
        /// öffnen S4]|[Rechtzeitig öffnen S5]|[Rechtzeitig öffnen S6]
        /// </summary>
        public ClampOpen? ClampOpenSetting
        {
            get
            {
                return ItemRw.ClampOpenSetting;
            }

            // Changing the enum alone leaves ClampOpenRowOffset as it was; CopyPasteClampOpen sets
            // both halves together.
            set
            {
                if (ClampOpenSetting != value)
                {
                    ItemRw.ClampOpenSetting = value;
                    ApplyItemToSource();
                    OnAutoPropertyChanged();
                }
            }
        }

        /// <summary>
        /// Abstand ab Mustereinlesung bis zum Öffnen der Antriebsklammer [Zeilenabstand]
        /// Stechfarbe| Abstand Zeilen der Klammeröffnung nach Mustereinlesung
        /// </summary>
        public ushort? ClampRowOffset
        {
            get
            {
                return ItemRw.ClampRowOffset;
            }

            // Also written by SelectedClampingItem and by OnClampItemChanged when the selected
            // clamp entry's NumericValue is edited.
            set
            {
                if (ClampRowOffset != value)
                {
                    ItemRw.ClampRowOffset = value;
                    ApplyItemToSource();
                    OnAutoPropertyChanged();
                }
            }
        }

        /// <summary>
        /// Klammeröffnungswert nach Musterübergabe (Anzahl Zeilen)
        /// [Z]Stechfarbe[Automatik|[Zeitpunkt der Übergabe Muster zu Design]|[Jetzt (X Takte)| über
        /// Zeilenabstand]|[Übernehmen vom letzten Muster]
        /// </summary>
        public Clamp? ClampSetting
        {
            get
            {
                return ItemRw.ClampSetting;
            }

            // SelectedClampingItem is derived from this value, so writing it also changes which
            // clamp entry reads as selected.
            set
            {
                if (ClampSetting != value)
                {
                    ItemRw.ClampSetting = value;
                    ApplyItemToSource();
                    OnAutoPropertyChanged();
                }
            }
        }

        public Brush ColorBrush
        {
            get
            {
                return colorBrush;
            }

            // No equality check here: every assignment raises the notification, even when the same
            // brush is assigned again.
            set
            {
                colorBrush = value;
                OnAutoPropertyChanged();
            }
        }

        /// <summary>
        /// Colour-table entry with the same key as this row, or null; InitColorItem subscribes to
        /// it and Cleanup unsubscribes.
        /// </summary>
        public IColorItemViewModel ColorItem { get; private set; }

        public string ColorName
        {
            get
            {
                return colorName;
            }

            set
            {
                // ColorName is view-only text; it is not written into the record and no apply
                // follows.
                if (ColorName != value)
                {
                    colorName = value;
                    OnAutoPropertyChanged();
                }
            }
        }

        /// <summary>
        /// Anzahl der Spalten die für das einstricken verwendet werden können
        /// Zelleninhalt|Anzahl Spalten für das Hin einstricken
        /// </summary>
        public double? ColumnCountForKnitIn
        {
            // The record keeps an unsigned count; it is exposed as double so a numeric editor can
            // bind to it, and null passes through unchanged.
            get
            {
                var value = ItemRw.CountColumnsUsedForKnitIn;
                return value == null ? null : value.Value;
            }

            set
            {
                if (ColumnCountForKnitIn != value)
                {
                    // The cast drops any fraction, so 3.7 is stored as 3; the validation below
                    // admits whole numbers only.
                    ItemRw.CountColumnsUsedForKnitIn = value == null ? null : (ushort)value.Value;
                    ApplyItemToSource();
                    OnAutoPropertyChanged();
                }
            }
        }

        /// <summary>
        /// Validation für <see cref="ColumnCountForKnitIn" />
        /// </summary>
        public IValidation ColumnCountForKnitInValidation
        {
            // A new validation object is built on every read, using the knit-in column count
            // limits supplied by valueRanges.
            get
            {
                var valueMin = this.valueRanges.Table_ColorParameter_ColumnsCountKnitIn_MinValue;
                var valueMax = this.valueRanges.Table_ColorParameter_ColumnsCountKnitIn_MaxValue;
                // Step 0.1 together with zero decimal places leaves whole numbers only. The last
                // argument is true only on the default row, where CreateNumberValidation adds the
                // rule that denies an empty value; other rows may stay empty.
                return this.CreateNumberValidation(valueMin, valueMax, (decimal)0.1, 0, DefaultItem == this);
            }
        }

        /// <summary>
        /// Einstellungen für die Antriebswagenzusammenlegung
        /// </summary>
        public CombineYc? CombineYarnCarrier
        {
            get
            {
                return ItemRw.CombineYarnCarrier;
            }

            // Usually chosen through SelectedItemCombineYarnCarrier, whose entries come from
            // InitCombineYcItems; the empty entry stores null.
            set
            {
                if (CombineYarnCarrier != value)
                {
                    ItemRw.CombineYarnCarrier = value;
                    ApplyItemToSource();
                    OnAutoPropertyChanged();
                }
            }
        }

        /// <summary>
        /// Five entries from InitCombineYcItems, the last one being the empty entry.
        /// </summary>
        public IList<ComboBoxHelperItemViewModel> CombineYcItems { get; set; }

        /// <summary>
        /// Ermöglicht es den Wert <see cref="BorderPosSetting" /> und <see cref="BorderPosNeedleOffset" /> von
        /// einem Objekt auf ein Anderes zu kopieren
        /// </summary>
        public Tuple<BorderPos?, short?> CopyPasteBorderPostion
        {
            // Returns the border setting and needle offset as one pair, so both can be copied to
            // another row by assigning the pair there.
            get
            {
                return new Tuple<BorderPos?, short?>(ItemRw.BorderPosSetting, ItemRw.BorderPosNeedleOffset);
            }

            set
            {
                // Each half is compared with the record and written only when different, and
                // ApplyItemToSource runs at most once. Example: assigning (WPos, 5) over (WPos, 3)
                // writes only the offset and applies once. No property-changed notice is raised
                // here; callers announce their own property.
                var isModified = false;
                if (ItemRw.BorderPosSetting != value.Item1)
                {
                    ItemRw.BorderPosSetting = value.Item1;
                    isModified = true;
                }

                if (ItemRw.BorderPosNeedleOffset != value.Item2)
                {
                    ItemRw.BorderPosNeedleOffset = value.Item2;
                    isModified = true;
                }

                if (isModified)
                {
                    ApplyItemToSource();
                }
            }
        }

        /// <summary>
        /// Ermöglicht es den Wert <see cref="ClampOpenSetting" /> und <see cref="ClampOpenRowOffset" /> von
        /// einem Objekt auf ein Anderes zu kopieren
        /// </summary>
        public Tuple<ClampOpen?, ushort?> CopyPasteClampOpen
        {
            // Reads through the public properties, which return the same record fields as the
            // setter compares against.
            get
            {
                return new Tuple<ClampOpen?, ushort?>(ClampOpenSetting, ClampOpenRowOffset);
            }

            // Same compare-and-write logic as CopyPasteBorderPostion; SelectedItemClampOpen and
            // OnClampOpenSelectedItemChanged write through here so enum and row offset change
            // together.
            set
            {
                var isModified = false;
                if (ItemRw.ClampOpenSetting != value.Item1)
                {
                    ItemRw.ClampOpenSetting = value.Item1;
                    isModified = true;
                }

                if (ItemRw.ClampOpenRowOffset != value.Item2)
                {
                    ItemRw.ClampOpenRowOffset = value.Item2;
                    isModified = true;
                }

                if (isModified)
                {
                    ApplyItemToSource();
                }
            }
        }

        /// <summary>
        /// Ermöglicht es den Wert <see cref="KnitInRowPlacement" /> und <see cref="KnitInRowOffset" /> von
        /// einem Objekt auf ein Anderes zu kopieren
        /// </summary>
        public Tuple<KnittingRowPlacement?, short?> CopyPasteKnitInRowPlacement
        {
            // Pairs the knit-in row placement with its row offset; the offset is read through
            // KnitInRowOffset, which returns the same record field.
            get
            {
                return new Tuple<KnittingRowPlacement?, short?>(ItemRw.KnitInRowPlacement, KnitInRowOffset);
            }

            // Applies at most once; SelectedItemKnitInRowPlacement and
            // OnKnitInRowPlacementSelectedItemChanged write through here so placement and offset
            // change together.
            set
            {
                var isModified = false;
                if (ItemRw.KnitInRowPlacement != value.Item1)
                {
                    ItemRw.KnitInRowPlacement = value.Item1;
                    isModified = true;
                }

                if (ItemRw.KnitInRowOffset != value.Item2)
                {
                    ItemRw.KnitInRowOffset = value.Item2;
                    isModified = true;
                }

                if (isModified)
                {
                    ApplyItemToSource();
                }
            }
        }

        /// <summary>
        /// Ermöglicht es den Wert <see cref="KnitOutDirection" /> und <see cref="KnitOutPosition" />  von einem
        /// Objekt auf ein Anderes zu kopieren
        /// </summary>
        public Tuple<KnitOutDirection?, short?> CopyPasteKnitOutDirection
        {
            // Pairs the knit-out direction with the knit-out position that only the ToPosition
            // entry of the direction list edits.
            get
            {
                return new Tuple<KnitOutDirection?, short?>(ItemRw.DirectionKnitOut, KnitOutPosition);
            }

            // Compares against the record rather than the public properties and applies once if
            // either half changed; nothing is announced here.
            set
            {
                var isModified = false;
                if (ItemRw.DirectionKnitOut != value.Item1)
                {
                    ItemRw.DirectionKnitOut = value.Item1;
                    isModified = true;
                }

                if (ItemRw.KnitOutPosition != value.Item2)
                {
                    ItemRw.KnitOutPosition = value.Item2;
                    isModified = true;
                }

                if (isModified)
                {
                    ApplyItemToSource();
                }
            }
        }

        /// <summary>
        /// Ermöglicht es den Wert KnitOutRowPlacement und KnitOutRowOffset von einem Objekt auf ein Anderes zu kopieren
        /// </summary>
        public Tuple<KnittingRowPlacement?, short?> CopyPasteKnitOutRowPlacement
        {
            // Both halves come straight from the record.
            get
            {
                return new Tuple<KnittingRowPlacement?, short?>(ItemRw.KnitOutRowPlacement, ItemRw.KnitOutRowOffset);
            }

            // Used by SelectedItemKnitOutRowPlacement and its entry handler; a pair equal to the
            // stored values writes nothing and applies nothing.
            set
            {
                var isModified = false;
                if (ItemRw.KnitOutRowPlacement != value.Item1)
                {
                    ItemRw.KnitOutRowPlacement = value.Item1;
                    isModified = true;
                }

                if (ItemRw.KnitOutRowOffset != value.Item2)
                {
                    ItemRw.KnitOutRowOffset = value.Item2;
                    isModified = true;
                }

                if (isModified)
                {
                    ApplyItemToSource();
                }
            }
        }

        /// <summary>
        /// Anzahl der Reihen die für das auszustricken nicht verwendet wird (damit am Ende für das ausstricken kein abkloppeln
        /// notwendig ist)
        /// </summary>
        public double? CountRowsNotUsedForKnitOut
        {
            // Stored unsigned in the record, exposed as double for the numeric editor; null stays
            // null.
            get
            {
                var value = ItemRw.CountRowsNotUsedForKnitOut;
                return value == null ? null : value.Value;
            }

            set
            {
                if (CountRowsNotUsedForKnitOut != value)
                {
                    // The cast cuts off fractions, e.g. 2.9 is stored as 2.
                    ItemRw.CountRowsNotUsedForKnitOut = value == null ? null : (ushort)value.Value;
                    ApplyItemToSource();
                    OnAutoPropertyChanged();
                }
            }
        }

        /// <summary>
        /// Validation für <see cref="CountRowsNotUsedForKnitOut" />
        /// </summary>
        public IValidation CountRowsNotUsedForKnitOutValidation
        {
            get
            {
                var valueMin = this.valueRanges.Table_ColorParameter_RowCountKnitOut_MinValue;
                var valueMax = this.valueRanges.Table_ColorParameter_RowCountKnitOut_MaxValue;
                // Limits come from valueRanges; the empty-value rule is only added on the default
                // row.
                return this.CreateNumberValidation(valueMin, valueMax, (decimal)0.1, 0, DefaultItem == this);
            }
        }

        public string DebuggerDisplay
        {
            get
            {
                // Used by the DebuggerDisplay attribute on the class.
                return $"{typeof(ColorParameterItemViewModel).Name} Key : {Key}";
            }
        }

        /// <summary>
        /// Returns Default item aus Tabelle <see cref="Tables.ColorParameter" />
        /// </summary>
        public ColorParameterItemViewModel DefaultItem
        {
            // The row that registered itself in Init because its key equals the table's default
            // key; null after Cleanup or before that row has been created.
            get
            {
                return colorParameterViewModel?.DefaultColorParameterItem;
            }
        }

        /// <summary>
        /// Ausstricken nach der letzten Einstrickmarke
        /// </summary>
        public KnitOutDirection? DirectionKnitOut
        {
            get
            {
                return ItemRw.DirectionKnitOut;
            }

            // Also written together with KnitOutPosition through CopyPasteKnitOutDirection when
            // chosen from the combo list.
            set
            {
                if (DirectionKnitOut != value)
                {
                    ItemRw.DirectionKnitOut = value;
                    ApplyItemToSource();
                    OnAutoPropertyChanged();
                }
            }
        }

        /// <summary>
        /// Built by InitFirstKnittingDirectionItems; the two direction entries carry colours
        /// instead of icons.
        /// </summary>
        public IList<ComboBoxHelperItemViewModel> FirstKnittingDirectionItems { get; set; }

        /// <summary>
        /// Only sub items recompute it, in UpdateHasMainItem; main items keep the initial true.
        /// </summary>
        public bool HasMainItem
        {
            get
            {
                return hasMainItem;
            }

            set
            {
                if (HasMainItem != value)
                {
                    hasMainItem = value;
                    OnAutoPropertyChanged();
                }
            }
        }

        /// <summary>
        /// Stored only in this view model, not in the record, so no apply follows.
        /// </summary>
        public bool IsClampSettingEnabled
        {
            get
            {
                return isClampSettingEnabled;
            }

            set
            {
                if (isClampSettingEnabled != value)
                {
                    isClampSettingEnabled = value;
                    OnAutoPropertyChanged();
                    // Lets views re-evaluate the clamp selection when the enabled state changes.
                    OnPropertyChanged(() => SelectedClampingItem);
                }
            }
        }

        /// <summary>
        /// Reference comparison with the registered default row; false for every row while no
        /// default row is registered.
        /// </summary>
        public bool IsDefault
        {
            get
            {
                return this == DefaultItem;
            }
        }

        /// <summary>
        /// Multigauge Einstellung
        /// </summary>
        public bool IsMultiGauge
        {
            // True only when MultiGaugeSetting is MultiGaugeThick; null or any other value reads
            // false.
            get
            {
                return MultiGaugeSetting == Data.PatternData.Tables.Multigauge.MultiGaugeThick;
            }

            // Setting true writes MultiGaugeThick; setting false writes No, but only when the
            // current value reads true. Example: with MultiGaugeSetting null, assigning false
            // changes nothing and writes nothing.
            set
            {
                if (IsMultiGauge != value)
                {
                    MultiGaugeSetting = value ? Data.PatternData.Tables.Multigauge.MultiGaugeThick : Data.PatternData.Tables.Multigauge.No;
                    // MultiGaugeSetting's setter has already stored, applied and announced the
                    // enum; this announces the boolean view of it.
                    OnAutoPropertyChanged();
                }
            }
        }

        /// <summary>
        /// Stored only here and announced; nothing in the record changes.
        /// </summary>
        public bool IsMultiSystemColorUsage
        {
            get
            {
                return isMultiSystemColorUsage;
            }

            set
            {
                if (IsMultiSystemColorUsage != value)
                {
                    isMultiSystemColorUsage = value;
                    OnAutoPropertyChanged();
                }
            }
        }

        public bool IsPlatingColorUsage
        {
            get
            {
                return isPlatingColorUsage;
            }

            set
            {
                if (IsPlatingColorUsage != value)
                {
                    isPlatingColorUsage = value;
                    OnAutoPropertyChanged();
                }
            }
        }

        /// <summary>
        /// Legt fest ob es sich um einen Sinkerantriebswagen handelt
        /// </summary>
        public bool IsSintral
        {
            // A linked yarn carrier decides the value; the base value is only used when InitYcItem
            // found no carrier.
            get
            {
                if (YcItem != null)
                {
                    return YcItem.IsSintral;
                }

                return base.IsSintral;
            }

            // Writes the base value only, so while YcItem exists a read still returns the
            // carrier's flag rather than the value assigned here.
            set
            {
                base.IsSintral = value;
            }
        }

        /// <summary>
        /// Gibt zurück, ob die Antriebswagentabelle einen Eintrag für die Stechfarbe enthält
        /// </summary>
        public bool IsYcItemSet
        {
            get
            {
                // A null YcItem means InitYcItem found no carrier by technic colour, yarn colour
                // or main index.
                return YcItem != null;
            }
        }

        /// <summary>
        /// Farbparamtertable
        /// </summary>
        public ITableItemColorParameter Item
        {
            get
            {
                // Null when the base item is not a colour-parameter item.
                return base.Item as ITableItemColorParameter;
            }

            set
            {
                // Replaces the record behind this row; everything derived from the record is
                // recomputed after the base has taken it.
                base.Item = value;
                // Called without setDefaultValue, so the new record's stored widths and offsets
                // are shown as they are and not overwritten with element defaults.
                UpdateKnitInRepetition();
                UpdateKnitOutRepetition();
                UpdateKnittingElementSelector();
                // Combo entries hold their own numeric Value, so the entry matching the new
                // record's enum receives the new record's offset; otherwise its editor would still
                // show the previous record's number.
                if (SelectedItemKnitInRowPlacement != null)
                {
                    SelectedItemKnitInRowPlacement.Value = ItemRw.KnitInRowOffset;
                }

                if (SelectedItemKnitOutRowPlacement != null)
                {
                    SelectedItemKnitOutRowPlacement.Value = ItemRw.KnitOutRowOffset;
                }

                if (SelectedItemKnitOutDirection != null)
                {
                    SelectedItemKnitOutDirection.Value = ItemRw.KnitOutPosition;
                }

                if (SelectedItemBorderPostion != null)
                {
                    SelectedItemBorderPostion.Value = ItemRw.BorderPosNeedleOffset;
                }

                if (SelectedItemClampOpen != null)
                {
                    // The record keeps the clamp-open offset unsigned while the entry keeps it as
                    // short; null stays null.
                    SelectedItemClampOpen.Value = ItemRw.ClampOpenRowOffset == null ? null : (short)ItemRw.ClampOpenRowOffset.Value;
                }

                // One broad notice, because nearly every property of this row reads the replaced
                // record.
                OnAllPropertiesChanged();
            }
        }

        /// <summary>
        /// Farbe des Eintrages
        /// </summary>
        public override DataColor ItemColor
        {
            get
            {
                // Without an item the colour falls back to black (0, 0, 0).
                if (Item != null)
                {
                    return ItemRw.ItemColor;
                }

                return new DataColor(0, 0, 0);
            }
        }

        /// <summary>
        /// Element welchem der Parameter zugeordnet ist
        /// LEGACY: ShortKey 300xx-301 (wird im Designer angelegt und unttertablier im Feld CpArray[2] bis CpArray[CpArray.Lenght-1]
        /// </summary>
        public ITableItemColorParameterRw ItemRw
        {
            get
            {
                // Every record-backed property dereferences this cast, so the base item has to be
                // a colour-parameter record.
                return base.ItemRw as ITableItemColorParameterRw;
            }
        }

        /// <summary>
        /// Vertauschpositionen beim Übergabe Muster zu Design, beispielsweise für die Zuordnung von farbigen, großen Jacquardsektoren
        /// Name Feld: e_Uebergabe_M_D_Vertauschposition
        /// Zelleninhalt|[Außen links / auf Senscheibe|[an Spitze Fühlstift|[außen rechts / auf W-Scheibe|[Nichts
        /// ändern]|[Automatik]
        /// </summary>
        public IEnumerable<ComboBoxHelperItemViewModel> ItemsBorderPosition
        {
            get
            {
                // GetItems hides the empty entry on the default row; every other row gets the
                // whole list.
                return GetItems(BorderPositionItems);
            }
        }

        /// <summary>
        /// Artik Wert:
        /// Zelleninhalt|[$STR:YarnCarrierManagement.ClampOpenSetting.PointInTimePatternRowToDesign]|[$STR:YarnCarrierManagement.ClampOpenSetting.NowOverOffset]|[$STR:YarnCarrierManagement.ClampOpenSetting.Automatic]|[Übernehmen vom letzten Muster]
        /// </summary>
        public IEnumerable<ComboBoxHelperItemViewModel> ItemsClampOpen
        {
            get
            {
                // Same filtering through GetItems as every Items… property; the list comes from
                // InitClampOpenItems.
                return GetItems(ClampOpenItems);
            }
        }

        /// <summary>
        /// Zelleninhalt|[$STR:YarnCarrierManagement.CombineType.CombineYarnCarrier] | [$STR:YarnCarrierManagement.CombineType.CombineYarnCarrierBefore]| [$STR:YarnCarrierManagement.CombineType.CombineYarnCarrierAfter]| [$STR:YarnCarrierManagement.CombineType.NotCombineYarnCarrier]
        /// </summary>
        public IEnumerable<ComboBoxHelperItemViewModel> ItemsCombineYarnCarrier
        {
            get
            {
                // Backed by CombineYcItems; the default row is not offered the empty entry.
                return GetItems(CombineYcItems);
            }
        }

        /// <summary>
        /// Streich-und Füllreihen
        /// </summary>
        public IEnumerable<ComboBoxHelperItemViewModel> ItemsKnitInDirection
        {
            get
            {
                // Backed by FirstKnittingDirectionItems, filtered by GetItems.
                return GetItems(FirstKnittingDirectionItems);
            }
        }

        public IEnumerable<ComboBoxHelperItemViewModel> ItemsKnitInRepetion
        {
            get
            {
                // KnitInRepetionValues is refilled in place by UpdateKnitInRepetition, which then
                // raises the notice for this property.
                return GetItems(KnitInRepetionValues);
            }
        }

        /// <summary>
        /// Zelleninhalt|[$STR:YarnCarrierManagement.KnittingRowPlacementKnitIn.PatternRow]|[$STR:YarnCarrierManagement.KnittingRowPlacementKnitIn.Automatic]|[$STR:YarnCarrierManagement.KnittingRowPlacementKnitIn.AdditionalRow]
        /// </summary>
        public IEnumerable<ComboBoxHelperItemViewModel> ItemsKnitInRowPlacement
        {
            get
            {
                // Backed by KnitInRowPlacementItems, where only the PatternRow entry carries an
                // editable row offset.
                return GetItems(KnitInRowPlacementItems);
            }
        }

        public IEnumerable<ComboBoxHelperItemViewModel> ItemsKnitOutDirection
        {
            get
            {
                // Backed by KnitOutDirectionItems, where only the ToPosition entry carries a
                // number.
                return GetItems(KnitOutDirectionItems);
            }
        }

        public IEnumerable<ComboBoxHelperItemViewModel> ItemsKnitOutRepetion
        {
            get
            {
                // Refilled in place by UpdateKnitOutRepetition, which then announces this
                // property.
                return GetItems(KnitOutRepetionValues);
            }
        }

        /// <summary>
        /// Zuordnung der zusätzlichen Ausstrickreiheneinstellung
        /// </summary>
        public IEnumerable<ComboBoxHelperItemViewModel> ItemsKnitOutRowPlacement
        {
            get
            {
                // Backed by KnitOutRowPlacementItems, built by the same builder as the knit-in
                // list.
                return GetItems(KnitOutRowPlacementItems);
            }
        }

        /// <summary>
        /// Für welche Seite sind die Auslegung M1 Methode bestimmen
        /// Zelleninhalt|[$STR:YarnCarrierManagement.LeftBindingDirectionType.MN]|[$STR:YarnCarrierManagement.LeftBindingDirectionType.NM]
        /// </summary>
        public IEnumerable<ComboBoxHelperItemViewModel> ItemsLeftBindingDirection
        {
            get
            {
                return GetItems(LeftBindingDirectionItems);
            }
        }

        /// <summary>
        /// Wie wird im Bindebereich eingestrickt, die Nadeln im Bindebereich (Bereich zwischen den Strickerroten)
        /// werden häufig beiseite gehalten
        /// Name Feld: e_Linker_Bindungsbereich
        /// Zelleninhalt|[AN]|[AUS]|[Automatik]
        /// </summary>
        public IEnumerable<ComboBoxHelperItemViewModel> ItemsLeftBindingType
        {
            get
            {
                return GetItems(LeftBindingTypeItems);
            }
        }

        /// <summary>
        /// Für welche Seite sind die Auslegung M1 Methode bestimmen
        /// Zelleninhalt|[$STR:YarnCarrierManagement.LeftBindingDirectionType.MN]|[$STR:YarnCarrierManagement.LeftBindingDirectionType.NM]
        /// </summary>
        public IEnumerable<ComboBoxHelperItemViewModel> ItemsRightBindingDirection
        {
            get
            {
                return GetItems(RightBindingDirectionItems);
            }
        }

        /// <summary>
        /// Wie wird im Bindebereich eingestrickt, die Nadeln im Bindebereich (Bereich zwischen den Strickerroten)
        /// werden häufig beiseite gehalten
        /// Name Feld: e_Rechter_Bindungsbereich
        /// Zelleninhalt|[AN]|[AUS]|[Automatik]
        /// </summary>
        public IEnumerable<ComboBoxHelperItemViewModel> ItemsRightBindingType
        {
            get
            {
                return GetItems(RightBindingTypeItems);
            }
        }

        /// <summary>
        /// Antriebswagen Verschwenkung
        /// Zelleninhalt|[$STR:YarnCarrierManagement.SwingType.L]|[$STR:YarnCarrierManagement.SwingType.R]|[$STR:YarnCarrierManagement.SwingType.LR]|[$STR:YarnCarrierManagement.SwingType.Not]|[Automatik]
        /// </summary>
        public IEnumerable<ComboBoxHelperItemViewModel> ItemsSwingYarnCarrier
        {
            get
            {
                return GetItems(SwingYcItems);
            }
        }

        /// <summary>
        /// Zelleninhalt|[$STR:YarnCarrierManagement.YcInSystem.S1]|[$STR:YarnCarrierManagement.YcInSystem.S2]|[$STR:YarnCarrierManagement.YcInSystem.S3]|[$STR:YarnCarrierManagement.YcInSystem.S4]|[$STR:YarnCarrierManagement.YcInSystem.S5]|[$STR:YarnCarrierManagement.YcInSystem.S6]|[Automatik]
        /// </summary>
        public IEnumerable<ComboBoxHelperItemViewModel> ItemsYcInSystem
        {
            get
            {
                return GetItems(YcInSystemItems);
            }
        }

        public IEnumerable<ComboBoxHelperItemViewModel> ItemsYcTypes
        {
            get
            {
                // The yarn-carrier type list belongs to the owning view model and is shared by all
                // rows; UpdateYcTypeItems re-announces it.
                return GetItems(colorParameterViewModel.YcTypeItems);
            }
        }

        /// <summary>
        /// Erste Einstrickreihen Richtung des Antriebswagens
        /// Zelleninhalt|[Einstrichreihe in Arbeitswagentrieb]|[$STR:YarnCarrierManagement.KnitInFirstDirection.Left]|[$STR:YarnCarrierManagement.KnitInFirstDirection.Right]|[Automatik]
        /// </summary>
        public FirstKnittingDirection? KnitInDirection
        {
            get
            {
                return ItemRw.FirstKnittingDirectionYarnCarrier;
            }

            set
            {
                // Null means no own direction; the combo's empty entry maps to null through
                // SelectedItemKnitInDirection.
                if (KnitInDirection != value)
                {
                    ItemRw.FirstKnittingDirectionYarnCarrier = value;
                    ApplyItemToSource();
                    OnAutoPropertyChanged();
                }
            }
        }

        /// <summary>
        /// Schnellwahl der hinter den übergebenen Key dahinterliegenden Knotenbildungselemente.
        /// </summary>
        public IKnittingElementFolderViewModel KnitInFolderViewModel
        {
            get
            {
                // Looks up the knit-in default folder among the knitting-element view model's
                // folders; First throws InvalidOperationException when no folder has that id.
                return ViewModel.Factory
                    .GetKnittingElementViewModel()
                    .Folders
                    .First(itm => itm.Id == IoConstants.KnitInDefaultFolderId);
            }
        }

        public IList<ComboBoxHelperItemViewModel> KnitInKeItems { get; set; }

        /// <summary>
        /// Knotenbildungselement für das Einstricken
        /// </summary>
        public UnionKeyOrId? KnitInKnittingElement
        {
            get
            {
                return ItemRw.KnittingElementKnitIn;
            }

            set
            {
                // Compared with the record directly; the new value is stored before
                // UpdateKnitInRepetition, which reads it back through the inheritance walk.
                if (ItemRw.KnittingElementKnitIn != value)
                {
                    ItemRw.KnittingElementKnitIn = value;
                    // Passing true lets a newly chosen own element seed
                    // KnittingElementKnitInMoveRowOffset with 1 and the repetition width with the
                    // element's smallest width. Example: widths 4, 2 and 6 seed a width of 2.
                    // Those setters apply on their own before the apply below.
                    UpdateKnitInRepetition(true);
                    ApplyItemToSource();
                    OnAutoPropertyChanged();
                }
            }
        }

        /// <summary>
        /// Auswahl des Knotenbildungselements für das Einstricken
        /// </summary>
        public INewKnittingElementComboBoxHelper KnitInKnittingElementSelector { get; set; }

        /// <summary>
        /// Created once and refilled in place, so the same list instance stays bound; its last
        /// entry is the empty one.
        /// </summary>
        public IList<ComboBoxHelperItemViewModel> KnitInRepetionValues { get; } = new List<ComboBoxHelperItemViewModel>();

        /// <summary>
        /// Zeilenverschiebung
        /// </summary>
        public short? KnitInRowOffset
        {
            get
            {
                return ItemRw.KnitInRowOffset;
            }

            set
            {
                // Also written through CopyPasteKnitInRowPlacement when the PatternRow entry's
                // number is edited.
                if (KnitInRowOffset != value)
                {
                    ItemRw.KnitInRowOffset = value;
                    ApplyItemToSource();
                    OnAutoPropertyChanged();
                }
            }
        }

        public KnittingRowPlacement? KnitInRowPlacement
        {
            get
            {
                return ItemRw.KnitInRowPlacement;
            }

            set
            {
                // The offset is kept separately; the combo path sets placement and offset
                // together.
                if (KnitInRowPlacement != value)
                {
                    ItemRw.KnitInRowPlacement = value;
                    ApplyItemToSource();
                    OnAutoPropertyChanged();
                }
            }
        }

        /// <summary>
        /// Built by InitKnitInRowPlacementItems(true) with the knit-in offset and limits.
        /// </summary>
        public IList<ComboBoxHelperItemViewModel> KnitInRowPlacementItems { get; set; }

        /// <summary>
        /// Six entries from InitKnitOutDirectionItems; Cleanup detaches the entry handlers before
        /// clearing it.
        /// </summary>
        public IList<ComboBoxHelperItemViewModel> KnitOutDirectionItems { get; set; }

        /// <summary>
        /// Abstrickmarke
        /// </summary>
        public UnionKeyOrId? KnitOutKnittingElement
        {
            get
            {
                return ItemRw.KnittingElementKnitOut;
            }

            set
            {
                // Same order as the knit-in setter: store, recompute the knit-out repetition list
                // with seeding enabled, apply, announce.
                if (ItemRw.KnittingElementKnitOut != value)
                {
                    ItemRw.KnittingElementKnitOut = value;
                    UpdateKnitOutRepetition(true);
                    ApplyItemToSource();
                    OnAutoPropertyChanged();
                }
            }
        }

        /// <summary>
        /// Auswahl des Knotenbildungselements für das Ausstricken
        /// </summary>
        public INewKnittingElementComboBoxHelper KnitOutKnittingElementSelector { get; set; }

        /// <summary>
        /// Ausstrickposition
        /// </summary>
        public short? KnitOutPosition
        {
            get
            {
                return ItemRw.KnitOutPosition;
            }

            set
            {
                // Numeric part of the ToPosition direction entry, edited through that entry.
                if (KnitOutPosition != value)
                {
                    ItemRw.KnitOutPosition = value;
                    ApplyItemToSource();
                    OnAutoPropertyChanged();
                }
            }
        }

        /// <summary>
        /// Knit-out counterpart of KnitInRepetionValues: one instance, refilled in place, empty
        /// entry last.
        /// </summary>
        public IList<ComboBoxHelperItemViewModel> KnitOutRepetionValues { get; } = new List<ComboBoxHelperItemViewModel>();

        /// <summary>
        /// Zeilenverschiebung
        /// </summary>
        public short? KnitOutRowOffset
        {
            get
            {
                return ItemRw.KnitOutRowOffset;
            }

            set
            {
                // Kept in step with the PatternRow entry of the knit-out placement list through
                // CopyPasteKnitOutRowPlacement.
                if (KnitOutRowOffset != value)
                {
                    ItemRw.KnitOutRowOffset = value;
                    ApplyItemToSource();
                    OnAutoPropertyChanged();
                }
            }
        }

        /// <summary>
        /// <see cref="TypeKnitOutPosition" />
        /// </summary>
        public KnittingRowPlacement? KnitOutRowPlacement
        {
            get
            {
                return ItemRw.KnitOutRowPlacement;
            }

            set
            {
                // Written together with KnitOutRowOffset by the combo path.
                if (KnitOutRowPlacement != value)
                {
                    ItemRw.KnitOutRowPlacement = value;
                    ApplyItemToSource();
                    OnAutoPropertyChanged();
                }
            }
        }

        /// <summary>
        /// Built by InitKnitInRowPlacementItems(false) with the knit-out offset and limits.
        /// </summary>
        public IList<ComboBoxHelperItemViewModel> KnitOutRowPlacementItems { get; set; }

        /// <summary>
        /// Schnellwahl der hinter den übergebenen Key dahinterliegenden Knotenbildungselemente.
        /// </summary>
        public byte? KnittingElementKnitInMoveRowOffset
        {
            get
            {
                return ItemRw.KnittingElementKnitInMoveRowOffset;
            }

            set
            {
                // Compared with the record; UpdateKnitInRepetition assigns 1 here when the chosen
                // element allows a separate-row offset.
                if (ItemRw.KnittingElementKnitInMoveRowOffset != value)
                {
                    ItemRw.KnittingElementKnitInMoveRowOffset = value;
                    ApplyItemToSource();
                    OnAutoPropertyChanged();
                }
            }
        }

        /// <summary>
        /// Validation für <see cref="KnittingElementKnitInMoveRowOffset" />
        /// </summary>
        public IValidation KnittingElementKnitInMoveRowOffsetValidation
        {
            get
            {
                // Unlike the other limits, this range is fixed at 1 to 9 instead of being taken
                // from valueRanges.
                return this.CreateNumberValidation(1, 9, (decimal)0.1, 0, DefaultItem == this);
            }
        }

        /// <summary>
        /// Schnellwahl der hinter den übergebenen Key dahinterliegenden Knotenbildungselemente.
        /// </summary>
        public short? KnittingElementKnitInRepetionWidth
        {
            get
            {
                // Stored as a byte, exposed as short to match the Value type of the repetition
                // combo entries.
                var value = ItemRw.KnittingElementKnitInRepetionWidth;
                return value == null ? null : value.Value;
            }

            set
            {
                var vals = ItemRw.KnittingElementKnitInRepetionWidth;
                // True when exactly one side is null, or both are set and differ. Example: stored
                // 4 and assigned 4 writes nothing; stored null and assigned 6 writes 6.
                if ((vals == null && value != null) || (value == null && vals != null) || (vals != null && vals != value))
                {
                    // Narrowed to byte? for the record; UpdateKnitInRepetition passes the
                    // element's smallest width here.
                    ItemRw.KnittingElementKnitInRepetionWidth = (byte?)value;
                    ApplyItemToSource();
                    OnAutoPropertyChanged();
                }
            }
        }

        /// <summary>
        /// Schnellwahl der hinter den übergebenen Key dahinterliegenden Knotenbildungselemente.
        /// </summary>
        public byte? KnittingElementKnitOutMoveRowOffset
        {
            get
            {
                return ItemRw.KnittingElementKnitOutMoveRowOffset;
            }

            set
            {
                // UpdateKnitOutRepetition assigns 1 here when the element allows a separate-row
                // offset and the row has its own element.
                if (ItemRw.KnittingElementKnitOutMoveRowOffset != value)
                {
                    ItemRw.KnittingElementKnitOutMoveRowOffset = value;
                    ApplyItemToSource();
                    OnAutoPropertyChanged();
                }
            }
        }

        /// <summary>
        /// Validation für <see cref="KnittingElementKnitOutMoveRowOffset" />
        /// </summary>
        public IValidation KnittingElementKnitOutMoveRowOffsetValidation
        {
            get
            {
                // Same fixed 1 to 9 range as the knit-in variant.
                return this.CreateNumberValidation(1, 9, (decimal)0.1, 0, DefaultItem == this);
            }
        }

        /// <summary>
        /// Schnellwahl der hinter den übergebenen Key dahinterliegenden Knotenbildungselemente.
        /// </summary>
        public short? KnittingElementKnitOutRepetionWidth
        {
            get
            {
                // Byte in the record, short in the view, matching the combo entries' Value.
                var value = ItemRw.KnittingElementKnitOutRepetionWidth;
                return value == null ? null : value.Value;
            }

            set
            {
                // Lifted comparison between byte? and short?: two nulls are equal, otherwise the
                // numbers are compared.
                if (ItemRw.KnittingElementKnitOutRepetionWidth != value)
                {
                    ItemRw.KnittingElementKnitOutRepetionWidth = (byte?)value;
                    ApplyItemToSource();
                    OnAutoPropertyChanged();
                }
            }
        }

        /// <summary>
        /// Spaltenposition des Knotenbildungselements
        /// </summary>
        public double? KnotColumnOffsetKnitIn
        {
            get
            {
                // Signed short in the record, double in the view.
                var value = ItemRw.KnotColumnOffsetKnitIn;
                return value == null ? null : value.Value;
            }

            set
            {
                if (KnotColumnOffsetKnitIn != value)
                {
                    // The fraction is cut off, e.g. -2.5 becomes -2.
                    ItemRw.KnotColumnOffsetKnitIn = value == null ? null : (short)value.Value;
                    ApplyItemToSource();
                    OnAutoPropertyChanged();
                }
            }
        }

        /// <summary>
        /// Validation für <see cref="KnotColumnOffsetKnitIn" />
        /// </summary>
        public IValidation KnotColumnOffsetKnitInValidation
        {
            get
            {
                var valueMin = this.valueRanges.Table_ColorParameter_KnotColumnOffsetKnitIn_MinValue;
                var valueMax = this.valueRanges.Table_ColorParameter_KnotColumnOffsetKnitIn_MaxValue;
                // Range from valueRanges; an empty value is rejected only on the default row.
                return this.CreateNumberValidation(valueMin, valueMax, (decimal)0.1, 0, DefaultItem == this);
            }
        }

        /// <summary>
        /// Abstand der Spalten die zwischen dem Ende des Knotenbildungselements beim einstricken und dem
        /// Anfang des Einstrickkolonnenausschnitts liegen
        /// </summary>
        public double? KnotColumnOffsetKnitOut
        {
            get
            {
                var value = ItemRw.KnotColumnOffsetKnitOut;
                return value == null ? null : value.Value;
            }

            set
            {
                if (KnotColumnOffsetKnitOut != value)
                {
                    // Same truncating conversion as the knit-in column offset.
                    ItemRw.KnotColumnOffsetKnitOut = value == null ? null : (short)value.Value;
                    ApplyItemToSource();
                    OnAutoPropertyChanged();
                }
            }
        }

        /// <summary>
        /// Validation für <see cref="KnotColumnOffsetKnitOut" />
        /// </summary>
        public IValidation KnotColumnOffsetKnitOutValidation
        {
            get
            {
                var valueMin = this.valueRanges.Table_ColorParameter_KnotColumnOffsetKnitOut_MinValue;
                var valueMax = this.valueRanges.Table_ColorParameter_KnotColumnOffsetKnitOut_MaxValue;
                // Same construction as the knit-in variant, with the knit-out limits.
                return this.CreateNumberValidation(valueMin, valueMax, (decimal)0.1, 0, DefaultItem == this);
            }
        }

        /// <summary>
        /// Für welche Seite sind die Auslegung M1 Methode bestimmen
        /// </summary>
        public DirectionBinding? LeftBindingDirection
        {
            get
            {
                return ItemRw.BindingDirectionLeft;
            }

            set
            {
                // Chosen through SelectedItemLeftBindingDirection from LeftBindingDirectionItems.
                if (LeftBindingDirection != value)
                {
                    ItemRw.BindingDirectionLeft = value;
                    ApplyItemToSource();
                    OnAutoPropertyChanged();
                }
            }
        }

        /// <summary>
        /// Three entries: knit in, knit out, and the empty one.
        /// </summary>
        public IList<ComboBoxHelperItemViewModel> LeftBindingDirectionItems { get; set; }

        /// <summary>
        /// Wie wird im Bindebereich eingestrickt, die Nadeln im Bindebereich (Bereich zwischen den Strickerroten)
        /// werden häufig beiseite gehalten
        /// </summary>
        public BindingType? LeftBindingType
        {
            get
            {
                return ItemRw.BindingLeft;
            }

            set
            {
                // Chosen through SelectedItemLeftBindingType; the empty entry writes null.
                if (LeftBindingType != value)
                {
                    ItemRw.BindingLeft = value;
                    ApplyItemToSource();
                    OnAutoPropertyChanged();
                }
            }
        }

        /// <summary>
        /// Four entries: on, off, automatic and empty.
        /// </summary>
        public IList<ComboBoxHelperItemViewModel> LeftBindingTypeItems { get; set; }

        /// <summary>
        /// Feindfarbe(n) im doppelflächigen Bereich
        /// </summary>
        public Multigauge? MultiGaugeSetting
        {
            get
            {
                return ItemRw.MultiGaugeSetting;
            }

            set
            {
                // IsMultiGauge writes through here, so both views of the setting stay consistent.
                if (MultiGaugeSetting != value)
                {
                    ItemRw.MultiGaugeSetting = value;
                    ApplyItemToSource();
                    OnAutoPropertyChanged();
                }
            }
        }

        /// <summary>
        /// Get-only instance so bindings keep one collection; nothing in this class adds to it.
        /// </summary>
        public ObservableCollection<IMultiSystemColorItemViewModel> MultiSystemColorItemUsages { get; } = new ObservableCollection<IMultiSystemColorItemViewModel>();

        /// <summary>
        /// Enthält MultiSystemColor
        /// </summary>
        public string MultiSystemColorUsage
        {
            get
            {
                return multiSystemColorUsage;
            }

            set
            {
                // Plain view text, not part of the record.
                if (MultiSystemColorUsage != value)
                {
                    multiSystemColorUsage = value;
                    OnAutoPropertyChanged();
                }
            }
        }

        /// <summary>
        /// Übergeordnetes Item, wenn Item ein Subtable Item ist
        /// </summary>
        public ColorParameterItemViewModel ParentItem { get; private set; }

        /// <summary>
        /// Get-only instance; nothing in this class adds to it.
        /// </summary>
        public ObservableCollection<IPlatingColorItemViewModel> PlatingColorItemUsages { get; } = new ObservableCollection<IPlatingColorItemViewModel>();

        /// <summary>
        /// Enthält PlatingKey
        /// </summary>
        public string PlatingColorUsage
        {
            get
            {
                return platingColorUsage;
            }

            set
            {
                // Plain view text, not part of the record.
                if (PlatingColorUsage != value)
                {
                    platingColorUsage = value;
                    OnAutoPropertyChanged();
                }
            }
        }

        /// <summary>
        /// Priorität beim einstricken
        /// </summary>
        public double? PriorityKnitIn
        {
            get
            {
                // Byte in the record, exposed as double; no validation property is offered for it
                // in this class.
                var value = ItemRw.PriorityKnitIn;
                return value == null ? null : value.Value;
            }

            set
            {
                if (PriorityKnitIn != value)
                {
                    // The cast drops fractions, e.g. 2.6 becomes 2.
                    ItemRw.PriorityKnitIn = value == null ? null : (byte)value.Value;
                    ApplyItemToSource();
                    OnAutoPropertyChanged();
                }
            }
        }

        /// <summary>
        /// Priorität beim auszustrickem
        /// </summary>
        public double? PriorityKnitOut
        {
            get
            {
                var value = ItemRw.PriorityKnitOut;
                return value == null ? null : value.Value;
            }

            set
            {
                if (PriorityKnitOut != value)
                {
                    // Same truncating byte conversion as PriorityKnitIn.
                    ItemRw.PriorityKnitOut = value == null ? null : (byte)value.Value;
                    ApplyItemToSource();
                    OnAutoPropertyChanged();
                }
            }
        }

        /// <summary>
        /// Für welche Seite sind die Auslegung M1 Methode bestimmen
        /// </summary>
        public DirectionBinding? RightBindingDirection
        {
            get
            {
                return ItemRw.BindingDirectionRight;
            }

            set
            {
                // Right-hand counterpart of LeftBindingDirection, chosen through
                // SelectedItemRightBindingDirection.
                if (RightBindingDirection != value)
                {
                    ItemRw.BindingDirectionRight = value;
                    ApplyItemToSource();
                    OnAutoPropertyChanged();
                }
            }
        }

        public IList<ComboBoxHelperItemViewModel> RightBindingDirectionItems { get; set; }

        /// <summary>
        /// Wie wird im Bindebereich eingestrickt, die Nadeln im Bindebereich (Bereich zwischen den Strickerroten)
        /// werden häufig beiseite gehalten
        /// </summary>
        public BindingType? RightBindingType
        {
            get
            {
                return ItemRw.BindingRight;
            }

            set
            {
                // Right-hand counterpart of LeftBindingType, chosen through
                // SelectedItemRightBindingType.
                if (RightBindingType != value)
                {
                    ItemRw.BindingRight = value;
                    ApplyItemToSource();
                    OnAutoPropertyChanged();
                }
            }
        }

        public IList<ComboBoxHelperItemViewModel> RightBindingTypeItems { get; set; }

        /// <summary>
        /// Ausgewähltes <see cref="IClampingItemViewModel" /> mit dem aktuell eingestellten
        /// Wert.
        /// </summary>
        public IClampingItemViewModel SelectedClampingItem
        {
            get
            {
                // First clamp entry whose Value equals the stored ClampSetting; null when none
                // matches.
                return ClampItems
                    .FirstOrDefault(itm => itm.Value == ItemRw.ClampSetting);
            }

            set
            {
                if (SelectedClampingItem != value)
                {
                    // The entry marked with the indicator text "defaultItem" clears both clamp
                    // fields; any other entry stores its Value and uses its NumericValue as the
                    // row offset. Each assignment applies on its own, so up to two applies happen.
                    if (value.IndicatorText == "defaultItem")
                    {
                        ClampSetting = null;
                        ClampRowOffset = null;
                    }
                    else
                    {
                        ClampSetting = value.Value;
                        // NumericValue is narrowed to unsigned 16 bits for ClampRowOffset.
                        ClampRowOffset = (ushort)value.NumericValue;
                    }

                    OnAutoPropertyChanged();
                }
            }
        }

        /// <summary>
        /// Ausgewählter <see cref="ComboBoxHelperItemViewModel" /> für das Eigenschaftfeld
        /// <see cref="BorderPosSetting" />  auf der Ansicht sichtbar.
        /// </summary>
        public ComboBoxHelperItemViewModel SelectedItemBorderPostion
        {
            get
            {
                // Matches by enum value; a null setting matches the empty entry, whose EnumValue
                // is null.
                return BorderPositionItems?.FirstOrDefault(itm => (BorderPos?)itm.EnumValue == BorderPosSetting);
            }

            set
            {
                // The old entry is found before writing, because afterwards the getter already
                // returns the new one; its handler is removed so edits on an entry that is no
                // longer selected are ignored.
                if (SelectedItemBorderPostion != null)
                {
                    SelectedItemBorderPostion.PropertyChanged -= OnBorderPostionSelectedItemChanged;
                }

                // Writes enum and number together, with at most one apply.
                CopyPasteBorderPostion = new Tuple<BorderPos?, short?>((BorderPos?)value.EnumValue, value.Value);
                // Removing before adding keeps a single subscription when the same entry is chosen
                // again.
                value.PropertyChanged -= OnBorderPostionSelectedItemChanged;
                value.PropertyChanged += OnBorderPostionSelectedItemChanged;
                // No equality guard: choosing the same entry again still re-subscribes and
                // announces.
                OnAutoPropertyChanged();
            }
        }

        /// <summary>
        /// Ausgewählter <see cref="ComboBoxHelperItemViewModel" /> für das Eigenschaftfeld
        /// <see cref="ClampOpenSetting" />  auf der Ansicht sichtbar.
        /// </summary>
        public ComboBoxHelperItemViewModel SelectedItemClampOpen
        {
            get
            {
                return ClampOpenItems?.FirstOrDefault(itm => (ClampOpen?)itm.EnumValue == ClampOpenSetting);
            }

            set
            {
                // Detaches the handler from the entry matching the stored setting before that
                // setting changes.
                if (SelectedItemClampOpen != null)
                {
                    SelectedItemClampOpen.PropertyChanged -= OnClampOpenSelectedItemChanged;
                }

                // The entry's short number becomes the unsigned row offset; null stays null.
                CopyPasteClampOpen = new Tuple<ClampOpen?, ushort?>((ClampOpen?)value.EnumValue, value.Value == null ? null : (ushort)value.Value);
                value.PropertyChanged -= OnClampOpenSelectedItemChanged;
                value.PropertyChanged += OnClampOpenSelectedItemChanged;
                OnAutoPropertyChanged();
            }
        }

        /// <summary>
        /// Ausgewählter <see cref="ComboBoxHelperItemViewModel" /> für das Eigenschaftfeld
        /// <see cref="CombineYarnCarrier" />  auf der Ansicht sichtbar.
        /// </summary>
        public ComboBoxHelperItemViewModel SelectedItemCombineYarnCarrier
        {
            get
            {
                return CombineYcItems?.FirstOrDefault(itm => (CombineYc?)itm.EnumValue == CombineYarnCarrier);
            }

            set
            {
                // These entries carry no number, so no entry handler is attached and only the enum
                // is stored.
                if (SelectedItemCombineYarnCarrier != value)
                {
                    CombineYarnCarrier = (CombineYc?)value.EnumValue;
                    OnAutoPropertyChanged();
                }
            }
        }

        /// <summary>
        /// Ausgewählter <see cref="ComboBoxHelperItemViewModel" /> für das Eigenschaftfeld
        /// <see cref="KnitInDirection" />  auf der Ansicht sichtbar.
        /// </summary>
        public ComboBoxHelperItemViewModel SelectedItemKnitInDirection
        {
            get
            {
                return FirstKnittingDirectionItems?.FirstOrDefault(itm => (FirstKnittingDirection?)itm.EnumValue == KnitInDirection);
            }

            set
            {
                if (SelectedItemKnitInDirection != value)
                {
                    // The cast turns the empty entry's null into a null direction.
                    KnitInDirection = (FirstKnittingDirection?)value.EnumValue;
                    OnAutoPropertyChanged();
                }
            }
        }

        /// <summary>
        /// Ausgewählter <see cref="ComboBoxHelperItemViewModel" /> für das Eigenschaftfeld
        /// <see cref="KnitInRowPlacement" />  auf der Ansicht sichtbar.
        /// </summary>
        public ComboBoxHelperItemViewModel SelectedItemKnitInRowPlacement
        {
            get
            {
                // With no stored placement the empty entry is returned; otherwise the entry with
                // the same enum.
                return KnitInRowPlacement == null
                    ? KnitInRowPlacementItems?.FirstOrDefault(itm => itm.IsEmpty)
                    : KnitInRowPlacementItems.FirstOrDefault(itm => (KnittingRowPlacement?)itm.EnumValue == KnitInRowPlacement);
            }

            set
            {
                if (SelectedItemKnitInRowPlacement != null)
                {
                    SelectedItemKnitInRowPlacement.PropertyChanged -= OnKnitInRowPlacementSelectedItemChanged;
                }

                // Placement and row offset are taken from the chosen entry and written together.
                CopyPasteKnitInRowPlacement = new Tuple<KnittingRowPlacement?, short?>((KnittingRowPlacement?)value.EnumValue, value.Value);
                value.PropertyChanged -= OnKnitInRowPlacementSelectedItemChanged;
                value.PropertyChanged += OnKnitInRowPlacementSelectedItemChanged;
                OnAutoPropertyChanged();
            }
        }

        /// <summary>
        /// Ausgewählter <see cref="ComboBoxHelperItemViewModel" /> für das Eigenschaftfeld
        /// <see cref="DirectionKnitOut" />  auf der Ansicht sichtbar.
        /// </summary>
        public ComboBoxHelperItemViewModel SelectedItemKnitOutDirection
        {
            get
            {
                return KnitOutDirectionItems?.FirstOrDefault(itm => (KnitOutDirection?)itm.EnumValue == DirectionKnitOut);
            }

            set
            {
                if (SelectedItemKnitOutDirection != null)
                {
                    SelectedItemKnitOutDirection.PropertyChanged -= OnKnitOutDirectionSelectedItemChanged;
                }

                // The direction and the ToPosition number are written together through
                // CopyPasteKnitOutDirection.
                CopyPasteKnitOutDirection = new Tuple<KnitOutDirection?, short?>((KnitOutDirection?)value.EnumValue, value.Value);
                value.PropertyChanged -= OnKnitOutDirectionSelectedItemChanged;
                value.PropertyChanged += OnKnitOutDirectionSelectedItemChanged;
                OnAutoPropertyChanged();
            }
        }

        /// <summary>
        /// Ausgewählter <see cref="ComboBoxHelperItemViewModel" /> für das Eigenschaftfeld
        /// <see cref="KnitOutRowPlacement" />  auf der Ansicht sichtbar.
        /// </summary>
        public ComboBoxHelperItemViewModel SelectedItemKnitOutRowPlacement
        {
            get
            {
                // The non-null branch reads ItemsKnitOutRowPlacement, which on the default row
                // omits the empty entry; that entry cannot match a non-null placement, so the
                // result is the same.
                return KnitOutRowPlacement == null
                    ? KnitOutRowPlacementItems?.FirstOrDefault(itm => itm.IsEmpty)
                    : ItemsKnitOutRowPlacement?.FirstOrDefault(itm => (KnittingRowPlacement?)itm.EnumValue == KnitOutRowPlacement);
            }

            set
            {
                if (SelectedItemKnitOutRowPlacement != null)
                {
                    SelectedItemKnitOutRowPlacement.PropertyChanged -= OnKnitOutRowPlacementSelectedItemChanged;
                }

                // Same detach, write, re-attach order as the knit-in placement setter.
                CopyPasteKnitOutRowPlacement = new Tuple<KnittingRowPlacement?, short?>((KnittingRowPlacement?)value.EnumValue, value.Value);
                value.PropertyChanged -= OnKnitOutRowPlacementSelectedItemChanged;
                value.PropertyChanged += OnKnitOutRowPlacementSelectedItemChanged;
                OnAutoPropertyChanged();
            }
        }

        /// <summary>
        /// Ausgewählter <see cref="ComboBoxHelperItemViewModel" /> für das Eigenschaftfeld
        /// <see cref="LeftBindingDirection" />  auf der Ansicht sichtbar.
        /// </summary>
        public ComboBoxHelperItemViewModel SelectedItemLeftBindingDirection
        {
            get
            {
                return LeftBindingDirectionItems?.FirstOrDefault(itm => (DirectionBinding?)itm.EnumValue == LeftBindingDirection);
            }

            set
            {
                if (SelectedItemLeftBindingDirection != value)
                {
                    // The cast turns the empty entry into a null direction on the record.
                    LeftBindingDirection = (DirectionBinding?)value.EnumValue;
                    OnAutoPropertyChanged();
                }
            }
        }

        /// <summary>
        /// Ausgewählter <see cref="ComboBoxHelperItemViewModel" /> für das Eigenschaftfeld
        /// <see cref="LeftBindingType" />  auf der Ansicht sichtbar.
        /// </summary>
        public ComboBoxHelperItemViewModel SelectedItemLeftBindingType
        {
            get
            {
                return LeftBindingTypeItems?.FirstOrDefault(itm => (BindingType?)itm.EnumValue == LeftBindingType);
            }

            set
            {
                if (SelectedItemLeftBindingType != value)
                {
                    // The empty entry stores null, the others On, Off or Automatic.
                    LeftBindingType = (BindingType?)value.EnumValue;
                    OnAutoPropertyChanged();
                }
            }
        }

        /// <summary>
        /// Ausgewählter <see cref="ComboBoxHelperItemViewModel" /> für das Eigenschaftfeld
        /// <see cref="RightBindingDirection" />  auf der Ansicht sichtbar.
        /// </summary>
        public ComboBoxHelperItemViewModel SelectedItemRightBindingDirection
        {
            get
            {
                return RightBindingDirectionItems?.FirstOrDefault(itm => (DirectionBinding?)itm.EnumValue == RightBindingDirection);
            }

            set
            {
                if (SelectedItemRightBindingDirection != value)
                {
                    // Right-hand counterpart of the left binding direction selection.
                    RightBindingDirection = (DirectionBinding?)value.EnumValue;
                    OnAutoPropertyChanged();
                }
            }
        }

        /// <summary>
        /// Ausgewählter <see cref="ComboBoxHelperItemViewModel" /> für das Eigenschaftfeld
        /// <see cref="RightBindingType" />  auf der Ansicht sichtbar.
        /// </summary>
        public ComboBoxHelperItemViewModel SelectedItemRightBindingType
        {
            get
            {
                return RightBindingTypeItems?.FirstOrDefault(itm => (BindingType?)itm.EnumValue == RightBindingType);
            }

            set
            {
                if (SelectedItemRightBindingType != value)
                {
                    // Right-hand counterpart of the left binding type selection.
                    RightBindingType = (BindingType?)value.EnumValue;
                    OnAutoPropertyChanged();
                }
            }
        }

        /// <summary>
        /// Ausgewählter <see cref="ComboBoxHelperItemViewModel" /> für das Eigenschaftfeld
        /// <see cref="SwingYarnCarrier" />  auf der Ansicht sichtbar.
        /// </summary>
        public ComboBoxHelperItemViewModel SelectedItemSwingYarnCarrier
        {
            get
            {
                return SwingYcItems?.FirstOrDefault(itm => (SwingYc?)itm.EnumValue == SwingYarnCarrier);
            }

            set
            {
                if (SelectedItemSwingYarnCarrier != value)
                {
                    // Stores the chosen swing mode; the empty entry stores null.
                    SwingYarnCarrier = (SwingYc?)value.EnumValue;
                    OnAutoPropertyChanged();
                }
            }
        }

        /// <summary>
        /// Ausgewählter <see cref="ComboBoxHelperItemViewModel" /> für das Eigenschaftfeld
        /// <see cref="YarnCarrierInSystem" />  auf der Ansicht sichtbar.
        /// </summary>
        public ComboBoxHelperItemViewModel SelectedItemYcInSystem
        {
            get
            {
                return YcInSystemItems?.FirstOrDefault(itm => (YcInSystem?)itm.EnumValue == YarnCarrierInSystem);
            }

            set
            {
                if (SelectedItemYcInSystem != value)
                {
                    // Stores the chosen system S1 to S6 or automatic; the empty entry stores null.
                    YarnCarrierInSystem = (YcInSystem?)value.EnumValue;
                    OnAutoPropertyChanged();
                }
            }
        }

        /// <summary>
        /// Ausgewählter <see cref="ComboBoxHelperItemViewModel" /> für das Eigenschaftfeld
        /// <see cref="YcType" />  auf der Ansicht sichtbar.
        /// </summary>
        public ComboBoxHelperItemViewModel SelectedItemYcType
        {
            get
            {
                // Non-nullable cast; YcType reads None when the row has no linked yarn carrier.
                return colorParameterViewModel.YcTypeItems?.FirstOrDefault(itm => (YcType)itm.EnumValue == YcType);
            }

            set
            {
                if (SelectedItemYcType != value)
                {
                    // YcType's setter only acts when a carrier is linked, so without one this
                    // selection changes nothing on the carrier.
                    YcType = (YcType)value.EnumValue;
                    OnAutoPropertyChanged();
                }
            }
        }

        /// <summary>
        /// Ausgewählter Knotenbildungmodul für das einstricken
        /// </summary>
        public IKnittingElementItemViewModel SelectedKnitInKnittingElement
        {
            get
            {
                return selectedKnitInKnittingElement;
            }

            set
            {
                // The chosen element's key or id is written through KnitInKnittingElement, which
                // also recomputes and seeds the knit-in repetition settings.
                selectedKnitInKnittingElement = value;
                KnitInKnittingElement = value.KeyOrId;

                OnAutoPropertyChanged();
            }
        }

        /// <summary>
        /// Accessor für das ausgewählte YarnMeasureWheel
        /// </summary>
        public ITableItemYarnMeasureWheelViewModel SelectedYarnMeasureWheelItem
        {
            get
            {
                // The wheel belonging to this row is the one whose YarnCarrierKey equals the
                // linked carrier's key; without a carrier there is none.
                if (YcItem != null)
                {
                    return YarnMeasureWheelViewModel.Items.FirstOrDefault(itm => itm.YarnCarrierKey.Equals(YcItem.Key));
                }

                return null;
            }

            set
            {
                // The link lives on the wheel items, not in the record, and needs both a value and
                // a linked carrier.
                if (value != null && YcItem != null)
                {
                    // The placeholder with Key16.Empty from YarnMeasureWheelViewModelItems
                    // detaches whichever wheel is linked.
                    if (value.Key.Equals(Key16.Empty))
                    {
                        if (SelectedYarnMeasureWheelItem != null)
                        {
                            SelectedYarnMeasureWheelItem.YarnCarrierKey = Key16.Empty;
                        }
                    }
                    else
                    {
                        // Otherwise the chosen wheel is linked, and a different wheel linked
                        // before is detached first. Example: wheel 3 linked and wheel 5 chosen
                        // clears wheel 3's carrier key and sets wheel 5's to this carrier.
                        // Choosing the already linked wheel changes nothing.
                        if (SelectedYarnMeasureWheelItem == null)
                        {
                            value.YarnCarrierKey = YcItem.Key;
                        }
                        else if (!SelectedYarnMeasureWheelItem.Key.Equals(value.Key))
                        {
                            SelectedYarnMeasureWheelItem.YarnCarrierKey = Key16.Empty;
                            value.YarnCarrierKey = YcItem.Key;
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Stufen an der linken Bordkante
        /// </summary>
        public double? StepBorderLeft
        {
            get
            {
                // Byte in the record, double in the view.
                var value = ItemRw.StepBorderLeft;
                return value == null ? null : value.Value;
            }

            set
            {
                if (StepBorderLeft != value)
                {
                    // The fraction is cut off by the cast.
                    ItemRw.StepBorderLeft = value == null ? null : (byte)value.Value;
                    ApplyItemToSource();
                    OnAutoPropertyChanged();
                }
            }
        }

        /// <summary>
        /// Validation für <see cref="StepBorderLeft" />
        /// </summary>
        public IValidation StepBorderLeftValidation
        {
            get
            {
                var valueMin = this.valueRanges.Table_ColorParameter_LeftBorderStep_MinValue;
                var valueMax = this.valueRanges.Table_ColorParameter_LeftBorderStep_MaxValue;
                // Left border step limits from valueRanges; empty values are rejected only on the
                // default row.
                return this.CreateNumberValidation(valueMin, valueMax, (decimal)0.1, 0, DefaultItem == this);
            }
        }

        /// <summary>
        /// Stufen an der rechte Bordkante
        /// </summary>
        public double? StepBorderRight
        {
            get
            {
                var value = ItemRw.StepBorderRight;
                return value == null ? null : value.Value;
            }

            set
            {
                if (StepBorderRight != value)
                {
                    // Same truncating byte conversion as StepBorderLeft.
                    ItemRw.StepBorderRight = value == null ? null : (byte)value.Value;
                    ApplyItemToSource();
                    OnAutoPropertyChanged();
                }
            }
        }

        /// <summary>
        /// Validation für <see cref="StepBorderRight" />
        /// </summary>
        public IValidation StepBorderRightValidation
        {
            get
            {
                var valueMin = this.valueRanges.Table_ColorParameter_RightBorderStep_MinValue;
                var valueMax = this.valueRanges.Table_ColorParameter_RightBorderStep_MaxValue;
                // Right border step limits from valueRanges, built the same way as the left ones.
                return this.CreateNumberValidation(valueMin, valueMax, (decimal)0.1, 0, DefaultItem == this);
            }
        }

        /// <summary>
        /// Antriebswagen Verschwenkung
        /// </summary>
        public SwingYc? SwingYarnCarrier
        {
            get
            {
                return ItemRw.SwingYarnCarrier;
            }

            set
            {
                // Chosen through SelectedItemSwingYarnCarrier from SwingYcItems.
                if (SwingYarnCarrier != value)
                {
                    ItemRw.SwingYarnCarrier = value;
                    ApplyItemToSource();
                    OnAutoPropertyChanged();
                }
            }
        }

        /// <summary>
        /// Six entries: four swing modes, automatic and empty.
        /// </summary>
        public IList<ComboBoxHelperItemViewModel> SwingYcItems { get; set; }

        public TableColorTypes TableColorType
        {
            get
            {
                // Derived from the row's key on every read.
                return this.Key16.GetTableColorType();
            }
        }

        /// <summary>
        /// Gibt an, ob dieser TableColorType im Muster verwendet wird
        /// </summary>
        public virtual bool Used
        {
            get
            {
                // Reports false in this class; a subclass can override it.
                return false;
            }
        }

        /// <summary>
        /// Legt fest, wie der Antriebswagen im System(en) geführt wird (S1 bis S6)
        /// Ist lediglich ein optionaler Parameter, wenn der Wert zu AUTOMATIK gesetzt ist, wird nach Verfügbarkeit systemübergreifend kalkuliert
        /// Name Feld: e_AW_im_System
        /// Zelleninhalt|System 1|System 2|System 3|System 4|System 5|System 6|[Automatik]
        /// </summary>
        public YcInSystem? YarnCarrierInSystem
        {
            get
            {
                return ItemRw.YarnCarrierInSystem;
            }

            set
            {
                // Chosen through SelectedItemYcInSystem; the empty entry stores null.
                if (YarnCarrierInSystem != value)
                {
                    ItemRw.YarnCarrierInSystem = value;
                    ApplyItemToSource();
                    OnAutoPropertyChanged();
                }
            }
        }

        /// <summary>
        /// Table of yarn measure wheels given to the constructor; SelectedYarnMeasureWheelItem
        /// links its wheels to this row's carrier.
        /// </summary>
        public ITableYarnMeasureWheelViewModel YarnMeasureWheelViewModel { get; }

        /// <summary>
        /// Art des Messrad
        /// </summary>
        public IEnumerable<ITableItemYarnMeasureWheelViewModel> YarnMeasureWheelViewModelItems
        {
            get
            {
                // A new list is built on every read.
                var editAbleYarnMeasureWheelItems = new List<ITableItemYarnMeasureWheelViewModel>();

                // Note: einen sogenanntes Default Nullwert einfügen
                editAbleYarnMeasureWheelItems.Add(new DefaultTableItemYarnMeasureWheelViewModel { Key = Key16.Empty });
                // The placeholder stays first and the real wheels follow in descending key order.
                editAbleYarnMeasureWheelItems.AddRange(YarnMeasureWheelViewModel.Items.OrderByDescending(itm => itm.Key));

                return editAbleYarnMeasureWheelItems;
            }
        }

        public IList<ComboBoxHelperItemViewModel> YcInSystemItems { get; set; }

        /// <summary>
        /// Yarn Carrier
        /// </summary>
        [CanBeNull]
        public IYcItemViewModel YcItem { get; private set; }

        /// <summary>
        /// Geber type
        /// </summary>
        public YcType YcType
        {
            get
            {
                // Without a linked carrier the type reads None.
                if (YcItem != null)
                {
                    return YcItem.YarnCarrierType;
                }

                return YcType.None;
            }

            set
            {
                // Ignored when the type is unchanged or no carrier is linked.
                if (this.YcType != value && this.YcItem != null)
                {
                    // LEGACY: new Cabinet width
                    var machineDataRw = colorParameterViewModel.MachineData.Attrib.SupportedYc.PossibleYcTypes.First(itm => itm.YcType == value);
                    // Sets the type and a cabinet width of twice the machine entry's Width, cut to
                    // int, on the carrier; e.g. a Width of 12 gives 24. The lookup uses First, so
                    // a type the machine does not list throws.
                    YcItem.SetTypeAndCabinetWidth(value, (int)(machineDataRw.Width * 2));
                    // Nothing is written to the record: the change lives on YcItem, so only the
                    // selected combo entry is re-announced.
                    OnPropertyChanged(() => SelectedItemYcType);
                }
            }
        }

        /// <summary>
        /// YPi Index
        /// </summary>
        public Key16? YpiIndex
        {
            get
            {
                return ItemRw.YpiIndex;
            }

            set
            {
                // Equals on the nullable key treats two nulls as equal and compares values
                // otherwise.
                if (YpiIndex.Equals(value) == false)
                {
                    ItemRw.YpiIndex = value;
                    ApplyItemToSource();
                    OnAutoPropertyChanged();
                }
            }
        }

        #endregion

        #region Internal Properties

        /// <summary>
        /// Ordner für die Auswahl der Bindung am Farbfeldbeginn
        /// </summary>
        internal Guid BindingBeginFolder
        {
            // Finds the folder the binding-begin selector opens. A non-default row whose selector
            // holds the inherit value (DefaultKeyOrIdValue, set to null by
            // InitKnittingElementSelector) takes the default row's folder; otherwise its own
            // selector folder is used. An unset folder falls back to the protection-rows folder
            // constant. Example: such a row without own element and a default row with folder X
            // gives X.
            get
            {
                var defaultFolder = IoConstants.ProtectionRowsKnotFolderId;
                Guid folder;
                if (!IsDefault && BindingBeginKnittingElementSelector.KeyOrId == BindingBeginKnittingElementSelector.Configuration.DefaultKeyOrIdValue)
                {
                    // On the default row IsDefault is true, so the recursive read ends there;
                    // without a default row this selector's own folder is used.
                    folder = DefaultItem?.BindingBeginFolder ?? BindingBeginKnittingElementSelector.FolderId;
                }
                else
                {
                    folder = BindingBeginKnittingElementSelector.FolderId;
                }

                // Guid.Empty marks that no folder was chosen.
                if (folder == Guid.Empty)
                {
                    folder = defaultFolder;
                }

                return folder;
            }
        }

        /// <summary>
        /// Ordner für die Auswahl der Bindung am Farbfeldende
        /// </summary>
        internal Guid BindingEndFolder
        {
            get
            {
                var defaultFolder = IoConstants.KnitOutKnotDefaultFolderId;
                Guid folder;
                // Same resolution as BindingBeginFolder, with the knit-out knot default folder as
                // last resort.
                if (!IsDefault && BindingEndKnittingElementSelector.KeyOrId == BindingEndKnittingElementSelector.Configuration.DefaultKeyOrIdValue)
                {
                    folder = DefaultItem?.BindingEndFolder ?? BindingEndKnittingElementSelector.FolderId;
                }
                else
                {
                    folder = BindingEndKnittingElementSelector.FolderId;
                }

                if (folder == Guid.Empty)
                {
                    folder = defaultFolder;
                }

                return folder;
            }
        }

        /// <summary>
        /// Ordner für die Auswahl der Bindung links
        /// </summary>
        internal Guid BindingLeftFolder
        {
            get
            {
                // Fixed fallback folder shared with BindingRightFolder.
                var defaultFolder = new Guid("2F35B21B-6C40-11d3-BE0C-00A0C9ECEF97");
                Guid folder;
                // Same inherit-or-own choice as the other folder properties.
                if (!IsDefault && BindingLeftKnittingElementSelector.KeyOrId == BindingLeftKnittingElementSelector.Configuration.DefaultKeyOrIdValue)
                {
                    folder = DefaultItem?.BindingLeftFolder ?? BindingLeftKnittingElementSelector.FolderId;
                }
                else
                {
                    folder = BindingLeftKnittingElementSelector.FolderId;
                }

                if (folder == Guid.Empty)
                {
                    folder = defaultFolder;
                }

                return folder;
            }
        }

        /// <summary>
        /// Ordner für die Auswahl der Bindung rechts
        /// </summary>
        internal Guid BindingRightFolder
        {
            get
            {
                var defaultFolder = new Guid("2F35B21B-6C40-11d3-BE0C-00A0C9ECEF97");
                Guid folder;
                if (!IsDefault && BindingRightKnittingElementSelector.KeyOrId == BindingRightKnittingElementSelector.Configuration.DefaultKeyOrIdValue)
                {
                    folder = DefaultItem?.BindingRightFolder ?? BindingRightKnittingElementSelector.FolderId;
                }
                else
                {
                    folder = BindingRightKnittingElementSelector.FolderId;
                }

                if (folder == Guid.Empty)
                {
                    folder = defaultFolder;
                }

                return folder;
            }
        }

        /// <summary>
        /// Ordner für die Auswahl Ware korrigieren links
        /// </summary>
        internal Guid BorderCorrectingLeftFolder
        {
            get
            {
                // Fixed fallback folder shared with BorderCorrectingRightFolder.
                var defaultFolder = new Guid("2F35B21C-6C40-11d3-BE0C-00A0C9ECEF97");
                Guid folder;
                if (!IsDefault && BorderCorrectingLeftKnittingElementSelector.KeyOrId == BorderCorrectingLeftKnittingElementSelector.Configuration.DefaultKeyOrIdValue)
                {
                    folder = DefaultItem?.BorderCorrectingLeftFolder ?? BorderCorrectingLeftKnittingElementSelector.FolderId;
                }
                else
                {
                    folder = BorderCorrectingLeftKnittingElementSelector.FolderId;
                }

                if (folder == Guid.Empty)
                {
                    folder = defaultFolder;
                }

                return folder;
            }
        }

        /// <summary>
        /// Ordner für die Auswahl Ware korrigieren rechts
        /// </summary>
        internal Guid BorderCorrectingRightFolder
        {
            get
            {
                var defaultFolder = new Guid("2F35B21C-6C40-11d3-BE0C-00A0C9ECEF97");
                Guid folder;
                if (!IsDefault && BorderCorrectingRightKnittingElementSelector.KeyOrId == BorderCorrectingRightKnittingElementSelector.Configuration.DefaultKeyOrIdValue)
                {
                    folder = DefaultItem?.BorderCorrectingRightFolder ?? BorderCorrectingRightKnittingElementSelector.FolderId;
                }
                else
                {
                    folder = BorderCorrectingRightKnittingElementSelector.FolderId;
                }

                if (folder == Guid.Empty)
                {
                    folder = defaultFolder;
                }

                return folder;
            }
        }

        /// <summary>
        /// Ordner für die Auswahl des Einstrickelements
        /// </summary>
        internal Guid KnitInFolder
        {
            get
            {
                var defaultFolder = IoConstants.KnitInDefaultFolderId;
                Guid folder;
                // Resolves the knit-in selector's folder; the knit-in default folder is the last
                // resort.
                if (!IsDefault && KnitInKnittingElementSelector.KeyOrId == KnitInKnittingElementSelector.Configuration.DefaultKeyOrIdValue)
                {
                    folder = DefaultItem?.KnitInFolder ?? KnitInKnittingElementSelector.FolderId;
                }
                else
                {
                    folder = KnitInKnittingElementSelector.FolderId;
                }

                if (folder == Guid.Empty)
                {
                    folder = defaultFolder;
                }

                return folder;
            }
        }

        /// <summary>
        /// Ordner für die Auswahl des Ausstrickelements
        /// </summary>
        internal Guid KnitOutFolder
        {
            get
            {
                var defaultFolder = IoConstants.KnitOutDefaultFolderId;
                Guid folder;
                // Knit-out selector folder, with the knit-out default folder as last resort.
                if (!IsDefault && KnitOutKnittingElementSelector.KeyOrId == KnitOutKnittingElementSelector.Configuration.DefaultKeyOrIdValue)
                {
                    folder = DefaultItem?.KnitOutFolder ?? KnitOutKnittingElementSelector.FolderId;
                }
                else
                {
                    folder = KnitOutKnittingElementSelector.FolderId;
                }

                if (folder == Guid.Empty)
                {
                    folder = defaultFolder;
                }

                return folder;
            }
        }

        #endregion

        #region Public Methods and Operators

        /// <summary>
        /// Detaches this row from objects that can outlive it (colour entry, yarn carrier, clamp
        /// entries, knit-in selector, combo entries), then clears and drops its combo lists and the
        /// owner reference before the base cleanup. Afterwards the SelectedItem… getters that use
        /// '?.' return null and DefaultItem is null.
        /// </summary>
        public override void Cleanup()
        {
            // Remove Accessor Event
            if (ColorItem != null)
            {
                ColorItem.PropertyChanged -= OnColorItemChanged;
            }

            if (YcItem != null)
            {
                YcItem.PropertyChanged -= OnYcItemChanged;
            }

            // Removes the handlers InitClampItems added to every clamp entry.
            foreach (var clampItem in ClampItems)
            {
                clampItem.PropertyChanged -= OnClampItemChanged;
            }

            KnitInKnittingElementSelector.SelectedKnittingElementChanged -= OnKnitInKnittingElementChanged;
            // Removing from every entry covers any entry that was subscribed while selected;
            // removing a handler that was never added has no effect.
            KnitInRowPlacementItems.ForEach(itm => itm.PropertyChanged -= OnKnitInRowPlacementSelectedItemChanged);
            KnitOutRowPlacementItems.ForEach(itm => itm.PropertyChanged -= OnKnitOutRowPlacementSelectedItemChanged);
            BorderPositionItems.ForEach(itm => itm.PropertyChanged -= OnBorderPostionSelectedItemChanged);
            ClampOpenItems.ForEach(itm => itm.PropertyChanged -= OnClampOpenSelectedItemChanged);
            KnitOutDirectionItems.ForEach(itm => itm.PropertyChanged -= OnKnitOutDirectionSelectedItemChanged);

            // Clean Up Lists
            KnitInRowPlacementItems.Clear();
            // The lists are emptied first and their references dropped below.
            KnitOutRowPlacementItems.Clear();
            FirstKnittingDirectionItems.Clear();
            CombineYcItems.Clear();
            SwingYcItems.Clear();
            BorderPositionItems.Clear();
            ClampOpenItems.Clear();
            KnitOutDirectionItems.Clear();
            LeftBindingDirectionItems.Clear();
            LeftBindingTypeItems.Clear();
            RightBindingDirectionItems.Clear();
            RightBindingTypeItems.Clear();
            YcInSystemItems.Clear();

            // Clean lists
            KnitInRowPlacementItems = null;
            KnitOutRowPlacementItems = null;
            FirstKnittingDirectionItems = null;
            CombineYcItems = null;
            SwingYcItems = null;
            BorderPositionItems = null;
            ClampOpenItems = null;
            KnitOutDirectionItems = null;
            LeftBindingDirectionItems = null;
            LeftBindingTypeItems = null;
            RightBindingDirectionItems = null;
            RightBindingTypeItems = null;
            YcInSystemItems = null;

            // From here on DefaultItem and GetColumnNameTranslationKey have no owner to read from.
            this.colorParameterViewModel = null;

            // The base cleanup runs last, after this class's own handlers are gone.
            base.Cleanup();
        }

        /// <summary>
        /// Update Verweise der Defaultwerte aus den Referenztabellen
        /// </summary>
        public void UpdateDefault()
        {
            // Recomputes everything that depends on inheritance without seeding element defaults
            // into the record.
            UpdateKnitInRepetition();
            UpdateKnitOutRepetition();
            UpdateKnittingElementSelector();
        }

        public void UpdateHasMainItem()
        {
            // Main items keep HasMainItem as it is.
            if (IsSubItem)
            {
                // A sub item has a main item when the owner's data source holds a non-sub
                // colour-parameter item with the same MainIndex. Example: sub item 7/2 with main 7
                // present reads true; once main 7 is gone it reads false and AncestorItem switches
                // to the default row.
                HasMainItem = colorParameterViewModel.DataSource.OfType<ITableItemColorParameter>().Any(itm => !itm.IsSubItem && itm.MainIndex == MainIndex);
            }
        }

        public void UpdateParent(ColorParameterItemViewModel changedParent)
        {
            // ParentItem is stored first because UpdateDefault reads it through AncestorItem.
            ParentItem = changedParent;
            UpdateDefault();
            // Inherited defaults change what many bound properties show, so all are re-announced.
            OnAllPropertiesChanged();
        }

        public void UpdateYcTypeItems()
        {
            // Lets the view re-read the shared yarn-carrier type list.
            OnPropertyChanged(() => ItemsYcTypes);
        }

        #endregion

        internal string GetColumnNameTranslationKey(Type type)
        {
            // Delegates to the owner; null after Cleanup.
            return colorParameterViewModel?.GetColumnNameTranslationKey(type);
        }

        #region Private Methods

        /// <summary>
        /// Builds a fresh validation from the dependency container with a range rule, a step-size
        /// rule and a decimal-places rule; when the last flag is true, a rule that denies empty
        /// values is added as well. Example: (1, 9, 0.1, 0, true) limits the value to 1…9 with no
        /// decimal places and denies an empty value.
        /// </summary>
        private IValidation CreateNumberValidation(decimal min, decimal max, decimal stepSize, int decimalPlaces, bool allowEmptyValue)
        {
            var validation = DependencyInjectionFactory.GetInstance<IValidation>();
            var rangeRule = validation.CreateRule<IRangeRule>();
            rangeRule.Minimum = min;
            rangeRule.Maximum = max;
            validation.AddRule(rangeRule);

            var stepSizeRule = validation.CreateRule<IStepSizeRule>();
            stepSizeRule.StepSize = stepSize;
            validation.AddRule(stepSizeRule);

            var decimalPlacesRule = validation.CreateRule<IDecimalPlacesRule>();
            decimalPlacesRule.DecimalPlaces = decimalPlaces;
            validation.AddRule(decimalPlacesRule);

            if (allowEmptyValue)
            {
                // Callers pass DefaultItem == this as the flag, so only the default row gets this
                // rule.
                validation.CreateAndAddRule<IDenyEmptyValueRule>();
            }

            return validation;
        }

        private IEnumerable<ComboBoxHelperItemViewModel> GetItems(IEnumerable<ComboBoxHelperItemViewModel> items)
        {
            // Rows other than the default get the list as it is.
            if (!IsDefault)
            {
                return items;
            }

            // The default row gets a lazily filtered view without the empty entry, so the inherit
            // choice is not offered there.
            return items.Where(itm => !itm.IsEmpty);
        }

        /// <summary>
        /// Returns the first non-null value found by applying the accessor to this row, then to
        /// AncestorItem, its AncestorItem and so on. The loop stops after four steps, which also
        /// ends it once the chain reaches the default row, whose AncestorItem is itself. Example:
        /// sub item empty, parent empty, default holding X: step 1 reads the parent, step 2 the
        /// default, returning X.
        /// </summary>
        private UnionKeyOrId? GetKeValueWithInheritance(Func<ColorParameterItemViewModel, UnionKeyOrId?> keAssignment)
        {
            var item = this;
            var keyOrId = keAssignment(item);
            var countExcution = 0;

            while (!keyOrId.HasValue)
            {
                // With no ancestor the same row is read again; the counter still ends the loop.
                if (item.AncestorItem != null)
                {
                    item = item.AncestorItem;
                }

                keyOrId = keAssignment(item);
                countExcution++;
                if (countExcution > 3)
                {
                    break;
                }
            }

            // Null comes back when no row within reach holds a value.
            return keyOrId;
        }

        /// <summary>
        /// Get Knitting element by #KeyOrId
        /// </summary>
        /// <returns>null if not foud</returns>
        private IKnittingElementItemViewModel GetKnittingElementByKeyOrId(UnionKeyOrId? knitInKe)
        {
            // Looks the element up by key when the value holds a key and by id when it holds an
            // id; null input, neither form, or no match gives null.
            IKnittingElementItemViewModel knitIn = null;

            var knittingElements = ViewModel.Factory.GetKnittingElementViewModel();

            if (knitInKe != null)
            {
                if (knitInKe.Value.IsKey)
                {
                    knitIn = knittingElements.Elements.FirstOrDefault(itm => itm.KeyOrId.Key.Equals(knitInKe.Value.Key));
                }
                else if (knitInKe.Value.IsId)
                {
                    knitIn = knittingElements.Elements.FirstOrDefault(itm => itm.KeyOrId.Id == knitInKe.Value.Id);
                }
            }

            return knitIn;
        }

        /// <summary>
        /// Order matters: the row registers itself as default if it is one, builds its name and
        /// combo lists, links carrier, colour and clamp entries, creates the selectors, then stores
        /// the parent and refreshes everything that depends on inheritance.
        /// </summary>
        private void Init(ColorParameterItemViewModel parentItem)
        {
            // Registering early lets IsDefault and DefaultItem return this row during the rest of
            // Init, so its selectors omit the default entry and its Items… lists drop the empty
            // entry.
            if (Key16.Equals(CpConstants.ConstantTableDefaultKey))
            {
                colorParameterViewModel.DefaultColorParameterItem = this;
            }

            // LEGACY: Abgleich ob berechnung richtig ist da Client über 36 Farben verfügt
            var subItemInformationText = string.Empty;
            // A non-zero SubIndex marks a sub item: the name gets a suffix, e.g. main number 12
            // with SubIndex 3 gives "12/3", and HasMainItem is checked.
            if (ItemRw.SubIndex != 0)
            {
                subItemInformationText = $"/{ItemRw.SubIndex}";
                UpdateHasMainItem();
            }

            ColorName = $"{Key16.GetColorKeyMainNumber()}{subItemInformationText}";

            #region Interlock Combo Lists

            // Called once for knit-in and once for knit-out; each call builds a separate list.
            InitKnitInRowPlacementItems(true);
            InitKnitInRowPlacementItems(false);
            InitFirstKnittingDirectionItems();
            InitCombineYcItems();
            InitSwingYcItems();
            InitBorderPositionItems();
            InitClampOpenItems();
            // Also selects the current knit-out direction entry and hooks its handler.
            InitKnitOutDirectionItems();
            InitLeftBindingDirectionItems();
            InitLeftBindingTypeItems();
            InitRightBindingDirectionItems();
            InitRightBindingTypeItems();
            InitYcInSystemItems();
            // Carrier and colour are found before the clamp and selector setup and before the
            // brush is built below.
            InitYcItem();
            InitColorItem();
            InitClampItems();
            // ParentItem is not stored yet at this point, so a sub item's selectors cannot reach
            // its parent; the Update calls below fill in the inherited defaults once it is stored.
            InitKnittingElementSelectors();

            #endregion

            // Calls the handler directly with an empty property name to build the initial brush
            // before any colour event has fired.
            OnColorItemChanged(ColorItem, new PropertyChangedEventArgs(string.Empty));
            ParentItem = parentItem;

            // Without setDefaultValue, so the stored record values are kept.
            UpdateKnitInRepetition();
            UpdateKnitOutRepetition();
            UpdateKnittingElementSelector();

            // LEGACY: Prüfen warum hier Dopplungen auftreten bzw. auftreten können
            if (SelectedItemKnitInRowPlacement != null)
            {
                // The entries were seeded when built; these lines copy the stored offsets into
                // whichever entry is now selected.
                SelectedItemKnitInRowPlacement.Value = ItemRw.KnitInRowOffset;
            }

            // LEGACY: Prüfen warum hier Dopplungen auftreten bzw. auftreten können
            if (SelectedItemKnitOutRowPlacement != null)
            {
                SelectedItemKnitOutRowPlacement.Value = ItemRw.KnitOutRowOffset;
            }

            // LEGACY: Prüfen warum hier Dopplungen auftreten bzw. auftreten können
            if (SelectedItemKnitOutDirection != null)
            {
                SelectedItemKnitOutDirection.Value = ItemRw.KnitOutPosition;
            }

            // LEGACY: Prüfen warum hier Dopplungen auftreten bzw. auftreten können
            if (SelectedItemBorderPostion != null)
            {
                SelectedItemBorderPostion.Value = ItemRw.BorderPosNeedleOffset;
            }

            // LEGACY: Prüfen warum hier Dopplungen auftreten bzw. auftreten können
            if (SelectedItemClampOpen != null)
            {
                // Unsigned clamp-open offset narrowed to the entry's short; null stays null.
                SelectedItemClampOpen.Value = ItemRw.ClampOpenRowOffset == null ? null : (short)ItemRw.ClampOpenRowOffset.Value;
            }
        }

        /// <summary>
        /// Builds the border position choices; only the WPos entry carries a number, seeded from
        /// the stored offset or 0 and bounded by valueRanges.
        /// </summary>
        private void InitBorderPositionItems()
        {
            BorderPositionItems = new List<ComboBoxHelperItemViewModel>
                                      {
                                          new ComboBoxHelperItemViewModel(BorderPos.SenPos)
                                              {
                                                  IconResource = "ToSenBorder16",
                                                  TranslationKey = "YarnCarrierDialog_FPM_OnSenPos"
                                              },
                                          new ComboBoxHelperItemViewModel(BorderPos.WPos)
                                              {
                                                  Value = ItemRw.BorderPosNeedleOffset ?? 0,
                                                  MinValue = this.valueRanges.Table_ColorParameter_SenWPos_MinValue,
                                                  MaxValue = this.valueRanges.Table_ColorParameter_SenWPos_MaxValue,
                                                  HasValue = true,
                                                  TranslationKey = "YarnCarrierDialog_FPM_OnWPos"
                                              },
                                          new ComboBoxHelperItemViewModel(BorderPos.NoAction)
                                              {
                                                  IconResource = "DoNothing16",
                                                  TranslationKey = "YarnCarrierDialog_FPM_DoNothing"
                                              },
                                          new ComboBoxHelperItemViewModel(null)
                                              {
                                                  IconResource = "DeleteAttribute16",
                                                  TranslationKey = "KnittingElementSelector_Default",
                                                  IsEmpty = true
                                              }
                                      };
        }

        private void InitClampItems()
        {
            // Runs once; later calls find ClampItems set and do nothing.
            if (ClampItems == null)
            {
                var factory = ViewModel.Factory.GetClampViewModel();
                // Editable clamp entries from the clamp view model, copied into a list owned by
                // this row.
                ClampItems = factory.GetEditAbleItems().ToList();

                // Attribut Default Clamping Item wird ans Ende gesetzt
                var defaultItem = ClampItems.First(itm => itm.Value == Clamp.Automatic);
                ClampItems.Remove(defaultItem);
                ClampItems.Add(defaultItem);

                // The stored row offset is copied into the selected entry before any handler is
                // attached, so this seeding does not write back through OnClampItemChanged.
                if (SelectedClampingItem != null)
                {
                    if (ClampRowOffset.HasValue)
                    {
                        SelectedClampingItem.NumericValue = ClampRowOffset.Value;
                    }
                }

                // From here on edits of an entry's NumericValue reach OnClampItemChanged.
                foreach (var clampItem in ClampItems)
                {
                    clampItem.PropertyChanged += OnClampItemChanged;
                }
            }
        }

        private void InitClampOpenItems()
        {
            // The after-rows entry carries a number seeded from the stored offset or 1 and bounded
            // by valueRanges.
            ClampOpenItems = new List<ComboBoxHelperItemViewModel>
                                 {
                                     new ComboBoxHelperItemViewModel(ClampOpen.ClampOpenAfterRows)
                                         {
                                             IconResource = "ClampImmediate16",
                                             TranslationKey = "YarnCarrierDialog_FPM_ClampOpenInXRows",
                                             Value = (short)(ItemRw.ClampOpenRowOffset ?? 1),
                                             MinValue = this.valueRanges.Table_ColorParameter_ClampOpenInXRows_MinValue,
                                             MaxValue = this.valueRanges.Table_ColorParameter_ClampOpenInXRows_MaxValue,
                                             HasValue = true
                                         },
                                     new ComboBoxHelperItemViewModel(ClampOpen.Automatic)
                                         {
                                             IconResource = "AutomaticValue16",
                                             TranslationKey = "YarnCarrierDialog_FPM_Automatic"
                                         },
                                     new ComboBoxHelperItemViewModel(null)
                                         {
                                             IconResource = "DeleteAttribute16",
                                             TranslationKey = "KnittingElementSelector_Default",
                                             IsEmpty = true
                                         }
                                 };
        }

        private void InitColorItem()
        {
            // Null when the colour table has no entry with this row's key; OnColorItemChanged then
            // leaves the brush null.
            ColorItem = this.colorViewModel.Items.FirstOrDefault(itm => itm.Key.Equals(Key16));

            if (ColorItem != null)
            {
                // Connect Event
                ColorItem.PropertyChanged -= OnColorItemChanged;
                // Removing before adding keeps a single subscription.
                ColorItem.PropertyChanged += OnColorItemChanged;
            }
        }

        private void InitCombineYcItems()
        {
            // Four merge modes plus the empty entry.
            CombineYcItems = new List<ComboBoxHelperItemViewModel>
                                 {
                                     new ComboBoxHelperItemViewModel(CombineYc.CombineYc)
                                         {
                                             IconResource = "CombineYarnCarrier16",
                                             TranslationKey = "YarnCarrierDialog_FPM_CombineYcCombine"
                                         },
                                     new ComboBoxHelperItemViewModel(CombineYc.Before)
                                         {
                                             IconResource = "CombineYarnCarrierBefore16",
                                             TranslationKey = "YarnCarrierDialog_FPM_CombineYcBefore"
                                         },
                                     new ComboBoxHelperItemViewModel(CombineYc.Afterwards)
                                         {
                                             IconResource = "CombineYarnCarrierAfter16",
                                             TranslationKey = "YarnCarrierDialog_FPM_CombineYcAfterwards"
                                         },
                                     new ComboBoxHelperItemViewModel(CombineYc.NotCombineYc)
                                         {
                                             IconResource = "DoNothing16",
                                             TranslationKey = "YarnCarrierDialog_FPM_CombineYcNotCombineYc"
                                         },
                                     new ComboBoxHelperItemViewModel(null)
                                         {
                                             IconResource = "DeleteAttribute16",
                                             TranslationKey = "KnittingElementSelector_Default",
                                             IsEmpty = true
                                         }
                                 };
        }

        private void InitFirstKnittingDirectionItems()
        {
            // The two direction entries show the default carriage-direction colours from
            // ApplicationSettings instead of icons.
            FirstKnittingDirectionItems = new List<ComboBoxHelperItemViewModel>
                                              {
                                                  new ComboBoxHelperItemViewModel(FirstKnittingDirection.ToLeft)
                                                      {
                                                          Color = ApplicationSettings.DefaultColors.CarriageDirection[CarriageDirection.LeftToRight],
                                                          TranslationKey = "YarnCarrierDialog_FPM_KnitInToLeft"
                                                      },
                                                  new ComboBoxHelperItemViewModel(FirstKnittingDirection.ToRight)
                                                      {
                                                          Color = ApplicationSettings.DefaultColors.CarriageDirection[CarriageDirection.RightToLeft],
                                                          TranslationKey = "YarnCarrierDialog_FPM_KnitInToRight"
                                                      },
                                                  new ComboBoxHelperItemViewModel(FirstKnittingDirection.Automatic)
                                                      {
                                                          IconResource = "AutomaticValue16",
                                                          TranslationKey = "YarnCarrierDialog_FPM_Automatic"
                                                      },
                                                  new ComboBoxHelperItemViewModel(null)
                                                      {
                                                          IconResource = "DeleteAttribute16",
                                                          TranslationKey = "KnittingElementSelector_Default",
                                                          IsEmpty = true
                                                      }
                                              };
        }

        /// <summary>
        /// One builder for both placement lists: the flag picks the stored offset, the limits used
        /// by the PatternRow entry, and which property receives the list.
        /// </summary>
        private void InitKnitInRowPlacementItems(bool knitIn)
        {
            var items = new List<ComboBoxHelperItemViewModel>
                            {
                                new ComboBoxHelperItemViewModel(KnittingRowPlacement.PatternRow)
                                    {
                                        IconResource = "PatternRow16",
                                        TranslationKey = "YarnCarrierDialog_FPM_KnitInRowPlacementPatternRow",
                                        Value = (knitIn ? ItemRw.KnitInRowOffset : ItemRw.KnitOutRowOffset) ?? 0,
                                        MinValue = knitIn ? this.valueRanges.Table_ColorParameter_KnitInRowOffset_MinValue : this.valueRanges.Table_ColorParameter_KnitOutRowOffset_MinValue,
                                        MaxValue = knitIn ? this.valueRanges.Table_ColorParameter_KnitInRowOffset_MaxValue : this.valueRanges.Table_ColorParameter_KnitOutRowOffset_MaxValue,
                                        HasValue = true
                                    },
                                new ComboBoxHelperItemViewModel(KnittingRowPlacement.ExtraRow)
                                    {
                                        IconResource = "ZoomPlus16",
                                        TranslationKey = "YarnCarrierDialog_FPM_KnitOutPlacementExtraRow"
                                    },
                                new ComboBoxHelperItemViewModel(null)
                                    {
                                        IconResource = "DeleteAttribute16",
                                        TranslationKey = "KnittingElementSelector_Default",
                                        IsEmpty = true
                                    }
                            };

            if (knitIn)
            {
                KnitInRowPlacementItems = items;
            }
            else
            {
                KnitOutRowPlacementItems = items;
            }
        }

        private void InitKnitOutDirectionItems()
        {
            // Only the ToPosition entry carries a number, seeded from the stored knit-out position
            // or 0.
            KnitOutDirectionItems = new List<ComboBoxHelperItemViewModel>
                                        {
                                            new ComboBoxHelperItemViewModel(KnitOutDirection.ToLeft)
                                                {
                                                    IconResource = "KnitOutToLeft16",
                                                    TranslationKey = "YarnCarrierDialog_FPM_KnitOutToLeft"
                                                },
                                            new ComboBoxHelperItemViewModel(KnitOutDirection.ToRight)
                                                {
                                                    IconResource = "KnitOutToRight16",
                                                    TranslationKey = "YarnCarrierDialog_FPM_KnitOutToRight"
                                                },
                                            new ComboBoxHelperItemViewModel(KnitOutDirection.ToPosition)
                                                {
                                                    Value = ItemRw.KnitOutPosition ?? 0,
                                                    MinValue = valueRanges.Table_ColorParameter_KnitOutToPosition_MinValue,
                                                    MaxValue = valueRanges.Table_ColorParameter_KnitOutToPosition_MaxValue,
                                                    TranslationKey = "YarnCarrierDialog_FPM_KnitOutToPosition",
                                                    HasValue = true
                                                },
                                            new ComboBoxHelperItemViewModel(KnitOutDirection.NoAction)
                                                {
                                                    IconResource = "DoNothing16",
                                                    TranslationKey = "YarnCarrierDialog_FPM_DoNotKnitOut"
                                                },
                                            new ComboBoxHelperItemViewModel(KnitOutDirection.Automatic)
                                                {
                                                    IconResource = "AutomaticValue16",
                                                    TranslationKey = "YarnCarrierDialog_FPM_Automatic"
                                                },
                                            new ComboBoxHelperItemViewModel(null)
                                                {
                                                    IconResource = "DeleteAttribute16",
                                                    TranslationKey = "KnittingElementSelector_Default",
                                                    IsEmpty = true
                                                }
                                        };

            // Self-assignment runs the setter: it hooks OnKnitOutDirectionSelectedItemChanged to
            // the entry matching the stored direction and writes its enum and number through
            // CopyPasteKnitOutDirection.
            SelectedItemKnitOutDirection = SelectedItemKnitOutDirection;
        }

        private void InitKnittingElementSelector(
            INewKnittingElementComboBoxHelper knittingElementComboBoxHelper,
            Guid defaultFolder,
            Func<ColorParameterItemViewModel, UnionKeyOrId?> keAssignment,
            EventHandler knittingElementChangedHandler)
        {
            // Shared setup for one selector: display options, the inherit value null, the start
            // folder, the row's own element, the inherited default, then the change handler.
            knittingElementComboBoxHelper.Configuration.CanAddM1FolderInChangeDirectoryDialog = false;
            knittingElementComboBoxHelper.Configuration.ShowChangeDirectoryEntry = true;
            knittingElementComboBoxHelper.Configuration.ShowEmptyEntry = true;
            // The default entry is offered on every row except the default one.
            knittingElementComboBoxHelper.Configuration.ShowDefaultEntry = !IsDefault;
            knittingElementComboBoxHelper.Configuration.EmptyEntryTextResource = "YarnCarrierDialog_FPM_NoTechnicElementAssigned";
            knittingElementComboBoxHelper.Configuration.EmptyEntryKeyOrId = System.Guid.Empty;
            // A selector whose KeyOrId equals this null value is read by the folder properties as
            // inheriting.
            knittingElementComboBoxHelper.Configuration.DefaultKeyOrIdValue = null;
            knittingElementComboBoxHelper.FolderId = defaultFolder;
            // Shows the row's own value; null leaves the selector on its default.
            knittingElementComboBoxHelper.KeyOrId = keAssignment(this);

            if (AncestorItem != null)
            {
                // This walk starts at the row itself, so a row with its own element shows that
                // element as its default too; SetDefaultValue later starts at AncestorItem
                // instead.
                var getValueWithInheritance = GetKeValueWithInheritance(keAssignment);

                if (getValueWithInheritance.HasValue)
                {
                    knittingElementComboBoxHelper.Configuration.DefaultKeyOrId = getValueWithInheritance.Value;
                }
            }

            // Selector changes flow back through the handler into the matching record property.
            knittingElementComboBoxHelper.SelectedKnittingElementChanged += knittingElementChangedHandler;
        }

        private void InitKnittingElementSelectors()
        {
            #region Einstrcikreihe

            // Eight selectors are created, each limited to YarnCarrierPath elements of one
            // subtype; each folder argument is read after its selector is assigned because the
            // folder properties read that selector.
            KnitInKnittingElementSelector = DependencyInjectionFactory.GetInstance<INewKnittingElementComboBoxHelper>();
            KnitInKnittingElementSelector.Configuration.AllowedKnittingElementTypes = new List<KnittingElementTypes> { KnittingElementTypes.YarnCarrierPath };
            KnitInKnittingElementSelector.Configuration.AllowedKnittingElementSubTypes = new List<KnittingElementSubTypes>
                                                                                                 {
                                                                                                     KnittingElementSubTypes.YarnCarrierPathUse
                                                                                                 };

            // Knit-in: YarnCarrierPathUse elements, starting in KnitInFolder.
            InitKnittingElementSelector(KnitInKnittingElementSelector, KnitInFolder, p => p.KnitInKnittingElement, OnKnitInKnittingElementChanged);

            #endregion

            #region Ausstrcikreihe

            KnitOutKnittingElementSelector = DependencyInjectionFactory.GetInstance<INewKnittingElementComboBoxHelper>();
            KnitOutKnittingElementSelector.Configuration.AllowedKnittingElementTypes = new List<KnittingElementTypes> { KnittingElementTypes.YarnCarrierPath };
            KnitOutKnittingElementSelector.Configuration.AllowedKnittingElementSubTypes = new List<KnittingElementSubTypes>
                                                                                                  {
                                                                                                      KnittingElementSubTypes.YarnCarrierPathDirSense
                                                                                                  };

            // Knit-out: YarnCarrierPathDirSense elements, starting in KnitOutFolder.
            InitKnittingElementSelector(
                KnitOutKnittingElementSelector,
                KnitOutFolder,
                p => p.KnitOutKnittingElement,
                OnKnitOutKnittingElementChanged);

            #endregion

            #region Bindung Farbfeldbeginn

            BindingBeginKnittingElementSelector = DependencyInjectionFactory.GetInstance<INewKnittingElementComboBoxHelper>();
            BindingBeginKnittingElementSelector.Configuration.AllowedKnittingElementTypes = new List<KnittingElementTypes> { KnittingElementTypes.YarnCarrierPath };
            BindingBeginKnittingElementSelector.Configuration.AllowedKnittingElementSubTypes = new List<KnittingElementSubTypes>
                                                                                                       {
                                                                                                           KnittingElementSubTypes
                                                                                                               .YarnCarrierPathFieldStart
                                                                                                       };

            // Binding at field begin: YarnCarrierPathFieldStart elements.
            InitKnittingElementSelector(
                BindingBeginKnittingElementSelector,
                BindingBeginFolder,
                p => p.BindingBeginKnittingElement,
                OnBindingBeginKnittingElementChanged);

            #endregion

            #region Bindung Farbfeldende

            BindingEndKnittingElementSelector = DependencyInjectionFactory.GetInstance<INewKnittingElementComboBoxHelper>();
            BindingEndKnittingElementSelector.Configuration.AllowedKnittingElementTypes = new List<KnittingElementTypes> { KnittingElementTypes.YarnCarrierPath };
            BindingEndKnittingElementSelector.Configuration.AllowedKnittingElementSubTypes = new List<KnittingElementSubTypes>
                                                                                                     {
                                                                                                         KnittingElementSubTypes
                                                                                                             .YarnCarrierPathFieldEnd
                                                                                                     };

            // Binding at field end: YarnCarrierPathFieldEnd elements.
            InitKnittingElementSelector(
                BindingEndKnittingElementSelector,
                BindingEndFolder,
                p => p.BindingEndKnittingElement,
                OnBindingEndKnittingElementChanged);

            #endregion

            #region Bindung Farbfeldbeginn links

            BindingLeftKnittingElementSelector = DependencyInjectionFactory.GetInstance<INewKnittingElementComboBoxHelper>();
            BindingLeftKnittingElementSelector.Configuration.AllowedKnittingElementTypes = new List<KnittingElementTypes> { KnittingElementTypes.YarnCarrierPath };
            BindingLeftKnittingElementSelector.Configuration.AllowedKnittingElementSubTypes = new List<KnittingElementSubTypes>
                                                                                                      {
                                                                                                          KnittingElementSubTypes
                                                                                                              .YarnCarrierPathLeftSide
                                                                                                      };

            // Left binding: YarnCarrierPathLeftSide elements.
            InitKnittingElementSelector(
                BindingLeftKnittingElementSelector,
                BindingLeftFolder,
                p => p.BindingLeftKnittingElement,
                OnBindingLeftKnittingElementChanged);

            #endregion

            #region Bindung Farbfeldbeginn rechs

            BindingRightKnittingElementSelector = DependencyInjectionFactory.GetInstance<INewKnittingElementComboBoxHelper>();
            BindingRightKnittingElementSelector.Configuration.AllowedKnittingElementTypes = new List<KnittingElementTypes> { KnittingElementTypes.YarnCarrierPath };
            BindingRightKnittingElementSelector.Configuration.AllowedKnittingElementSubTypes =
                new List<KnittingElementSubTypes> { KnittingElementSubTypes.YarnCarrierPathRightSide };

            // Right binding: YarnCarrierPathRightSide elements.
            InitKnittingElementSelector(
                BindingRightKnittingElementSelector,
                BindingRightFolder,
                p => p.BindingRightKnittingElement,
                OnBindingRightKnittingElementChanged);

            #endregion

            #region Ware korrigieren - Left

            BorderCorrectingLeftKnittingElementSelector = DependencyInjectionFactory.GetInstance<INewKnittingElementComboBoxHelper>();
            BorderCorrectingLeftKnittingElementSelector.Configuration.AllowedKnittingElementTypes =
                new List<KnittingElementTypes> { KnittingElementTypes.YarnCarrierPath };
            BorderCorrectingLeftKnittingElementSelector.Configuration.AllowedKnittingElementSubTypes =
                new List<KnittingElementSubTypes> { KnittingElementSubTypes.YarnCarrierPathBorderCorrectingLeft };

            // Border correcting left: its own subtype and fallback folder.
            InitKnittingElementSelector(
                BorderCorrectingLeftKnittingElementSelector,
                BorderCorrectingLeftFolder,
                p => p.BorderCorrectingLeftKnittingElement,
                OnBorderCorrectingLeftKnittingElementChanged);

            #endregion

            #region Ware korrigieren - right

            BorderCorrectingRightKnittingElementSelector = DependencyInjectionFactory.GetInstance<INewKnittingElementComboBoxHelper>();
            BorderCorrectingRightKnittingElementSelector.Configuration.AllowedKnittingElementTypes =
                new List<KnittingElementTypes> { KnittingElementTypes.YarnCarrierPath };
            BorderCorrectingRightKnittingElementSelector.Configuration.AllowedKnittingElementSubTypes =
                new List<KnittingElementSubTypes> { KnittingElementSubTypes.YarnCarrierPathBorderCorrectingRight };

            // Border correcting right: its own subtype and fallback folder.
            InitKnittingElementSelector(
                BorderCorrectingRightKnittingElementSelector,
                BorderCorrectingRightFolder,
                p => p.BorderCorrectingRightKnittingElement,
                OnBorderCorrectingRightKnittingElementChanged);

            #endregion
        }

        private void InitLeftBindingDirectionItems()
        {
            // Two direction entries plus the empty one for the left side; the right side has its
            // own list with its own icons and texts.
            LeftBindingDirectionItems = new List<ComboBoxHelperItemViewModel>
                                            {
                                                new ComboBoxHelperItemViewModel(DirectionBinding.KnitIn)
                                                    {
                                                        IconResource = "IntarsiaBindingLeftSideDirectionKnitIn16",
                                                        TranslationKey = "YarnCarrierDialog_FPM_LeftBindingToRight"
                                                    },
                                                new ComboBoxHelperItemViewModel(DirectionBinding.KnitOut)
                                                    {
                                                        IconResource = "IntarsiaBindingLeftSideDirectionKnitOut16",
                                                        TranslationKey = "YarnCarrierDialog_FPM_LeftBindingToLeft"
                                                    },
                                                new ComboBoxHelperItemViewModel(null)
                                                    {
                                                        IconResource = "DeleteAttribute16",
                                                        TranslationKey = "KnittingElementSelector_Default",
                                                        IsEmpty = true
                                                    }
                                            };
        }

        private void InitLeftBindingTypeItems()
        {
            // On, off and automatic plus the empty entry, for the left binding area.
            LeftBindingTypeItems = new List<ComboBoxHelperItemViewModel>
                                       {
                                           new ComboBoxHelperItemViewModel(BindingType.On)
                                               {
                                                   IconResource = "IntarsiaBindingOn16",
                                                   TranslationKey = "YarnCarrierDialog_FPM_LeftBindingOn"
                                               },
                                           new ComboBoxHelperItemViewModel(BindingType.Off)
                                               {
                                                   IconResource = "IntarsiaBindingOff16",
                                                   TranslationKey = "YarnCarrierDialog_FPM_LeftBindingOff"
                                               },
                                           new ComboBoxHelperItemViewModel(BindingType.Automatic)
                                               {
                                                   IconResource = "AutomaticValue16",
                                                   TranslationKey = "YarnCarrierDialog_FPM_Automatic"
                                               },
                                           new ComboBoxHelperItemViewModel(null)
                                               {
                                                   IconResource = "DeleteAttribute16",
                                                   TranslationKey = "KnittingElementSelector_Default",
                                                   IsEmpty = true
                                               }
                                       };
        }

        private void InitRightBindingDirectionItems()
        {
            // Right-side direction entries, built like the left ones.
            RightBindingDirectionItems = new List<ComboBoxHelperItemViewModel>
                                             {
                                                 new ComboBoxHelperItemViewModel(DirectionBinding.KnitIn)
                                                     {
                                                         IconResource = "IntarsiaBindingRightSideDirectionKnitIn16",
                                                         TranslationKey = "YarnCarrierDialog_FPM_RightBindingToLeft"
                                                     },
                                                 new ComboBoxHelperItemViewModel(DirectionBinding.KnitOut)
                                                     {
                                                         IconResource = "IntarsiaBindingRightSideDirectionKnitOut16",
                                                         TranslationKey = "YarnCarrierDialog_FPM_RightBindingToRight"
                                                     },
                                                 new ComboBoxHelperItemViewModel(null)
                                                     {
                                                         IconResource = "DeleteAttribute16",
                                                         TranslationKey = "KnittingElementSelector_Default",
                                                         IsEmpty = true
                                                     }
                                             };
        }

        private void InitRightBindingTypeItems()
        {
            // Right-side binding type entries, built like the left ones.
            RightBindingTypeItems = new List<ComboBoxHelperItemViewModel>
                                        {
                                            new ComboBoxHelperItemViewModel(BindingType.On)
                                                {
                                                    IconResource = "IntarsiaBindingRightOn16",
                                                    TranslationKey = "YarnCarrierDialog_FPM_RightBindingOn"
                                                },
                                            new ComboBoxHelperItemViewModel(BindingType.Off)
                                                {
                                                    IconResource = "IntarsiaBindingRightOff16",
                                                    TranslationKey = "YarnCarrierDialog_FPM_RightBindingOff"
                                                },
                                            new ComboBoxHelperItemViewModel(BindingType.Automatic)
                                                {
                                                    IconResource = "AutomaticValue16",
                                                    TranslationKey = "YarnCarrierDialog_FPM_Automatic"
                                                },
                                            new ComboBoxHelperItemViewModel(null)
                                                {
                                                    IconResource = "DeleteAttribute16",
                                                    TranslationKey = "KnittingElementSelector_Default",
                                                    IsEmpty = true
                                                }
                                        };
        }

        private void InitSwingYcItems()
        {
            // Four swing modes, automatic and the empty entry.
            SwingYcItems = new List<ComboBoxHelperItemViewModel>
                               {
                                   new ComboBoxHelperItemViewModel(SwingYc.Left)
                                       {
                                           IconResource = "YarnCarrierSwivelToLeft16",
                                           TranslationKey = "YarnCarrierDialog_FPM_SwingYcLeft"
                                       },
                                   new ComboBoxHelperItemViewModel(SwingYc.Right)
                                       {
                                           IconResource = "YarnCarrierSwivelToRight16",
                                           TranslationKey = "YarnCarrierDialog_FPM_SwingYcRight"
                                       },
                                   new ComboBoxHelperItemViewModel(SwingYc.LeftAndRight)
                                       {
                                           IconResource = "YarnCarrierSwivelToLeftAndRight16",
                                           TranslationKey = "YarnCarrierDialog_FPM_SwingYcLeftAndRight"
                                       },
                                   new ComboBoxHelperItemViewModel(SwingYc.Not)
                                       {
                                           IconResource = "YarnCarrierSwivelDisabled16",
                                           TranslationKey = "YarnCarrierDialog_FPM_SwingYcNot"
                                       },
                                   new ComboBoxHelperItemViewModel(SwingYc.Automatic)
                                       {
                                           IconResource = "AutomaticValue16",
                                           TranslationKey = "YarnCarrierDialog_FPM_Automatic"
                                       },
                                   new ComboBoxHelperItemViewModel(null)
                                       {
                                           IconResource = "DeleteAttribute16",
                                           TranslationKey = "KnittingElementSelector_Default",
                                           IsEmpty = true
                                       }
                               };
        }

        private void InitYcInSystemItems()
        {
            // Six system entries coloured with the default knitting-system colours, then automatic
            // and the empty entry.
            YcInSystemItems = new List<ComboBoxHelperItemViewModel>
                                  {
                                      new ComboBoxHelperItemViewModel(YcInSystem.S1)
                                          {
                                              Color = ApplicationSettings.DefaultColors.KnittingSystem[KnittingSystem.S1],
                                              TranslationKey = "YarnCarrierDialog_FPM_YcInSystemS1"
                                          },
                                      new ComboBoxHelperItemViewModel(YcInSystem.S2)
                                          {
                                              Color = ApplicationSettings.DefaultColors.KnittingSystem[KnittingSystem.S2],
                                              TranslationKey = "YarnCarrierDialog_FPM_YcInSystemS2"
                                          },
                                      new ComboBoxHelperItemViewModel(YcInSystem.S3)
                                          {
                                              Color = ApplicationSettings.DefaultColors.KnittingSystem[KnittingSystem.S3],
                                              TranslationKey = "YarnCarrierDialog_FPM_YcInSystemS3"
                                          },
                                      new ComboBoxHelperItemViewModel(YcInSystem.S4)
                                          {
                                              Color = ApplicationSettings.DefaultColors.KnittingSystem[KnittingSystem.S4],
                                              TranslationKey = "YarnCarrierDialog_FPM_YcInSystemS4"
                                          },
                                      new ComboBoxHelperItemViewModel(YcInSystem.S5)
                                          {
                                              Color = ApplicationSettings.DefaultColors.KnittingSystem[KnittingSystem.S5],
                                              TranslationKey = "YarnCarrierDialog_FPM_YcInSystemS5"
                                          },
                                      new ComboBoxHelperItemViewModel(YcInSystem.S6)
                                          {
                                              Color = ApplicationSettings.DefaultColors.KnittingSystem[KnittingSystem.S6],
                                              TranslationKey = "YarnCarrierDialog_FPM_YcInSystemS6"
                                          },
                                      new ComboBoxHelperItemViewModel(YcInSystem.Automatic)
                                          {
                                              IconResource = "AutomaticValue16",
                                              TranslationKey = "YarnCarrierDialog_FPM_Automatic"
                                          },
                                      new ComboBoxHelperItemViewModel(null)
                                          {
                                              IconResource = "DeleteAttribute16",
                                              TranslationKey = "KnittingElementSelector_Default",
                                              IsEmpty = true
                                          }
                                  };
        }

        /// <summary>
        /// Links the yarn carrier in up to three passes: one whose technic colour is this key, else
        /// one whose yarn colour is this key, else one with the same MainIndex. Example: with no
        /// colour match but a carrier with MainIndex 4, row 4 links that carrier.
        /// </summary>
        private void InitYcItem()
        {
            if (YcItem == null)
            {
                YcItem = ycViewModel.Items.FirstOrDefault(itm => itm.AssignedTechnicColor.Equals(Key16));
            }

            if (YcItem == null)
            {
                YcItem = ycViewModel.Items.FirstOrDefault(itm => itm.AssignedYarnColor.Equals(Key16));
            }

            if (YcItem == null)
            {
                YcItem = ycViewModel.Items.FirstOrDefault(itm => itm.MainIndex == MainIndex);
            }

            if (YcItem != null)
            {
                // Name updates depend on this subscription; Cleanup removes it.
                YcItem.PropertyChanged += OnYcItemChanged;
            }
        }

        private void OnBindingBeginKnittingElementChanged(object sender, EventArgs e)
        {
            // Each selector handler copies the selector's KeyOrId into the matching record
            // property, whose setter stores and applies it.
            BindingBeginKnittingElement = ((INewKnittingElementComboBoxHelper)sender).KeyOrId;
        }

        private void OnBindingEndKnittingElementChanged(object sender, EventArgs e)
        {
            BindingEndKnittingElement = ((INewKnittingElementComboBoxHelper)sender).KeyOrId;
        }

        private void OnBindingLeftKnittingElementChanged(object sender, EventArgs e)
        {
            BindingLeftKnittingElement = ((INewKnittingElementComboBoxHelper)sender).KeyOrId;
        }

        private void OnBindingRightKnittingElementChanged(object sender, EventArgs e)
        {
            BindingRightKnittingElement = ((INewKnittingElementComboBoxHelper)sender).KeyOrId;
        }

        private void OnBorderCorrectingLeftKnittingElementChanged(object sender, EventArgs e)
        {
            BorderCorrectingLeftKnittingElement = ((INewKnittingElementComboBoxHelper)sender).KeyOrId;
        }

        private void OnBorderCorrectingRightKnittingElementChanged(object sender, EventArgs e)
        {
            BorderCorrectingRightKnittingElement = ((INewKnittingElementComboBoxHelper)sender).KeyOrId;
        }

        private void OnBorderPostionSelectedItemChanged(object sender, PropertyChangedEventArgs e)
        {
            // Fires for any property of any subscribed entry; only the selected one writes, and
            // CopyPasteBorderPostion skips unchanged values.
            if (SelectedItemBorderPostion == sender)
            {
                CopyPasteBorderPostion = new Tuple<BorderPos?, short?>((BorderPos?)SelectedItemBorderPostion.EnumValue, SelectedItemBorderPostion.Value);
            }
        }

        private void OnClampItemChanged(object sender, PropertyChangedEventArgs propertyChangedEventArgs)
        {
            // Only a NumericValue change on the selected clamp entry that has an additional value
            // updates ClampRowOffset.
            if (sender is IClampingItemViewModel item)
            {
                if (SelectedClampingItem == item)
                {
                    if (Property.ChangedValidation(propertyChangedEventArgs.PropertyName, Property.NameOf(() => SelectedClampingItem.NumericValue)))
                    {
                        if (item.HasAdditionalValue)
                        {
                            // Narrowed to unsigned 16 bits for the record.
                            ClampRowOffset = (ushort)item.NumericValue;
                        }
                    }
                }
            }
        }

        private void OnClampOpenSelectedItemChanged(object sender, PropertyChangedEventArgs e)
        {
            // Only the currently selected entry writes; its short number becomes the unsigned
            // offset.
            if (SelectedItemClampOpen == sender)
            {
                CopyPasteClampOpen = new Tuple<ClampOpen?, ushort?>(
                    (ClampOpen?)SelectedItemClampOpen.EnumValue,
                    SelectedItemClampOpen.Value == null ? null : (ushort)SelectedItemClampOpen.Value);
            }
        }

        private void OnColorItemChanged(object sender, PropertyChangedEventArgs e)
        {
            // Only colour changes rebuild the brush.
            if (ColorItem != null && Property.ChangedValidation(e.PropertyName, Property.NameOf(() => ColorItem.ItemColor)))
            {
                ColorBrush = TableColorBrushCreator.CreateBrush(ColorItem, false, false, true);
            }
        }

        private void OnKnitInKnittingElementChanged(object sender, EventArgs e)
        {
            // Goes through KnitInKnittingElement so the knit-in repetition settings are recomputed
            // and seeded.
            KnitInKnittingElement = ((INewKnittingElementComboBoxHelper)sender).KeyOrId;
        }

        private void OnKnitInRowPlacementSelectedItemChanged(object sender, PropertyChangedEventArgs propertyChangedEventArgs)
        {
            // Ignored unless the sender is the entry matching the stored placement.
            if (sender == SelectedItemKnitInRowPlacement)
            {
                CopyPasteKnitInRowPlacement = new Tuple<KnittingRowPlacement?, short?>((KnittingRowPlacement?)SelectedItemKnitInRowPlacement.EnumValue, SelectedItemKnitInRowPlacement.Value);
            }
        }

        private void OnKnitOutDirectionSelectedItemChanged(object sender, PropertyChangedEventArgs e)
        {
            // Ignored unless the sender is the entry matching the stored direction.
            if (SelectedItemKnitOutDirection == sender)
            {
                CopyPasteKnitOutDirection = new Tuple<KnitOutDirection?, short?>((KnitOutDirection?)SelectedItemKnitOutDirection.EnumValue, SelectedItemKnitOutDirection.Value);
            }
        }

        private void OnKnitOutKnittingElementChanged(object sender, EventArgs e)
        {
            // Goes through KnitOutKnittingElement so the knit-out repetition settings are
            // recomputed.
            KnitOutKnittingElement = ((INewKnittingElementComboBoxHelper)sender).KeyOrId;
        }

        private void OnKnitOutRowPlacementSelectedItemChanged(object sender, PropertyChangedEventArgs e)
        {
            if (SelectedItemKnitOutRowPlacement == sender)
            {
                // Placement and offset are written together, with at most one apply.
                CopyPasteKnitOutRowPlacement = new Tuple<KnittingRowPlacement?, short?>((KnittingRowPlacement?)SelectedItemKnitOutRowPlacement.EnumValue, SelectedItemKnitOutRowPlacement.Value);
            }
        }

        private void OnYcItemChanged(object sender, PropertyChangedEventArgs propertyChangedEventArgs)
        {
            // LEGACY: Abgleich ob berechnung richtig ist da Client über 36 Farben verfügt
            var subItemInformationText = string.Empty;
            if (ItemRw.SubIndex != 0)
            {
                subItemInformationText = $"/{ItemRw.SubIndex}";
            }

            // Rebuilds ColorName from the row's table colour type. Yarn-carrier colours prefer
            // track and base position, e.g. track A, position 3, SubIndex 2 gives "A3/2";
            // sub-system colours use MainIndex with the suffix, or the carrier's track and
            // position when the carrier's own key is a yarn-carrier colour; plating and
            // multi-system colours take their name from the key.
            switch (Key16.GetTableColorType())
            {
                case TableColorTypes.YarnCarrierColor:
                    {
                        if (YcItem != null)
                        {
                            // Carrier track and position first, then the colour description, then
                            // the main index.
                            ColorName = $"{YcItem.Track}{YcItem.BasePosition}{subItemInformationText}";
                        }
                        else if (ColorItem != null)
                        {
                            ColorName = ColorItem.Description + subItemInformationText;
                        }
                        else
                        {
                            ColorName = $"{MainIndex}{subItemInformationText}";
                        }

                        break;
                    }

                case TableColorTypes.SubSystemColor:
                    {
                        // Sub items show MainIndex/SubIndex here even when a carrier is linked.
                        if (!string.IsNullOrEmpty(subItemInformationText))
                        {
                            ColorName = $"{MainIndex}{subItemInformationText}";
                        }
                        else if (YcItem != null)
                        {
                            if (YcItem.Key.GetTableColorType() == TableColorTypes.YarnCarrierColor)
                            {
                                ColorName = $"{YcItem.Track}{YcItem.BasePosition}";
                            }
                            else
                            {
                                ColorName = $"{MainIndex}{subItemInformationText}";
                            }
                        }
                        else
                        {
                            ColorName = $"{MainIndex}{subItemInformationText}";
                        }

                        break;
                    }

                case TableColorTypes.PlatingColor:
                    // Plating and multi-system names do not get the sub suffix.
                    ColorName = ItemRw.Key.GetPlatingColorName();
                    break;

                case TableColorTypes.MultiSystemColor:
                    ColorName = ItemRw.Key.GetMultiSystemColorName();
                    break;

                default:
                    {
                        ColorName = $"{MainIndex}{subItemInformationText}";
                        break;
                    }
            }

            // The carrier's type may have changed along with it.
            OnPropertyChanged(() => SelectedItemYcType);
        }

        private void SetDefaultValue(INewKnittingElementComboBoxHelper knittingElementSelector, Func<ColorParameterItemViewModel, UnionKeyOrId?> keAssignment)
        {
            // Starts the inheritance walk at AncestorItem, so the row's own value is skipped; when
            // nothing is found the selector keeps its previous default.
            var valueWithInheritance = AncestorItem.GetKeValueWithInheritance(keAssignment);
            if (valueWithInheritance.HasValue)
            {
                knittingElementSelector.Configuration.DefaultKeyOrId = valueWithInheritance.Value;
            }
        }

        private void UpdateKnitInRepetition(bool setDefaultValue = false)
        {
            // Knotenbildungelement beim Einstricken
            var knitInKe = GetKeValueWithInheritance(p => p.KnitInKnittingElement);
            // An inherited element never seeds values into this row; only an own element can.
            if (!KnitInKnittingElement.HasValue)
            {
                setDefaultValue = false;
            }

            CanDefineKnitInRepetionWidth = false;
            CanDefineKnitInMoveRowOffset = false;

            // No element or no region leaves both flags false and the width list untouched.
            var knitIn = GetKnittingElementByKeyOrId(knitInKe);
            var region = knitIn?.KnittingElementRegionViewModels.FirstOrDefault();

            if (region != null)
            {
                var elementKnitInOutInfoViewModel = region.KnittingElementKnitInOutInfoViewModel;

                // Besitzt das Element bei einsticken eine Versatzelemenet
                CanDefineKnitInRepetionWidth = elementKnitInOutInfoViewModel.RepetitionsWidth != null && elementKnitInOutInfoViewModel.RepetitionsWidth.Any();

                // Verfügt das Knotenbildungselement über ein Attribut um den Which offset in separate Reihe zu setzen
                CanDefineKnitInMoveRowOffset = elementKnitInOutInfoViewModel.HasAttributeInSeparateRow;

                // Weitere Werte aus dem Knotenbildungselement setzen
                if (CanDefineKnitInRepetionWidth && elementKnitInOutInfoViewModel.RepetitionsWidth != null)
                {
                    var hasChange = false;

                    // Fehlenden Wert finden
                    foreach (var width in elementKnitInOutInfoViewModel.RepetitionsWidth)
                    {
                        // Stops at the first element width that no list entry carries.
                        hasChange = !KnitInRepetionValues.Any(itm => itm.Value == width);
                        if (hasChange)
                        {
                            break;
                        }
                    }

                    // - 1, da der last entry eine Info repästentierende BriefcasenItem
                    // Gibt es zusätzliche Längen bei den Elementen
                    if (KnitInRepetionValues.Count - 1 != elementKnitInOutInfoViewModel.RepetitionsWidth.Count())
                    {
                        hasChange = true;
                    }

                    if (hasChange)
                    {
                        // Refilled in place so the bound list instance stays the same.
                        KnitInRepetionValues.Clear();
                        foreach (var width in elementKnitInOutInfoViewModel.RepetitionsWidth)
                        {
                            KnitInRepetionValues.Add(
                                new ComboBoxHelperItemViewModel((short)width)
                                    {
                                        TranslationText = width.ToString(), 
                                        HasValue = true
                                    });
                        }

                        // The empty entry goes last, which the count check above relies on.
                        KnitInRepetionValues.Add(
                            new ComboBoxHelperItemViewModel(null)
                                {
                                    IconResource = "DeleteAttribute16",
                                    TranslationKey = "KnittingElementSelector_Default",
                                    IsEmpty = true
                                });

                        // Both the list and the selected width are re-announced.
                        OnPropertyChanged(() => ItemsKnitInRepetion);
                        OnPropertyChanged(() => KnittingElementKnitInRepetionWidth);
                    }

                    if (setDefaultValue)
                    {
                        // Seeding sits inside the width branch, so an element with the
                        // separate-row attribute but no widths gets no row offset here.
                        if (CanDefineKnitInMoveRowOffset)
                        {
                            KnittingElementKnitInMoveRowOffset = 1;
                        }

                        if (CanDefineKnitInRepetionWidth && elementKnitInOutInfoViewModel.RepetitionsWidth != null)
                        {
                            // Smallest width, e.g. {4, 2, 6} seeds 2.
                            KnittingElementKnitInRepetionWidth = (short?)elementKnitInOutInfoViewModel.RepetitionsWidth.Min();
                        }
                    }
                }
            }
        }

        private void UpdateKnitOutRepetition(bool setDefaultValue = false)
        {
            // Knotenbildungelement beim Ausstricken
            var knitOutKe = GetKeValueWithInheritance(p => p.KnitOutKnittingElement);
            if (!KnitOutKnittingElement.HasValue)
            {
                setDefaultValue = false;
            }

            CanDefineKnitOutRepetionWidth = false;
            CanDefineKnitOutMoveRowOffset = false;

            var knitOut = GetKnittingElementByKeyOrId(knitOutKe);
            var region = knitOut?.KnittingElementRegionViewModels.FirstOrDefault();

            if (region != null)
            {
                var elementKnitInOutInfoViewModel = region.KnittingElementKnitInOutInfoViewModel;

                // Besitzt das Element bei einsticken eine Versatzelemenet
                CanDefineKnitOutRepetionWidth = elementKnitInOutInfoViewModel.RepetitionsWidth != null && elementKnitInOutInfoViewModel.RepetitionsWidth.Any();

                // Verfügt das Knotenbildungselement über ein Attribut um den Which offset in separate Reihe zu setzen
                CanDefineKnitOutMoveRowOffset = elementKnitInOutInfoViewModel.HasAttributeInSeparateRow;

                // Weitere Werte aus dem Knotenbildungselement setzen
                if (CanDefineKnitOutRepetionWidth)
                {
                    var hasChange = false;

                    // Fehlenden Wert finden
                    foreach (var width in elementKnitInOutInfoViewModel.RepetitionsWidth)
                    {
                        hasChange = !KnitOutRepetionValues.Any(itm => itm.Value == width);
                        if (hasChange)
                        {
                            break;
                        }
                    }

                    // - 1, da der last entry eine Info repästentierende BriefcasenItem
                    // Gibt es zusätzliche Längen bei den Elementen
                    if (KnitOutRepetionValues.Count - 1 != elementKnitInOutInfoViewModel.RepetitionsWidth.Count())
                    {
                        hasChange = true;
                    }

                    if (hasChange)
                    {
                        KnitOutRepetionValues.Clear();
                        foreach (var width in elementKnitInOutInfoViewModel.RepetitionsWidth)
                        {
                            KnitOutRepetionValues.Add(
                                new ComboBoxHelperItemViewModel((short)width)
                                    {
                                        TranslationText = width.ToString(), 
                                        HasValue = true
                                    });
                        }

                        KnitOutRepetionValues.Add(
                            new ComboBoxHelperItemViewModel(null)
                                {
                                    IconResource = "DeleteAttribute16",
                                    TranslationKey = "KnittingElementSelector_Default",
                                    IsEmpty = true
                                });

                        OnPropertyChanged(() => ItemsKnitOutRepetion);
                        OnPropertyChanged(() => KnittingElementKnitOutRepetionWidth);
                    }
                }

                // Unlike the knit-in variant, seeding sits outside the width branch, so the row
                // offset of 1 is set even for an element without widths.
                if (setDefaultValue)
                {
                    if (CanDefineKnitOutMoveRowOffset)
                    {
                        KnittingElementKnitOutMoveRowOffset = 1;
                    }

                    if (CanDefineKnitOutRepetionWidth)
                    {
                        // Smallest width of the element, as on the knit-in side.
                        KnittingElementKnitOutRepetionWidth = (short?)elementKnitInOutInfoViewModel.RepetitionsWidth.Min();
                    }
                }
            }
        }

        private void UpdateKnittingElementSelector()
        {
            // Refreshes the inherited default of all eight selectors on rows other than the
            // default that have an ancestor, then shows each row's own value in its selector.
            if (!IsDefault && AncestorItem != null)
            {
                SetDefaultValue(BindingBeginKnittingElementSelector, p => p.BindingBeginKnittingElement);
                SetDefaultValue(BindingEndKnittingElementSelector, p => p.BindingEndKnittingElement);
                SetDefaultValue(BindingLeftKnittingElementSelector, p => p.BindingLeftKnittingElement);
                SetDefaultValue(BindingRightKnittingElementSelector, p => p.BindingRightKnittingElement);
                SetDefaultValue(BorderCorrectingLeftKnittingElementSelector, p => p.BorderCorrectingLeftKnittingElement);
                SetDefaultValue(BorderCorrectingRightKnittingElementSelector, p => p.BorderCorrectingRightKnittingElement);
                SetDefaultValue(KnitInKnittingElementSelector, p => p.KnitInKnittingElement);
                SetDefaultValue(KnitOutKnittingElementSelector, p => p.KnitOutKnittingElement);
            }

            // Own values are set after the defaults have been refreshed.
            BindingBeginKnittingElementSelector.KeyOrId = BindingBeginKnittingElement;
            BindingEndKnittingElementSelector.KeyOrId = BindingEndKnittingElement;
            BindingLeftKnittingElementSelector.KeyOrId = BindingLeftKnittingElement;
            BindingRightKnittingElementSelector.KeyOrId = BindingRightKnittingElement;
            BorderCorrectingLeftKnittingElementSelector.KeyOrId = BorderCorrectingLeftKnittingElement;
            BorderCorrectingRightKnittingElementSelector.KeyOrId = BorderCorrectingRightKnittingElement;
            KnitInKnittingElementSelector.KeyOrId = KnitInKnittingElement;
            KnitOutKnittingElementSelector.KeyOrId = KnitOutKnittingElement;
        }

        #endregion
    }
}
