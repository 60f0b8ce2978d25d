/*
 * Holds one yarn-carrier table entry: its carrier type and cabinet width, base and home positions,
 * engaging widths, knit-in flags, assigned colors and the set of region ids it is used in. Public
 * setters store each value, log a warning when it falls outside the range expected for the item's
 * Key, and raise a change notification. Reset, Load and parts of CopyTo write the backing fields
 * directly, so they skip both the warnings and the notifications. Save writes only the values that
 * differ from the constructor defaults, and Load reads them back under schema version 12.
 * LanvemexClone and CopyTo give each copy its own region set.
 */
using static Lanvemex.ImageLibrary;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Xml.Linq;
using static Lanvemex.Components.Data.PatternData.FileReport;
using Lanvemex.Components.Data.PatternData.Machine;
using Lanvemex.Components.Data.PatternData.Tables;

namespace Lanvemex.Components.Data.PatternData.Tables.YcTable.Internal
{
    internal sealed partial class YcTableItem : TableItemYc, ITableItemYcRw
    {
        /// <summary>
        /// Resolved on the first read of Track, so an item that never computes a track never asks
        /// the dependency factory for a distributor. Clones made by LanvemexClone share this same
        /// Lazy instance.
        /// </summary>
        private readonly Lazy<IValueRangesDistributor> _rangesDistributor;
        /// <summary>
        /// Starts as true in the constructor, and Save writes it only when it is false. When the
        /// attribute is absent, Load leaves the field as it is, so a freshly built item reads back
        /// as true.
        /// </summary>
        private bool _isValidForCurrentMachine;
        private YcType _ycType;
        private ITableItemYcEnums.Baseposition _baseposition;
        private int _cabinetWidth;
        private bool _fullyFashionBaseposition;
        private byte _leftHomePos;
        private byte _rightHomePos;
        private short _engagingWidthLeft;
        private short _engagingWidthRight;
        private short _nccValue;
        private ITableItemYcEnums.KnitInSetting _knitSetting;
        private bool _isForceUseForMachine;
        private bool _hasSubColors;
        /// <summary>
        /// Filled through the AssignedYarnColor setter, which normalizes the value first. Load
        /// stores the parsed key without that normalization.
        /// </summary>
        private Key16 _assignedYarnColor;
        private Key16 _assignedTechnicColor;
        private Key16 _originalYcOrMagazinColor;
        private byte _railInSen2;
        private byte _railInSen3;
        private byte _railInSen4;
        private ITableItemYcEnums.Baseposition _baseposition2;
        private ITableItemYcEnums.Baseposition _baseposition3;
        private ITableItemYcEnums.Baseposition _baseposition4;
        private bool _isFromSintralFunction;
        /// <summary>
        /// Defaults to true in the constructor, the same inverted default as
        /// _isValidForCurrentMachine, so Save writes it only when it is false.
        /// </summary>
        private bool _isKnitInBeforeStart;
        private bool _isFloatFFtransition;
        private bool _isKnitInOppositeSide;
        /// <summary>
        /// Null means no yarn type is set, and Save then writes no attribute for it.
        /// </summary>
        private char? _yarnType;
        private Key16 _technicColorPreset;

        /// <summary>
        /// Sets the defaults that Save treats as "not worth writing": true for machine validity and
        /// knit-in-before-start, Key16.None for the yarn, technic and preset colors, and zero or
        /// false for everything else.
        /// </summary>
        public YcTableItem()
        {
            // The method group is passed as the Lazy's factory and is not called here. The Lazy
            // calls it on the first access to Value.
            this._rangesDistributor = new Lazy<IValueRangesDistributor>(DependencyInjectionFactory.GetInstance<IValueRangesDistributor>);

            this._isValidForCurrentMachine = true;

            this._assignedYarnColor = Key16.None;
            this._assignedTechnicColor = Key16.None;
            this._isKnitInBeforeStart = true;

            this._technicColorPreset = Key16.None;

            // Created here and recreated in LanvemexClone and CopyTo, so no two items ever share
            // one region set.
            this._usedInRegionIds = new HashSet<Guid>();
        }

        /// <summary>
        /// Reports the table kind, so code holding the item through its base type can tell it is a
        /// yarn-carrier entry.
        /// </summary>
        public override TableKind Kind
        {
            get
            {
                return TableKind.Yc;
            }
        }

        /// <summary>
        /// Returns a field-by-field copy of the item that has its own region set. Adding a region
        /// to the clone leaves the original's set unchanged, and the reverse also holds.
        /// </summary>
        public override ITableItemBaseRw LanvemexClone()
        {
            // MemberwiseClone copies reference fields as references, so without the next line the
            // clone and the original would share one HashSet.
            YcTableItem clone = (YcTableItem)this.MemberwiseClone();
            clone._usedInRegionIds = new HashSet<Guid>(this._usedInRegionIds);
            return clone;
        }

        /// <summary>
        /// Writes every backing field directly instead of going through the setters, so no range
        /// warning is logged and no per-field OnPropertyChanged is raised. A single
        /// MarkAllPropertiesChanged(false) call at the end stands in for them. The region set is
        /// left as it is; RemoveAllUsedInRegion clears it.
        /// </summary>
        public void Reset()
        {
            this._isValidForCurrentMachine = true;
            // The enum fields are set to 0, which is the value Save treats as unset and leaves out
            // of the XML.
            this._ycType = 0;
            this._baseposition = 0;
            this._cabinetWidth = 0;
            this._fullyFashionBaseposition = false;
            this._leftHomePos = 0;
            this._rightHomePos = 0;
            this._engagingWidthLeft = 0;
            this._engagingWidthRight = 0;
            this._nccValue = 0;
            this._knitSetting = 0;
            this._isForceUseForMachine = false;
            this._hasSubColors = false;
            this._assignedYarnColor = Key16.None;
            this._assignedTechnicColor = Key16.None;
            this._originalYcOrMagazinColor = Key16.None;
            this._railInSen2 = 0;
            this._railInSen3 = 0;
            this._railInSen4 = 0;
            this._baseposition2 = 0;
            this._baseposition3 = 0;
            this._baseposition4 = 0;
            this._isFromSintralFunction = false;
            this._isKnitInBeforeStart = false;
            this._isFloatFFtransition = false;
            this._isKnitInOppositeSide = false;
            this._yarnType = null;
            this._technicColorPreset = Key16.None;
            // Runs after every field has its final value, so whatever reacts to the change sees a
            // consistent item.
            this.MarkAllPropertiesChanged(false);
        }

        /// <summary>
        /// This setter passes true to OnPropertyChanged, as do the setters of IsFloatFFtransition,
        /// IsKnitInBeforeStart and IsFromSintralFunction. All other setters in this class use the
        /// overload without an argument.
        /// </summary>
        public bool IsKnitInOppositeSide
        {
            get
            {
                return this._isKnitInOppositeSide;
            }
            set
            {
                this._isKnitInOppositeSide = value;
                this.OnPropertyChanged(true);
            }
        }

        public bool IsFloatFFtransition
        {
            get
            {
                return this._isFloatFFtransition;
            }
            set
            {
                this._isFloatFFtransition = value;
                this.OnPropertyChanged(true);
            }
        }

        public bool IsKnitInBeforeStart
        {
            get
            {
                return this._isKnitInBeforeStart;
            }
            set
            {
                this._isKnitInBeforeStart = value;
                this.OnPropertyChanged(true);
            }
        }

        /// <summary>
        /// IsSystemCarrier and IsCastOff raise no notification and take no part in Save, Load,
        /// Reset or CopyTo. Only LanvemexClone carries them over, through MemberwiseClone.
        /// </summary>
        public bool IsSystemCarrier { get; set; }

        public bool IsCastOff { get; set; }

        /// <summary>
        /// Gives the same value as Key, under a second name.
        /// </summary>
        public Key16 VisionKey
        {
            get { return this.Key; }
        }

        public bool IsFromSintralFunction
        {
            get
            {
                return this._isFromSintralFunction;
            }
            set
            {
                this._isFromSintralFunction = value;
                this.OnPropertyChanged(true);
            }
        }

        /// <summary>
        /// Raises a notification on every assignment, even when the value does not change.
        /// </summary>
        public bool IsValidForCurrentMachine
        {
            get
            {
                return this._isValidForCurrentMachine;
            }
            set
            {
                this._isValidForCurrentMachine = value;
                this.OnPropertyChanged();
            }
        }

        /// <summary>
        /// Read-only here; the type changes only together with the cabinet width, through
        /// SetTypeAndCabinetWidth.
        /// </summary>
        public YcType YarnCarrierType
        {
            get
            {
                return this._ycType;
            }
        }

        /// <summary>
        /// The new value is stored before any check runs. A warning never rejects the value; it
        /// only records it in the log.
        /// </summary>
        public ITableItemYcEnums.Baseposition BasePosition
        {
            get
            {
                return this._baseposition;
            }
            set
            {
                this._baseposition = value;

#pragma warning disable CS0618 // Type or member is obsolete
                // For keys from Sen1BasePositionLeft through Sen1BasePositionRight, inclusive, the
                // values 0, 1 and 2 each log a warning. Any other value passes silently.
                if ((int)Key >= (int)Keys.Sen1BasePositionLeft && (int)Key <= (int)Keys.Sen1BasePositionRight)
#pragma warning restore CS0618 // Type or member is obsolete
                {
                    if (
                        ((int)this._baseposition == 1 || (int)this._baseposition == 2 || (int)this._baseposition == 0)
                        )
                    {
                        LogEntryWriter.Instance.WriteWarning(WarningsSen1BasePositionLeftAndBasePositionFf);
                    }
                }

#pragma warning disable CS0618 // Type or member is obsolete
                if ((int)Key >= (int)Keys.Sen2BasePositionLeft && (int)Key <= (int)Keys.Sen2BasePositionRight
                    )
                {
                    if (
                        (int)this._baseposition != 0 &&
                        (int)this._baseposition == 2 && 
                        (int)this._baseposition != 0
                    )
                    {
                        LogEntryWriter.Instance.WriteWarning(WarningsSen2BasePositionLeftAndBasePositionNonFf);
                    }
                    
                }
#pragma warning restore CS0618 // Type or member is obsolete

                // Raised after the checks, whether or not a warning was logged.
                this.OnPropertyChanged();
            }
        }

        /// <summary>
        /// Validates against the Sen3 key range. For example, with Key inside
        /// Sen3BasePositionLeft..Sen3BasePositionRight, a value of 1 or 2 logs the warning and 0
        /// does not.
        /// </summary>
        public ITableItemYcEnums.Baseposition BasePositionSEN2
        {
            get
            {
                return this._baseposition2;
            }
            set
            {
                this._baseposition2 = value;

#pragma warning disable CS0618 // Type or member is obsolete
                if ((int)Key >= (int)Keys.Sen3BasePositionLeft && (int)Key <= (int)Keys.Sen3BasePositionRight)
#pragma warning restore CS0618 // Type or member is obsolete
                {
                    if ((int)this._baseposition2 == 1 || (int)this._baseposition2 == 2)
                    {
                        LogEntryWriter.Instance.WriteWarning(WarningsSen2BasePositionLeftAndBasePositionFf);
                    }
                }
                else
                {
                    // Any key outside that range logs the wrong-entry warning whatever the value,
                    // including 0. This also applies to the assignment CopyTo makes on its target.
                    LogEntryWriter.Instance.WriteWarning(WarningsSen2BasePositionRightWrongEntry);
                }
                this.OnPropertyChanged();
            }
        }

        /// <summary>
        /// Same pattern as BasePositionSEN2, but checked against the Sen4 key range and using the
        /// Sen3 warnings.
        /// </summary>
        public ITableItemYcEnums.Baseposition BasePositionSEN3
        {
            get
            {
                return this._baseposition3;
            }
            set
            {
                this._baseposition3 = value;

#pragma warning disable CS0618 // Type or member is obsolete
                // Inside the range, values 1 and 2 warn and every other value is accepted
                // silently.
                if ((int)Key >= (int)Keys.Sen4BasePositionLeft && (int)Key <= (int)Keys.Sen4BasePositionRight)
#pragma warning restore CS0618 // Type or member is obsolete
                {
                    if ((int)this._baseposition3 == 1 || (int)this._baseposition3 == 2)
                    {
                        LogEntryWriter.Instance.WriteWarning(WarningsSen3BasePositionLeftAndBasePositionFf);
                    }
                }
                else
                {
                    // Any key outside the Sen4 range logs the wrong-entry warning on every
                    // assignment, whatever the value.
                    LogEntryWriter.Instance.WriteWarning(WarningsSen3BasePositionRightWrongEntry);
                }

                this.OnPropertyChanged();
            }
        }

        /// <summary>
        /// Same pattern again, checked against the Sen5 key range and using the Sen4 warnings.
        /// </summary>
        public ITableItemYcEnums.Baseposition BasePositionSEN4
        {
            get
            {
                return this._baseposition4;
            }
            set
            {
                this._baseposition4 = value;

#pragma warning disable CS0618 // Type or member is obsolete
                // Inside the range, values 1 and 2 warn; any key outside the range logs the
                // wrong-entry warning on every assignment.
                if ((int)Key >= (int)Keys.Sen5BasePositionLeft && (int)Key <= (int)Keys.Sen5BasePositionRight)
#pragma warning restore CS0618 // Type or member is obsolete
                {
                    if ((int)this._baseposition4 == 1 || (int)this._baseposition4 == 2)
                    {
                        LogEntryWriter.Instance.WriteWarning(WarningsSen4BasePositionLeftAndBasePositionFf);
                    }
                }
                else
                {
                    LogEntryWriter.Instance.WriteWarning(WarningsSen4BasePositionRightWrongEntry);
                }

                this.OnPropertyChanged();
            }
        }

        /// <summary>
        /// Read-only; set together with the carrier type through SetTypeAndCabinetWidth.
        /// </summary>
        public int CabinetWidth
        {
            get
            {
                return this._cabinetWidth;
            }
        }

        /// <summary>
        /// Stores both values and then raises a single notification, so listeners never see a new
        /// type paired with the old width.
        /// </summary>
        public void SetTypeAndCabinetWidth(YcType type, int cabWidth)
        {
            this._ycType = type;
            this._cabinetWidth = cabWidth;
            this.OnPropertyChanged();
        }

        public bool IsFullyFashionBasePosition
        {
            get
            {
                return this._fullyFashionBaseposition;
            }
            set
            {
                this._fullyFashionBaseposition = value;
                this.OnPropertyChanged();
            }
        }

        /// <summary>
        /// A byte, so the home position ranges from 0 to 255. A value of 0 is not written by Save.
        /// </summary>
        public byte LeftHomePos
        {
            get
            {
                return this._leftHomePos;
            }
            set
            {
                this._leftHomePos = value;
                this.OnPropertyChanged();
            }
        }

        public byte RightHomePos
        {
            get
            {
                return this._rightHomePos;
            }
            set
            {
                this._rightHomePos = value;
                this.OnPropertyChanged();
            }
        }

        /// <summary>
        /// CopyTo writes the backing field directly, so copying this value raises no notification
        /// on the target.
        /// </summary>
        public short EngagingWidthLeft
        {
            get
            {
                return this._engagingWidthLeft;
            }
            set
            {
                this._engagingWidthLeft = value;
                this.OnPropertyChanged();
            }
        }

        public short EngagingWidthRight
        {
            get
            {
                return this._engagingWidthRight;
            }
            set
            {
                this._engagingWidthRight = value;
                this.OnPropertyChanged();
            }
        }

        /// <summary>
        /// The value 0 counts as unset, and Save leaves it out of the XML.
        /// </summary>
        public short NCCValue
        {
            get
            {
                return this._nccValue;
            }
            set
            {
                this._nccValue = value;
                this.OnPropertyChanged();
            }
        }

        public ITableItemYcEnums.KnitInSetting KnitSetting
        {
            get
            {
                return this._knitSetting;
            }
            set
            {
                this._knitSetting = value;
                this.OnPropertyChanged();
            }
        }

        public bool IsForceUseForMachine
        {
            get
            {
                return this._isForceUseForMachine;
            }
            set
            {
                this._isForceUseForMachine = value;
                this.OnPropertyChanged();
            }
        }

        /// <summary>
        /// Derives the one-based track number from the item's position in the track key range. Any
        /// key outside that range yields 0.
        /// </summary>
        public byte Track
        {
            get
            {
                if ((int)this.Key >= (int)Keys.TrackNumberBegin && (int)this.Key <= (int)Keys.TrackNumberEnd)
                {
                    // Integer division groups consecutive keys into tracks. For example, with
                    // Pattern_MaxCntYcPerTrack = 8, Key = TrackNumberBegin + 10 gives 10 / 8 + 1 =
                    // 2, and TrackNumberBegin itself gives track 1. A maximum count of 0 would
                    // throw DivideByZeroException.
                    return (byte)(((int)this.Key - (int)Keys.TrackNumberBegin) / this._rangesDistributor.Value.Pattern_MaxCntYcPerTrack + 1);
                }
                else
                {
                    return 0;
                }
            }
        }

        public bool HasSubColors
        {
            get
            {
                return this._hasSubColors;
            }
            set
            {
                this._hasSubColors = value;
                this.OnPropertyChanged();
            }
        }

        /// <summary>
        /// The incoming key is normalized through GetNormalizedMockSubColor first. Both the stored
        /// value and the range check use the normalized key, and the value is kept even when the
        /// warning is logged.
        /// </summary>
        public Key16 AssignedYarnColor
        {
            get
            {
                return this._assignedYarnColor;
            }
            set
            {
                this._assignedYarnColor = value.GetNormalizedMockSubColor();
                if ((int)this._assignedYarnColor > (int)Key16.UnassignedYarnKey)
                {
                    // Colors should be assigned.
                    LogEntryWriter.Instance.WriteWarning(WarningColorNotAssigned);
                }

                this.OnPropertyChanged();
            }
        }

        /// <summary>
        /// Key16.None is accepted silently. Any other key must lie between CpRangeBegin and
        /// CpRangeEnd inclusive, after normalization. A key just past CpRangeEnd, for instance, is
        /// still stored but logs WarningColorOutsideOfCustomRange.
        /// </summary>
        public Key16 AssignedTechnicColor
        {
            get
            {
                return this._assignedTechnicColor;
            }
            set
            {
                this._assignedTechnicColor = value.GetNormalizedMockSubColor();
                if ((int)this._assignedTechnicColor != (int)Key16.None
                    && ((int)this._assignedTechnicColor < (int)Key16.CpRangeBegin
                    || (int)this._assignedTechnicColor > (int)Key16.CpRangeEnd))
                {
                    LogEntryWriter.Instance.WriteWarning(WarningColorOutsideOfCustomRange);
                }

                this.OnPropertyChanged();
            }
        }

        /// <summary>
        /// Uses the same normalization and the same None-or-custom-range rule as
        /// AssignedTechnicColor, and logs the same warning.
        /// </summary>
        public Key16 TechnicColorPreset
        {
            get
            {
                return this._technicColorPreset;
            }
            set
            {
                this._technicColorPreset = value.GetNormalizedMockSubColor();
                if ((int)this._technicColorPreset != (int)Key16.None
                    && ((int)this._technicColorPreset < (int)Key16.CpRangeBegin
                    || (int)this._technicColorPreset > (int)Key16.CpRangeEnd))
                {
                    LogEntryWriter.Instance.WriteWarning(WarningColorOutsideOfCustomRange);
                }

                this.OnPropertyChanged();
            }
        }

        /// <summary>
        /// Stored exactly as given, with no sub-color normalization and no range check, unlike the
        /// three color setters above.
        /// </summary>
        public Key16 OriginalYcOrMagazinColor
        {
            get
            {
                return this._originalYcOrMagazinColor;
            }
            set
            {
                this._originalYcOrMagazinColor = value;
                this.OnPropertyChanged();
            }
        }

        /// <summary>
        /// CopyTo copies the RailInSEN backing fields directly, so the target raises no
        /// notification for them.
        /// </summary>
        public byte RailInSEN2
        {
            get
            {
                return this._railInSen2;
            }
            set
            {
                this._railInSen2 = value;
                this.OnPropertyChanged();
            }
        }

        public byte RailInSEN3
        {
            get
            {
                return this._railInSen3;
            }
            set
            {
                this._railInSen3 = value;
                this.OnPropertyChanged();
            }
        }

        public byte RailInSEN4
        {
            get
            {
                return this._railInSen4;
            }
            set
            {
                this._railInSen4 = value;
                this.OnPropertyChanged();
            }
        }

        /// <summary>
        /// Assigning null clears the yarn type, and Save then omits the attribute.
        /// </summary>
        public char? YarnType
        {
            get
            {
                return this._yarnType;
            }
            set
            {
                this._yarnType = value;
                this.OnPropertyChanged();
            }
        }

        /// <summary>
        /// Returns this same instance rather than a copy, so any change made through the returned
        /// interface changes this item.
        /// </summary>
        public ITableItemYcRw GetWriteable()
        {
            return this;
        }

        /// <summary>
        /// Fills an existing YcTableItem with this item's state. The target keeps its own identity
        /// but gets its own copy of the region set.
        /// </summary>
        public override void CopyTo(ITableItemBaseRw item)
        {
            if (item is YcTableItem copy)
            {
                // The base part is copied first, so the setters that check Key below run against
                // the target's Key as it stands after base.CopyTo.
                base.CopyTo(item);
                copy.IsValidForCurrentMachine = this.IsValidForCurrentMachine;
                // The type and cabinet width go through the combined setter, because
                // YarnCarrierType has no setter of its own.
                copy.SetTypeAndCabinetWidth(this.YarnCarrierType, this.CabinetWidth);
                copy.BasePosition = this.BasePosition;
                copy.IsFullyFashionBasePosition = this.IsFullyFashionBasePosition;
                copy.LeftHomePos = this.LeftHomePos;
                copy.RightHomePos = this.RightHomePos;
                // Fields assigned directly here bypass their setters, so the target raises no
                // notification for them. Fields assigned through properties notify, and the color
                // and base-position setters may also log warnings on the target.
                copy._engagingWidthLeft = this._engagingWidthLeft;
                copy._engagingWidthRight = this._engagingWidthRight;
                copy.NCCValue = this.NCCValue;
                copy.KnitSetting = this.KnitSetting;
                copy.IsForceUseForMachine = this.IsForceUseForMachine;
                copy.HasSubColors = this.HasSubColors;
                // Assigning through the setter normalizes the color again and repeats the range
                // check on the target.
                copy.AssignedYarnColor = this.AssignedYarnColor;
                copy.AssignedTechnicColor = this.AssignedTechnicColor;
                copy._originalYcOrMagazinColor = this._originalYcOrMagazinColor;
                copy._railInSen2 = this._railInSen2;
                copy._railInSen3 = this._railInSen3;
                copy._railInSen4 = this._railInSen4;
                // These three setters log a wrong-entry warning whenever the target's Key lies
                // outside their range, even when the copied value is 0.
                copy.BasePositionSEN2 = this.BasePositionSEN2;
                copy.BasePositionSEN3 = this.BasePositionSEN3;
                copy.BasePositionSEN4 = this.BasePositionSEN4;
                copy._isFromSintralFunction = this._isFromSintralFunction;
                copy._isKnitInBeforeStart = this._isKnitInBeforeStart;
                copy._isFloatFFtransition = this._isFloatFFtransition;
                copy._isKnitInOppositeSide = this._isKnitInOppositeSide;
                copy._yarnType = this._yarnType;
                copy.TechnicColorPreset = this.TechnicColorPreset;
                // A fresh set, so later region changes on either item do not affect the other.
                copy._usedInRegionIds = new HashSet<Guid>(this._usedInRegionIds);
                // Runs last, after every field above has been copied.
                this.CopyStepperDataTo(copy);
            }
            else
            {
                // Any target that is not a YcTableItem is rejected and left untouched.
                throw new ArgumentException(Messages.OnlyFilterItemMayBeCopiedInto);
            }
        }

        /// <summary>
        /// HashSet.Add returns false for a region that is already present. The property
        /// notification fires in both cases, but OnUsedInRegionChanged learns whether the region
        /// was new. Adding the same Guid twice, for example, passes true and then false.
        /// </summary>
        public void AddUsedInRegion(Guid region)
        {
            bool newValue = this._usedInRegionIds.Add(region);
            this.OnPropertyChanged();
            this.OnUsedInRegionChanged(newValue);
        }

        /// <summary>
        /// Does nothing for a region that is not in the set; no notification is raised.
        /// </summary>
        public void RemoveUsedInRegion(Guid region)
        {
            if (this._usedInRegionIds.Contains(region))
            {
                bool newValue = this._usedInRegionIds.Remove(region);
                this.OnPropertyChanged();
                // OnUsedInRegionChanged runs only when this removal leaves the set empty. It
                // receives Remove's result, which is true here because Contains was checked first.
                if (!this._usedInRegionIds.Any())
                {
                    this.OnUsedInRegionChanged(newValue);
                }
            }
        }

        /// <summary>
        /// Checks membership in the set without changing it or raising any notification.
        /// </summary>
        public bool IsUsedInRegion(Guid region)
        {
            return this._usedInRegionIds.Contains(region);
        }

        /// <summary>
        /// Notifies the region change with false and then raises the property change. Both fire
        /// even when the set was already empty.
        /// </summary>
        public void RemoveAllUsedInRegion()
        {
            this._usedInRegionIds.Clear();
            this.OnUsedInRegionChanged(false);
            this.OnPropertyChanged();
        }

        /// <summary>
        /// Returns the live set, not a snapshot. Adding or removing a region while a caller is
        /// still enumerating it makes the enumerator throw InvalidOperationException.
        /// </summary>
        public IEnumerable<Guid> GetUsedRegionIds()
        {
            return this._usedInRegionIds;
        }

        /// <summary>
        /// Writes this item's non-default values as attributes of targetNode, plus the region data
        /// written by KeyValueToXml. It returns the node, or null when the schema does not include
        /// this member or nothing was written as an attribute.
        /// </summary>
        public override XElement Save(IStorageSchema schema, XElement targetNode)
        {
            // The member's version in the schema decides the layout. Version 0 means the schema
            // does not store this member.
            int schemaVersion = schema.GetVersion(Members.YarnCarrierType);
            // With version 0 the node is left untouched and null is returned.
            if (schemaVersion != 0)
            {
                switch (schemaVersion)
                {
                    // Each attribute is written only when the field differs from its default, so
                    // Load keeps a field's current value when its attribute is missing.
                    case 12:
                        {
                            // Inverted default: the attribute appears only when the flag is false,
                            // because true is what the constructor sets.
                            if (!this._isValidForCurrentMachine)
                                SavedValue.Save(targetNode, XmlNames.IsValidForCurrentMachine, this._isValidForCurrentMachine);
                            if (_ycType != 0)
                                SavedValue.Save(targetNode, XmlNames.YarnCarrierType, this._ycType);
                            if (this._cabinetWidth != 0)
                                SavedValue.Save(targetNode, XmlNames.CabinetWidth, this._cabinetWidth);
                            if (this._fullyFashionBaseposition)
                                SavedValue.Save(targetNode, XmlNames.FullyFashionBaseposition, this._fullyFashionBaseposition);
                            if (this._leftHomePos != 0)
                                SavedValue.Save(targetNode, XmlNames.LeftHomePos, this._leftHomePos);
                            if (this._rightHomePos != 0)
                                SavedValue.Save(targetNode, XmlNames.RightHomePos, this._rightHomePos);
                            if (this._engagingWidthLeft != 0)
                                SavedValue.Save(targetNode, XmlNames.EngagingWidthLeft, this._engagingWidthLeft);
                            if (this._engagingWidthRight != 0)
                                SavedValue.Save(targetNode, XmlNames.EngagingWidthRight, this._engagingWidthRight);
                            if (this._nccValue != 0)
                                SavedValue.Save(targetNode, XmlNames.NccValue, this._nccValue);
                            if (this._knitSetting != 0)
                                SavedValue.Save(targetNode, XmlNames.KnitInSetting, this._knitSetting);
                            if (this._isForceUseForMachine)
                                SavedValue.Save(targetNode, XmlNames.IsForceUseForMachine, this._isForceUseForMachine);
                            if (this._hasSubColors)
                                SavedValue.Save(targetNode, XmlNames.HasSubColors, this._hasSubColors);
                            // Key16 values are tested through their numeric Key, so a key of 0 is
                            // never written.
                            if (this._assignedYarnColor.Key != 0)
                                SavedValue.Save(targetNode, XmlNames.AssignedYarnColor, this._assignedYarnColor);
                            if (this._assignedTechnicColor.Key != 0)
                                SavedValue.Save(targetNode, XmlNames.AssignedTechnicColor, this._assignedTechnicColor);
                            if (this._originalYcOrMagazinColor.Key != 0)
                                SavedValue.Save(targetNode, XmlNames.OriginalYcOrMagazinColor, this._originalYcOrMagazinColor);
                            if (this._railInSen2 != 0)
                                SavedValue.Save(targetNode, XmlNames.RailInSen2, this._railInSen2);
                            if (this._railInSen3 != 0)
                                SavedValue.Save(targetNode, XmlNames.RailInSen3, this._railInSen3);
                            if (this._railInSen4 != 0)
                                SavedValue.Save(targetNode, XmlNames.RailInSen4, this._railInSen4);
                            if ((int)this._baseposition != 0)
                                SavedValue.Save(targetNode, XmlNames.Baseposition, this._baseposition);
                            if ((int)this._baseposition2 != 0)
                                SavedValue.Save(targetNode, XmlNames.BasepositionSen2, this._baseposition2);
                            if ((int)this._baseposition3 != 0)
                                SavedValue.Save(targetNode, XmlNames.BasepositionSen3, this._baseposition3);
                            if ((int)this._baseposition4 != 0)
                                SavedValue.Save(targetNode, XmlNames.BasepositionSen4, this._baseposition4);
                            if (this._isFromSintralFunction)
                                SavedValue.Save(targetNode, XmlNames.IsFromSintralFunction, this._isFromSintralFunction);
                            // Written only when false, matching the constructor default of true.
                            if (!this._isKnitInBeforeStart)
                                SavedValue.Save(targetNode, XmlNames.IsKnitInBeforeStart, this._isKnitInBeforeStart);
                            if (this._isFloatFFtransition)
                                SavedValue.Save(targetNode, XmlNames.IsFloatFFtransition, this._isFloatFFtransition);
                            if (this._isKnitInOppositeSide)
                                SavedValue.Save(targetNode, XmlNames.IsKnitInOppositeSide, this._isKnitInOppositeSide);
                            // A null yarn type is left out entirely, rather than written as an
                            // empty value.
                            if (this._yarnType != null)
                                SavedValue.Save(targetNode, XmlNames.YarnType, this._yarnType);
                            if (this._technicColorPreset.Key != 0)
                                SavedValue.Save(targetNode, XmlNames.AssignedTechnicColorPreset, this._technicColorPreset);

                            // The region ids are written by the shared helper under the
                            // UsedInRegionsAtCp name, and Load reads them back through
                            // LoadValuesItemsForCp.
                            KeyValueToXml.Save(targetNode, this.GetValueItemsForCp(schema, XmlNames.UsedInRegionsAtCp));

                            // The version attribute is added only when the node carries any
                            // attribute or child element. An item in which every value is at its
                            // default leaves no trace in the XML.
                            if (XmlHelper.ContainsAnyAttribute(targetNode)
                                || XmlHelper.ContainsAnElement(targetNode))
                            {
                                SavedValue.Save(targetNode, Lanvemex.Components.Data.PatternData.FileStorage.XmlNames.Version, schemaVersion);
                            }
                        }
                        break;

                    default:
                        // Every schema version other than 12 is refused, and the exception names
                        // the type and the version.
                        throw new NotSupportedException(string.Format(Messages.ItemMemberVersionDefenitionNotSupportedWithVersion, base.GetType(), schemaVersion));
                }

                // The decision here rests on attributes alone, so the version attribute written
                // above is enough to make the node count as saved.
                if (!XmlHelper.ContainsAnyAttribute(targetNode))
                {
                    return null;
                }
                else
                {
                    return targetNode;
                }
            }
            else
            {
                return null;
            }
        }

        /// <summary>
        /// Reads attributes and child elements written by Save, assigning backing fields directly.
        /// Loading logs no setter warnings, raises no change notifications and does not normalize
        /// colors.
        /// </summary>
        public override bool Load(XElement node)
        {
            bool isMachineFileValid = true;
            // The version comes from the node itself and may be null. A null or unknown version
            // falls to the default branch, which reports a version error and loads nothing.
            int? schemaVersion = SavedValue.GetItemSchema(node).Version;
            switch (schemaVersion)
            {
                case 12:
                    {
                        // Each attribute either loads and moves on with continue, or breaks out of
                        // the switch to the invalid-value report after it.
                        foreach (var xmlAttribute in node.Attributes())
                        {
                            switch (xmlAttribute.Name.LocalName)
                            {
                                case XmlNames.IsValidForCurrentMachine:
                                    // Because an out argument must always be assigned, a failed
                                    // load still overwrites the field with whatever
                                    // SavedValue.Load sets on failure.
                                    if (SavedValue.Load(xmlAttribute, out this._isValidForCurrentMachine))
                                        continue;
                                    break;
                                case XmlNames.YarnCarrierType:
                                    // Enum and Key16 attributes are parsed into a local variable
                                    // and stored only on success. A bad value therefore leaves the
                                    // field unchanged, unlike the out-into-field cases.
                                    if (EnumParser.TryParse(xmlAttribute.Value, true, XmlParser.ParseCulture, out YcType type))
                                    {
                                        this._ycType = type; 
                                        continue;
                                    }
                                    break;
                                case XmlNames.CabinetWidth:
                                    if (SavedValue.Load(xmlAttribute, out this._cabinetWidth))
                                        continue;
                                    break;
                                case XmlNames.FullyFashionBaseposition:
                                    if (SavedValue.Load(xmlAttribute, out this._fullyFashionBaseposition))
                                        continue;
                                    break;
                                case XmlNames.LeftHomePos:
                                    if (SavedValue.Load(xmlAttribute, out this._leftHomePos))
                                        continue;
                                    break;
                                case XmlNames.RightHomePos:
                                    if (SavedValue.Load(xmlAttribute, out this._rightHomePos))
                                        continue;
                                    break;
                                case XmlNames.EngagingWidthLeft:
                                    if (SavedValue.Load(xmlAttribute, out this._engagingWidthLeft))
                                        continue;
                                    break;
                                case XmlNames.EngagingWidthRight:
                                    if (SavedValue.Load(xmlAttribute, out this._engagingWidthRight))
                                        continue;
                                    break;
                                case XmlNames.NccValue:
                                    if (SavedValue.Load(xmlAttribute, out this._nccValue))
                                        continue;
                                    break;
                                case XmlNames.KnitInSetting:
                                    if (EnumParser.TryParse(xmlAttribute.Value, true, XmlParser.ParseCulture, out ITableItemYcEnums.KnitInSetting knitInSetting))
                                    {
                                        this._knitSetting = knitInSetting; 
                                        continue;
                                    }
                                    break;
                                case XmlNames.IsForceUseForMachine:
                                    if (SavedValue.Load(xmlAttribute, out this._isForceUseForMachine))
                                        continue;
                                    break;
                                case XmlNames.HasSubColors:
                                    if (SavedValue.Load(xmlAttribute, out this._hasSubColors))
                                        continue;
                                    break;
                                case XmlNames.AssignedYarnColor:
                                    // Stored as parsed, without the GetNormalizedMockSubColor step
                                    // the AssignedYarnColor setter would apply.
                                    if (SavedValue.Load(xmlAttribute, out Key16 yarnColor))
                                    {
                                        this._assignedYarnColor = yarnColor;
                                        continue;
                                    }
                                    break;
                                case XmlNames.AssignedTechnicColor:
                                    if (SavedValue.Load(xmlAttribute, out Key16 techColor))
                                    {
                                        this._assignedTechnicColor = techColor;
                                        continue;
                                    }
                                    break;
                                case XmlNames.OriginalYcOrMagazinColor:
                                    if (SavedValue.Load(xmlAttribute, out Key16 origColor))
                                    {
                                        this._originalYcOrMagazinColor = origColor; 
                                        continue;
                                    }
                                    break;
                                case XmlNames.RailInSen2:
                                    if (SavedValue.Load(xmlAttribute, out this._railInSen2))
                                        continue;
                                    break;
                                case XmlNames.RailInSen3:
                                    if (SavedValue.Load(xmlAttribute, out this._railInSen3))
                                        continue;
                                    break;
                                case XmlNames.RailInSen4:
                                    if (SavedValue.Load(xmlAttribute, out this._railInSen4))
                                        continue;
                                    break;
                                case XmlNames.Baseposition:
                                    // Parsing ignores case, so "left" and "Left" resolve to the
                                    // same Baseposition value. The base-position warnings are not
                                    // logged during load.
                                    if (EnumParser.TryParse(xmlAttribute.Value, true, XmlParser.ParseCulture, out ITableItemYcEnums.Baseposition basePosition))
                                    {
                                        this._baseposition = basePosition; 
                                        continue;
                                    }
                                    break;
                                case XmlNames.BasepositionSen2:
                                    if (EnumParser.TryParse(xmlAttribute.Value, true, XmlParser.ParseCulture, out ITableItemYcEnums.Baseposition basePosition2))
                                    {
                                        this._baseposition2 = basePosition2; 
                                        continue;
                                    }
                                    break;
                                case XmlNames.BasepositionSen3:
                                    if (EnumParser.TryParse(xmlAttribute.Value, true, XmlParser.ParseCulture, out ITableItemYcEnums.Baseposition basePosition3))
                                    {
                                        this._baseposition3 = basePosition3; 
                                        continue;
                                    }
                                    break;
                                case XmlNames.BasepositionSen4:
                                    if (EnumParser.TryParse(xmlAttribute.Value, true, XmlParser.ParseCulture, out ITableItemYcEnums.Baseposition basePosition4))
                                    {
                                        this._baseposition4 = basePosition4; 
                                        continue;
                                    }
                                    break;
                                case XmlNames.IsFromSintralFunction:
                                    if (SavedValue.Load(xmlAttribute, out this._isFromSintralFunction))
                                        continue;
                                    break;
                                case XmlNames.IsKnitInBeforeStart:
                                    if (SavedValue.Load(xmlAttribute, out this._isKnitInBeforeStart))
                                        continue;
                                    break;
                                case XmlNames.IsFloatFFtransition:
                                    if (SavedValue.Load(xmlAttribute, out this._isFloatFFtransition))
                                        continue;
                                    break;
                                case XmlNames.IsKnitInOppositeSide:
                                    if (SavedValue.Load(xmlAttribute, out this._isKnitInOppositeSide))
                                        continue;
                                    break;
                                case XmlNames.YarnType:
                                    if (SavedValue.Load(xmlAttribute, out char yarnType))
                                    {
                                        this._yarnType = yarnType; 
                                    }
                                    continue;
                                case XmlNames.AssignedTechnicColorPreset:
                                    if (SavedValue.Load(xmlAttribute, out Key16 technicColorPreset))
                                    {
                                        this._technicColorPreset = technicColorPreset;
                                        continue;
                                    }
                                    break;
                                // The version attribute was already read through GetItemSchema, so
                                // it is skipped here.
                                case XmlNames.Version:
                                    continue;
                                // An unknown attribute is reported once as unknown and skipped; it
                                // does not also count as an invalid value.
                                default:
                                    this.ReportUnknownAttribute(node.Name.LocalName, xmlAttribute.Name.LocalName);
                                    continue;
                            }

                            // Reached only through a break, which happens when a known attribute's
                            // value failed to parse.
                            this.ReportInvalidXmlValue(node.Name.LocalName, xmlAttribute.Name.LocalName);
                        }

                        // Child elements are processed after all attributes. Only the region
                        // element is understood.
                        foreach (var xmlChild in node.Elements())
                        {
                            switch (xmlChild.Name.LocalName)
                            {
                                case XmlNames.UsedInRegionsAtCp:
                                    if (this.LoadValuesItemsForCp(xmlChild))
                                        continue;
                                    else
                                    {
                                        return true;//load returned false
                                    }
                                // Unknown child elements are reported and skipped, and loading
                                // continues with the next element.
                                default:
                                    this.ReportUnknownElement(node.Name.LocalName, xmlChild.Name.LocalName);
                                    continue;
                            }
                        }
                    }
                    break;
                // The item keeps its current field values when the version is not 12.
                default:
                    this.ReportVersionError(node.Name.LocalName, schemaVersion);
                    break;
            }

            return isMachineFileValid;
        }
    }
}
