/*
 * Wraps one row of the yarn carrier table for data binding. Getters read from the read-only row.
 * Setters write through the writable row, push it back with ApplyItemToData and then raise change
 * notification; whenever the row is in use, ApplyItemToData also has the region service re-check
 * yarn carrier dependencies in the owning pattern. Some values are derived from several columns:
 * the effective color (yarn color before technic color), the matching entry of the shared
 * yarn-to-color assignment view model, a name and number based on the other used carriers on the
 * same track, and translated type names and icons from a static lookup list. UpdateDataItem
 * reloads the row by key and refreshes every binding, and OnLanguageChanged refreshes the
 * translated type name.
 */
using Lanvemex.Components.Data;
using Lanvemex.Components.Data.PatternData.Machine;
using Lanvemex.Components.Data.PatternData.Tables;
using Lanvemex.Components.UI.Services;
using Lanvemex.ExtensionMethods;
using Lanvemex.Translation;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;

namespace Lanvemex.Components.ViewModelFactory
{
    public class YcItemViewModel : TableRepositoryItem<ITableYc>, IYcItemViewModel
    {
        /// <summary>
        /// YcViewModel passes the same assignment view model to every item it creates. It is null
        /// when the pattern has no yarn-to-color assignment table.
        /// </summary>
        public YcItemViewModel(ITableYc table, ITableItemYc tableItem, IYarnToColorAssignmentViewModel yarnToColorAssignmentViewModel)
            : base(table, tableItem)
        {
            this.yarnToColorAssignmentViewModel = yarnToColorAssignmentViewModel;
        }

        /// <summary>
        /// Gives the carrier's effective color: the yarn color whenever it differs from
        /// Key16.Empty, otherwise the technic color. For example, with no yarn color assigned and
        /// technic color K, the result is K. It is computed on every read, so it has no
        /// notification of its own.
        /// </summary>
        public Key16 AssignedColor => !AssignedYarnColor.Equals(Key16.Empty)
                                       ? AssignedYarnColor
                                       : AssignedTechnicColor;

        public IYarnToColorAssignmentItemViewModel SelectedYarnToColorAssignmentItem
        {
            get
            {
                // The `as` cast yields null when the assignment view model is missing or is not a
                // repository, and the null-conditional below then returns null instead of
                // throwing.
                var list = yarnToColorAssignmentViewModel as IRepository<IYarnToColorAssignmentItemViewModel>;
                // Compares the inner Key of each entry with that of AssignedColor. The first match
                // wins, and no match returns null.
                return list?.Items.FirstOrDefault(itm => itm.Key.Key == AssignedColor.Key);
            }
        }

        /// <summary>
        /// Joins the track number with the enum member's name as ToString renders it, with no
        /// separator; track 3 gives "3" followed by that name.
        /// </summary>
        public string TrackBasePosition => Track + BasePosition.ToString();

        #region IYcItemViewModel

        #region ITableItemYc´s

        public Key16 AssignedTechnicColor
        {
            get { return Item.AssignedTechnicColor; }
            set
            {
                // Every writable property follows this pattern. An unchanged value returns at
                // once, so there is no table write, no dependency check and no notification.
                // Otherwise the value goes through the writable row, ApplyItemToData stores it,
                // and the change is announced only after that, so listeners read data that is
                // already applied.
                if (AssignedTechnicColor.Equals(value)) return;
                ItemRw.AssignedTechnicColor = value;
                ApplyItemToData();
                OnAutoPropertyChanged();
            }
        }

        public bool PrecisionRight
        {
            get { return Item.PrecisionRight; }
            set
            {
                if (PrecisionRight == value) return;
                ItemRw.PrecisionRight = value;
                ApplyItemToData();
                OnAutoPropertyChanged();
            }
        }

        public Key16 TechnicColorPreset
        {
            get { return Item.TechnicColorPreset; }
            set
            {
                if (TechnicColorPreset.Equals(value)) return;
                ItemRw.TechnicColorPreset = value;
                ApplyItemToData();
                OnAutoPropertyChanged();
            }
        }

        public Key16 AssignedYarnColor
        {
            get { return Item.AssignedYarnColor; }
            set
            {
                if (AssignedYarnColor.Equals(value)) return;
                ItemRw.AssignedYarnColor = value;
                ApplyItemToData();
                OnAutoPropertyChanged();
            }
        }

        public ITableItemYcEnums.Baseposition BasePosition
        {
            get { return Item.BasePosition; }
            set
            {
                if (BasePosition == value) return;
                ItemRw.BasePosition = value;
                ApplyItemToData();
                OnAutoPropertyChanged();
            }
        }

        public ITableItemYcEnums.Baseposition BasePositionSEN2
        {
            get { return Item.BasePositionSEN2; }
            set
            {
                if (BasePositionSEN2 == value) return;
                ItemRw.BasePositionSEN2 = value;
                ApplyItemToData();
                OnAutoPropertyChanged();
            }
        }

        public ITableItemYcEnums.Baseposition BasePositionSEN3
        {
            get { return Item.BasePositionSEN3; }
            set
            {
                if (BasePositionSEN3 == value) return;
                ItemRw.BasePositionSEN3 = value;
                ApplyItemToData();
                OnAutoPropertyChanged();
            }
        }

        public ITableItemYcEnums.Baseposition BasePositionSEN4
        {
            get { return Item.BasePositionSEN4; }
            set
            {
                if (BasePositionSEN4 == value) return;
                ItemRw.BasePositionSEN4 = value;
                ApplyItemToData();
                OnAutoPropertyChanged();
            }
        }

        /// <summary>
        /// This property has no setter. It changes only through SetTypeAndCabinetWidth together
        /// with YarnCarrierType.
        /// </summary>
        public int CabinetWidth => Item.CabinetWidth;

        public short EngagingWidthLeft
        {
            get { return Item.EngagingWidthLeft; }
            set
            {
                if (EngagingWidthLeft == value) return;
                ItemRw.EngagingWidthLeft = value;
                ApplyItemToData();
                OnAutoPropertyChanged();
            }
        }

        public short EngagingWidthRight
        {
            get { return Item.EngagingWidthRight; }
            set
            {
                if (EngagingWidthRight == value) return;
                ItemRw.EngagingWidthRight = value;
                ApplyItemToData();
                OnAutoPropertyChanged();
            }
        }

        public bool HasSubColors
        {
            get { return Item.HasSubColors; }
            set
            {
                if (HasSubColors == value) return;
                ItemRw.HasSubColors = value;
                ApplyItemToData();
                OnAutoPropertyChanged();
            }
        }

        public bool IsFloatFFtransition
        {
            get { return Item.IsFloatFFtransition; }
            set
            {
                if (IsFloatFFtransition == value) return;
                ItemRw.IsFloatFFtransition = value;
                ApplyItemToData();
                OnAutoPropertyChanged();
            }
        }

        public short DefaultId
        {
            get { return Item.DefaultId; }
            set
            {
                if (DefaultId == value) return;
                ItemRw.DefaultId = value;
                ApplyItemToData();
                OnAutoPropertyChanged();
            }
        }

        public short ActualId
        {
            get { return Item.ActualId; }
            set
            {
                if (ActualId == value) return;
                ItemRw.ActualId = value;
                ApplyItemToData();
                OnAutoPropertyChanged();
            }
        }

        public bool IsForceUseForMachine
        {
            get { return Item.IsForceUseForMachine; }
            set
            {
                if (IsForceUseForMachine == value) return;
                ItemRw.IsForceUseForMachine = value;
                ApplyItemToData();
                OnAutoPropertyChanged();
            }
        }

        public bool IsFromSintralFunction
        {
            get { return Item.IsFromSintralFunction; }
            set
            {
                if (IsFromSintralFunction == value) return;
                ItemRw.IsFromSintralFunction = value;
                ApplyItemToData();
                OnAutoPropertyChanged();
            }
        }

        public bool IsFullyFashionBasePosition
        {
            get { return Item.IsFullyFashionBasePosition; }
            set
            {
                if (IsFullyFashionBasePosition == value) return;
                ItemRw.IsFullyFashionBasePosition = value;
                ApplyItemToData();
                OnAutoPropertyChanged();
            }
        }

        public bool IsKnitInBeforeStart
        {
            get { return Item.IsKnitInBeforeStart; }
            set
            {
                if (IsKnitInBeforeStart == value) return;
                ItemRw.IsKnitInBeforeStart = value;
                ApplyItemToData();
                OnAutoPropertyChanged();
            }
        }

        public bool IsKnitInOppositeSide
        {
            get { return Item.IsKnitInOppositeSide; }
            set
            {
                if (IsKnitInOppositeSide == value) return;
                ItemRw.IsKnitInOppositeSide = value;
                ApplyItemToData();
                OnAutoPropertyChanged();
            }
        }

        public bool IsValidForCurrentMachine
        {
            get { return Item.IsValidForCurrentMachine; }
            set
            {
                if (IsValidForCurrentMachine == value) return;
                ItemRw.IsValidForCurrentMachine = value;
                ApplyItemToData();
                OnAutoPropertyChanged();
            }
        }

        public ITableItemYcEnums.KnitInSetting KnitSetting
        {
            get { return Item.KnitSetting; }
            set
            {
                if (KnitSetting == value) return;
                ItemRw.KnitSetting = value;
                ApplyItemToData();
                OnAutoPropertyChanged();
            }
        }

        public byte LeftHomePos
        {
            get { return Item.LeftHomePos; }
            set
            {
                if (LeftHomePos == value) return;
                ItemRw.LeftHomePos = value;
                ApplyItemToData();
                OnAutoPropertyChanged();
            }
        }

        public short NCCValue
        {
            get { return Item.NCCValue; }
            set
            {
                if (NCCValue == value) return;
                ItemRw.NCCValue = value;
                ApplyItemToData();
                OnAutoPropertyChanged();
            }
        }

        public Key16 OriginalYcOrMagazinColor
        {
            get { return Item.OriginalYcOrMagazinColor; }
            set
            {
                if (OriginalYcOrMagazinColor.Equals(value)) return;
                ItemRw.OriginalYcOrMagazinColor = value;
                ApplyItemToData();
                OnAutoPropertyChanged();
            }
        }

        public byte RailInSEN2
        {
            get { return Item.RailInSEN2; }
            set
            {
                if (RailInSEN2 == value) return;
                ItemRw.RailInSEN2 = value;
                ApplyItemToData();
                OnAutoPropertyChanged();
            }
        }

        public byte RailInSEN3
        {
            get { return Item.RailInSEN3; }
            set
            {
                if (RailInSEN3 == value) return;
                ItemRw.RailInSEN3 = value;
                ApplyItemToData();
                OnAutoPropertyChanged();
            }
        }

        public byte RailInSEN4
        {
            get { return Item.RailInSEN4; }
            set
            {
                if (RailInSEN4 == value) return;
                ItemRw.RailInSEN4 = value;
                ApplyItemToData();
                OnAutoPropertyChanged();
            }
        }

        public byte RightHomePos
        {
            get { return Item.RightHomePos; }
            set
            {
                if (RightHomePos == value) return;
                ItemRw.RightHomePos = value;
                ApplyItemToData();
                OnAutoPropertyChanged();
            }
        }

        /// <summary>
        /// This property is read-only. GetYarnCarrierName uses it to group carriers and as the
        /// leading part of the name and number.
        /// </summary>
        public byte Track => Item.Track;

        public YcType YarnCarrierType => Item.YarnCarrierType;

        public string YarnCarrierTypeIcon
        {
            // First throws InvalidOperationException when the type is missing from
            // YarnCarrierTypeInfos. InlayThread yields an empty icon key.
            get { return YarnCarrierTypeInfos.First(itm => itm.YcType == YarnCarrierType).IconKey; }
        }

        public string YarnCarrierTypeName
        {
            // The key is resolved in the current language, so OnLanguageChanged re-raises this
            // property. The same First lookup throws for a type that is not in the list.
            get { return TranslationManager.Translation[YarnCarrierTypeInfos.First(itm => itm.YcType == YarnCarrierType).TranslationKey].ToString(); }
        }

        public char? YarnType
        {
            get { return Item.YarnType; }
            set
            {
                // Nullable equality treats two nulls as equal, so setting null on a null value is
                // not a change.
                if (YarnType == value) return;
                ItemRw.YarnType = value;
                ApplyItemToData();
                OnAutoPropertyChanged();
            }
        }

        #endregion ITableItemYc´s
        #endregion IYcItemViewModel

        public new ITableItemYc Item
        {
            // The explicit cast throws InvalidCastException if the base holds an item of another
            // type. The setter stores into the base, so Item and base.Item always refer to the
            // same object.
            get { return (ITableItemYc)base.Item; }
            set { base.Item = value; }
        }

        /// <summary>
        /// `as` returns null when the current row lacks the writable interface. Every setter and
        /// every Set and Reset method dereferences it, so they all need a writable row.
        /// </summary>
        protected new ITableItemYcRw ItemRw => base.ItemRw as ITableItemYcRw;

        #region Methods

        #region Overrides

        public override void OnLanguageChanged()
        {
            base.OnLanguageChanged();
            // Only the type name depends on language. The icon key is not re-raised.
            OnPropertyChanged(() => YarnCarrierTypeName);
        }

        public override void UpdateDataItem()
        {
            // Replaces the cached row with the table's current row for this key. All properties
            // are then announced, because any column may have changed, including read-only ones
            // such as Track and CabinetWidth.
            Item = Table.Get(Key);
            OnAllPropertiesChanged();
        }

        #endregion Overrides

        public string GetYarnCarrierName(out int number)
        {
            // Occupancy flags are indexed by base position. Base position values must stay below
            // 20 or the indexing below throws.
            var tmpArray = new byte[20];
            string rtVal = null;

            // Marks each base position used by a carrier on the same track. This item is marked
            // too when it is used, but only positions before its own are counted below.
            foreach (var ycItem in Table.Where(e => (e.Track == Track) && e.IsUsed))
            {
                tmpArray[(int)ycItem.BasePosition] = 1;
            }
            // The rank on the track is 1 plus the number of occupied positions strictly before
            // this carrier's position. Example: track 2 has used carriers at positions 0, 1 and 3,
            // and this one is at 3; two earlier positions are occupied, so the rank is 3.
            var newBasePosition = 1;
            for (var i = 0; i < (int)BasePosition; i++)
            {
                if (tmpArray[i] != 0)
                {
                    newBasePosition++;
                }
            }

            // Each track counts four slots. For the example above, (2 - 1) * 4 + 3 = 7.
            number = (Track - 1) * 4 + newBasePosition;

            // Ranks 1 to 4 map to the suffixes A to D, so the example gives "Y-2C". A rank above 4
            // leaves the returned name null, while number is still set.
            if (newBasePosition == 1)
            {
                rtVal = string.Format("Y-{0}A", Track);
            }

            if (newBasePosition == 2)
            {
                rtVal = string.Format("Y-{0}B", Track);
            }

            if (newBasePosition == 3)
            {
                rtVal = string.Format("Y-{0}C", Track);
            }

            if (newBasePosition == 4)
            {
                rtVal = string.Format("Y-{0}D", Track);
            }

            return rtVal;
        }

        /// <summary>
        /// Don't use it.
        /// </summary>
        [Obsolete("Don't use it.")]
        [EditorBrowsable(EditorBrowsableState.Never)]
        public void AddUsedInRegion(Guid region)
        {
            // Region membership is only read here, through IsUsedInRegion and GetUsedRegionIds.
            // The edit methods all throw NotSupportedException.
            throw new NotSupportedException();
        }

        /// <summary>
        /// Don't use it.
        /// </summary>
        [Obsolete("Don't use it.")]
        [EditorBrowsable(EditorBrowsableState.Never)]
        public IEnumerable<Guid> GetUsedRegionIds() => Item.GetUsedRegionIds();

        /// <summary>
        /// The stepper settings come in three pairs, for backward, forward and tail. Each pair is a
        /// track number and a base position, and all use the same setter pattern.
        /// </summary>
        public byte BackwardStepperYgTrackNo
        {
            get { return Item.BackwardStepperYgTrackNo; }
            set
            {
                if (BackwardStepperYgTrackNo == value) return;
                ItemRw.BackwardStepperYgTrackNo = value;
                ApplyItemToData();
                OnAutoPropertyChanged();
            }
        }

        public ITableItemYcEnums.Baseposition BackwardStepperBaseposition
        {
            get { return Item.BackwardStepperBaseposition; }
            set
            {
                if (BackwardStepperBaseposition == value) return;
                ItemRw.BackwardStepperBaseposition = value;
                ApplyItemToData();
                OnAutoPropertyChanged();
            }
        }

        public byte ForwardStepperYgTrackNo
        {
            get { return Item.ForwardStepperYgTrackNo; }
            set
            {
                if (ForwardStepperYgTrackNo == value) return;
                ItemRw.ForwardStepperYgTrackNo = value;
                ApplyItemToData();
                OnAutoPropertyChanged();
            }
        }

        public ITableItemYcEnums.Baseposition ForwardStepperBaseposition
        {
            get { return Item.ForwardStepperBaseposition; }
            set
            {
                if (ForwardStepperBaseposition == value) return;
                ItemRw.ForwardStepperBaseposition = value;
                ApplyItemToData();
                OnAutoPropertyChanged();
            }
        }

        public byte TailStepperYgTrackNo
        {
            get { return Item.TailStepperYgTrackNo; }
            set
            {
                if (TailStepperYgTrackNo == value) return;
                ItemRw.TailStepperYgTrackNo = value;
                ApplyItemToData();
                OnAutoPropertyChanged();
            }
        }

        public ITableItemYcEnums.Baseposition TailStepperBaseposition
        {
            get { return Item.TailStepperBaseposition; }
            set
            {
                if (TailStepperBaseposition == value) return;
                ItemRw.TailStepperBaseposition = value;
                ApplyItemToData();
                OnAutoPropertyChanged();
            }
        }

        public Key16 MachineCoordinates
        {
            get { return Item.MachineCoordinates; }
            set
            {
                if (MachineCoordinates == value) return;
                ItemRw.MachineCoordinates = value;
                ApplyItemToData();
                OnAutoPropertyChanged();
            }
        }

        public bool DoNotMove
        {
            // The getter reads through ItemRw rather than Item, so even reading this property
            // needs a writable row.
            get { return ItemRw.DoNotMove; }
            set
            {
                if (DoNotMove == value) return;
                ItemRw.DoNotMove = value;
                ApplyItemToData();
                OnAutoPropertyChanged();
            }
        }

        public void SetAdditionalYgYarnCarriersMask(YcType ycType, int mask)
        {
            // These bulk operations delegate to the writable row and store it, but they raise no
            // property notification. Bindings refresh only when notification is raised elsewhere,
            // for example by UpdateDataItem.
            ItemRw.SetAdditionalYgYarnCarriersMask(ycType, mask);
            ApplyItemToData();
        }

        public void ResetStepperData()
        {
            ItemRw.ResetStepperData();
            ApplyItemToData();
        }

        public void ResetTrackData()
        {
            ItemRw.ResetTrackData();
            ApplyItemToData();
        }

        public bool IsUsedInRegion(Guid region)
        {
            return Item.IsUsedInRegion(region);
        }

        /// <summary>
        /// Don't use it.
        /// </summary>
        [Obsolete("Don't use it.")]
        [EditorBrowsable(EditorBrowsableState.Never)]
        public void RemoveAllUsedInRegion()
        {
            throw new NotSupportedException();
        }

        /// <summary>
        /// Don't use it.
        /// </summary>
        [Obsolete("Don't use it.")]
        [EditorBrowsable(EditorBrowsableState.Never)]
        public void RemoveUsedInRegion(Guid region)
        {
            throw new NotSupportedException();
        }

        /// <summary>
        /// Don't use it.
        /// </summary>
        [Obsolete("Don't use it.")]
        [EditorBrowsable(EditorBrowsableState.Never)]
        public void Reset()
        {
            throw new NotSupportedException();
        }

        [Obsolete("Don't use it.")]
        [EditorBrowsable(EditorBrowsableState.Never)]
        public void SetTypeAndCabinetWidth(YcType type, Int32 cabWidth)
        {
            // This is the only way shown to change YarnCarrierType and CabinetWidth, which have no
            // setters of their own.
            ItemRw.SetTypeAndCabinetWidth(type, cabWidth);
            ApplyItemToData();
        }

        public void SetYernRate(YcType standardType, int yernRate)
        {
            ItemRw.SetYernRate(standardType, yernRate);
            ApplyItemToData();
        }

        protected override void ApplyItemToData(Key16? newKey = null)
        {
            // The base call runs first, so the dependency check below sees the row after the base
            // has applied it.
            base.ApplyItemToData(newKey);

            // Unused carriers skip the check. The service is resolved on each call. The owning
            // pattern comes from Table.Presenter, and the `as` cast passes null when the presenter
            // is not pattern data. Only this row's key is checked.
            if (IsUsed)
            {
                var applicationService = DependencyInjectionFactory.GetInstance<IApplicationService>();
                applicationService.RegionService.CheckYcDependencies(Table.Presenter as Data.PatternData.Pattern.IPatternData, new List<Key16>() { Key });
            }
        }

        #endregion Methods

        #region privates

        /// <summary>
        /// Maps each carrier type to its translation key and icon key. Both lookups use First, so
        /// every type a row can hold needs an entry here. Several types share an icon, for example
        /// the three intarsia types.
        /// </summary>
        private static readonly List<YarnCarrierTypeUiData> YarnCarrierTypeInfos = new List<YarnCarrierTypeUiData>
        {
            new YarnCarrierTypeUiData(YcType.Automatic, "YarnCarrierDialog_ComboBox_YarnCarrierTypeAutomatic", "YarnCarrierAutomatic16"),
            new YarnCarrierTypeUiData(YcType.Normal, "YarnCarrierDialog_ComboBox_YarnCarrierTypeNormal", "YarnCarrierNormal16"),
            new YarnCarrierTypeUiData(YcType.Intarsia1, "YarnCarrierDialog_ComboBox_YarnCarrierTypeIntarsia1", "YarnCarrierIntarsia16"),
            new YarnCarrierTypeUiData(YcType.Intarsia2, "YarnCarrierDialog_ComboBox_YarnCarrierTypeIntarsia2", "YarnCarrierIntarsia16"),
            new YarnCarrierTypeUiData(YcType.PlatingDoubleArms, "YarnCarrierDialog_ComboBox_YarnCarrierTypePlatingDoubleArms", "YarnCarrierDoubleBow16"),
            new YarnCarrierTypeUiData(YcType.PlatingDoubleEylet, "YarnCarrierDialog_ComboBox_YarnCarrierTypePlatingDoubleEylet", "YarnCarrierDoubleEyed16"),
            new YarnCarrierTypeUiData(YcType.UPlusMinus, "YarnCarrierDialog_ComboBox_YarnCarrierTypeUPlusMinus", "YarnCarrierTypeU16"),
            new YarnCarrierTypeUiData(YcType.Normal2, "YarnCarrierDialog_ComboBox_YarnCarrierTypeNormal2", "YarnCarrierNormal2PlusMinus16"),
            new YarnCarrierTypeUiData(YcType.Autarkic, "YarnCarrierDialog_ComboBox_YarnCarrierTypeAutarkic", "YarnCarrierAutarc16"),
            new YarnCarrierTypeUiData(YcType.NormalRadial, "YarnCarrierDialog_ComboBox_YarnCarrierTypeNormalRadial", "YarnCarrierNormal16"),
            new YarnCarrierTypeUiData(YcType.IntarsiaRadial, "YarnCarrierDialog_ComboBox_YarnCarrierTypeIntarsiaRadial", "YarnCarrierIntarsia16"),
            new YarnCarrierTypeUiData(YcType.InlayThread, "YarnCarrierDialog_ComboBox_YarnCarrierTypeInlayThread", string.Empty)
        };

        /// <summary>
        /// Shared by all items of one YcViewModel, and null when there is no assignment table;
        /// SelectedYarnToColorAssignmentItem handles the null case.
        /// </summary>
        private readonly IYarnToColorAssignmentViewModel yarnToColorAssignmentViewModel;

        private struct YarnCarrierTypeUiData
        {
            /// <summary>
            /// Chaining to this() zero-initialises the struct first, which lets the constructor
            /// assign through the auto-property setters.
            /// </summary>
            public YarnCarrierTypeUiData(YcType ycType, string translation, string icon) : this()
            {
                YcType = ycType;
                TranslationKey = translation;
                IconKey = icon;
            }

            public string IconKey { get; private set; }
            public string TranslationKey { get; private set; }
            public YcType YcType { get; private set; }
        }

        #endregion privates
    }
}
