/*
 * Groups the four yarn-carrier color slots of one rail, exposes them by index 0 to 3, and converts
 * between one rail position number (0 to 4) and the BasePosition value of each slot's YcItem.
 * FillSlots puts each incoming item into the first empty slot and subscribes to its YcItem's
 * PropertyChanged. Any such change re-raises the rail's notifications and every slot's
 * notifications, and Cleanup removes those subscriptions. Setting RailBasePosition writes all four
 * slot positions in one transaction, but only when all slots are filled and moving is allowed.
 * Reading it back derives the number from slot D's base position. Validity and visibility combine
 * the slots' own values.
 */
using System.Collections.ObjectModel;
using System.ComponentModel;
using Lanvemex.Components.Data;
using Lanvemex.Components.Data.PatternData.Tables;
using Lanvemex.Components.Infrastructure;

namespace Lanvemex.Components.UI.UserControls.ColorSelection
{
    /// <summary>
    /// Stores the 4 ColorElementItems of a rail and provides helper functions
    /// </summary>
    public class YarnCarrierColorRailItem : BindingBase, ICleanup
    {
        /// <summary>
        /// The maximal number of slots in a rail.
        /// </summary>
        public const int MaximalRailSlots = 4;

        /// <summary>
        /// Controls whether assigning RailBasePosition writes positions into the slots; when false,
        /// only the requested number is stored.
        /// </summary>
        private bool canMovePosition;
        /// <summary>
        /// Kept here and also copied into every slot, so each slot's IsVisible follows the rail's
        /// setting.
        /// </summary>
        private bool isAllowedInvalid;
        /// <summary>
        /// Last requested rail position. GetBasePosition reads this field, while the
        /// RailBasePosition getter derives its value from slot D, so the two can differ until the
        /// positions have been written.
        /// </summary>
        private int railBasePosition;
        /// <summary>
        /// Slots A to D are filled in this order by FillSlots; the indexer maps placements 0 to 3
        /// onto them.
        /// </summary>
        private YarnCarrierColorElementItem ycSlotA;
        private YarnCarrierColorElementItem ycSlotB;
        private YarnCarrierColorElementItem ycSlotC;
        private YarnCarrierColorElementItem ycSlotD;

        /// <summary>
        /// Initializes a new instance of the <see cref="YarnCarrierColorRailItem"/> class.
        /// </summary>
        /// <param name="track">The track.</param>
        /// <param name="canMove">if set to <c>true</c> [can move].</param>
        public YarnCarrierColorRailItem(byte track, bool canMove = true)
        {
            TrackIndex = track;
            this.canMovePosition = canMove; // we don't use the automatic setter here, should be only done once
            // All slots are still empty here, so IsInitialized is false and SetBasePosition is
            // skipped; only the field is stored and a change is raised.
            RailBasePosition = 2;
        }

        /// <summary>
        /// Gets or sets if the positon of this rail can be changed by user
        /// </summary>
        /// <value>
        ///   <c>true</c> if this instance can change position; otherwise, <c>false</c>.
        /// </value>
        public bool CanMovePosition
        {
            get
            {
                return this.canMovePosition;
            }

            set
            {
                this.canMovePosition = value;
                // Only RailBasePosition is announced here, so bindings on RailBasePosition re-read
                // it when this flag changes.
                this.OnPropertyChanged(() => RailBasePosition);
            }
        }

        /// <summary>
        /// Gets the contained keys.
        /// </summary>
        /// <value>
        /// The contained keys.
        /// </value>
        public Collection<Key16> ContainedKeys
        {
            get
            {
                // A new collection is built on each read, in slot order A to D; it needs all four
                // slots filled, because an empty slot would be dereferenced.
                var list = new Collection<Key16>();
                for (var placement = 0; placement < MaximalRailSlots; placement++)
                {
                    list.Add(this[placement].Key);
                }

                return list;
            }
        }

        /// <summary>
        /// Gets or sets a value indicating whether this instance is allowed invalid.
        /// </summary>
        /// <value>
        ///   <c>true</c> if this instance is allowed invalid; otherwise, <c>false</c>.
        /// </value>
        public bool IsAllowedInvalid
        {
            get
            {
                return this.isAllowedInvalid;
            }

            set
            {
                this.isAllowedInvalid = value;

                // Requires all four slots to be present; each slot's own setter then raises that
                // slot's IsVisible change.
                for (var placement = 0; placement < MaximalRailSlots; placement++)
                {
                    this[placement].IsAllowedInvalid = value;
                }

                this.OnAutoPropertyChanged(nameof(this.IsAllowedInvalid));
                // IsValid and IsVisible depend on the flag and on the slots just updated, so they
                // are announced after the slots have changed.
                this.OnAllPropertiesChanged();
                this.OnPropertyChanged(() => this.IsValid);
                this.OnPropertyChanged(() => this.IsVisible);
            }
        }

        /// <summary>
        /// Gets the is valid.
        /// </summary>
        /// <value>
        /// The is valid.
        /// </value>
        public bool IsValid
        {
            get
            {
                // Starts false and becomes true at the first non-null slot that is valid. A slot
                // without a YcItem counts as valid, so a rail with no slots is invalid, while a
                // rail holding one slot without a YcItem is valid.
                bool isValid = false;
                for (var placement = 0; placement < MaximalRailSlots; placement++)
                {
                    if (this[placement] != null && this[placement].IsValid)
                    {
                        isValid = true;
                        break;
                    }
                }

                return isValid;
            }
        }

        /// <summary>
        /// Gets the should be visible.
        /// </summary>
        /// <value>
        /// The should be visible.
        /// </value>
        public bool IsVisible
        {
            get
            {
                // The same rule as each slot uses: allowing invalid items makes the rail visible
                // even when no slot is valid; unlike a slot, there is no override setter.
                return this.IsAllowedInvalid || this.IsValid;
            }
        }

        /// <summary>
        /// Gets or sets the <see cref="ColorElementItem"/> at the specified index.
        /// </summary>
        /// <value>
        /// The <see cref="ColorElementItem"/>.
        /// </value>
        /// <param name="placement">The placement.</param>
        /// <returns></returns>
        public YarnCarrierColorElementItem this[int placement]
        {
            get
            {
                YarnCarrierColorElementItem item = null;

                // Placements 0 to 3 map to slots A to D; any other placement returns null.
                // Assigning through the indexer sets the slot but, unlike FillSlots, does not
                // subscribe to its YcItem.
                switch (placement)
                {
                    case 0:
                        item = this.YcSlotA;
                        break;

                    case 1:
                        item = this.YcSlotB;
                        break;

                    case 2:
                        item = this.YcSlotC;
                        break;

                    case 3:
                        item = this.YcSlotD;
                        break;

                    default:
                        // nothing to return -> null
                        break;
                }

                return item;
            }

            set
            {
                switch (placement)
                {
                    case 0:
                        this.YcSlotA = value;
                        break;

                    case 1:
                        this.YcSlotB = value;
                        break;

                    case 2:
                        this.YcSlotC = value;
                        break;

                    case 3:
                        this.YcSlotD = value;
                        break;

                    default:
                        // not used
                        break;
                }
            }
        }

        /// <summary>
        /// The getter and setter are not symmetric: the setter stores the field and may write the
        /// slots, while the getter recomputes from slot D. For example, setting 1 with all slots
        /// filled and movable gives slot D RRR, and the getter then returns 1.
        /// </summary>
        public int RailBasePosition
        {
            get
            {
                return GetRailPosition();
            }

            set
            {
                this.railBasePosition = value;

                // SetBasePositionToSlots dereferences each slot, so all four must be filled first;
                // otherwise only the field changes and the getter keeps reporting the value
                // derived from slot D.
                if (this.IsInitialized && this.CanMovePosition)
                {
                    SetBasePosition();
                }

                this.OnAutoPropertyChanged(nameof(this.RailBasePosition));
            }
        }

        /// <summary>
        /// Gets the index of the track this rail is drawn at.
        /// </summary>
        /// <value>
        /// The index of the track.
        /// </value>
        public byte TrackIndex { get; private set; }

        public YarnCarrierColorElementItem YcSlotA
        {
            get
            {
                return this.ycSlotA;
            }

            set
            {
                // Assigning the current value again raises no notification.
                if (YcSlotA != value)
                {
                    this.ycSlotA = value;
                    this.OnAutoPropertyChanged(nameof(this.YcSlotA));
                }
            }
        }

        public YarnCarrierColorElementItem YcSlotB
        {
            get
            {
                return this.ycSlotB;
            }

            set
            {
                if (YcSlotB != value)
                {
                    this.ycSlotB = value;
                    this.OnAutoPropertyChanged(nameof(this.YcSlotB));
                }
            }
        }

        public YarnCarrierColorElementItem YcSlotC
        {
            get
            {
                return this.ycSlotC;
            }

            set
            {
                if (YcSlotC != value)
                {
                    this.ycSlotC = value;
                    this.OnAutoPropertyChanged(nameof(this.YcSlotC));
                }
            }
        }

        public YarnCarrierColorElementItem YcSlotD
        {
            get
            {
                return this.ycSlotD;
            }

            set
            {
                if (YcSlotD != value)
                {
                    this.ycSlotD = value;
                    this.OnAutoPropertyChanged(nameof(this.YcSlotD));
                }
            }
        }

        /// <summary>
        /// Becomes true only once all four slots hold an item, for example after four FillSlots
        /// calls on a new rail.
        /// </summary>
        private bool IsInitialized
        {
            get
            {
                return this.YcSlotA != null && this.YcSlotB != null && this.YcSlotC != null && this.YcSlotD != null;
            }
        }

        public void Cleanup()
        {
            // Empty slots are skipped. The handler is removed from the slot's current YcItem,
            // which matches the one FillSlots subscribed to as long as the slot's YcItem has not
            // been replaced since.
            for (var placement = 0; placement < MaximalRailSlots; placement++)
            {
                if (this[placement] == null)
                {
                    continue;
                }

                if (this[placement].YcItem != null)
                {
                    this[placement].YcItem.PropertyChanged -= this.OnSlotChanged;
                }

                this[placement].Cleanup();
            }
        }

        public void FillSlots(YarnCarrierColorElementItem colorElementItem)
        {
            // Fills the first empty slot in order A to D and returns. The item must not be null,
            // because its YcItem is read right away. With A and B filled, the call fills C; when
            // all four are full, the item is not stored and no subscription is made.
            if (this.YcSlotA == null)
            {
                this.YcSlotA = colorElementItem;
                if (this.YcSlotA.YcItem != null)
                {
                    this.YcSlotA.YcItem.PropertyChanged += this.OnSlotChanged;
                }

                return;
            }

            if (this.YcSlotB == null)
            {
                this.YcSlotB = colorElementItem;
                if (this.YcSlotB.YcItem != null)
                {
                    this.YcSlotB.YcItem.PropertyChanged += this.OnSlotChanged;
                }

                return;
            }

            if (this.YcSlotC == null)
            {
                this.YcSlotC = colorElementItem;
                if (this.YcSlotC.YcItem != null)
                {
                    this.YcSlotC.YcItem.PropertyChanged += this.OnSlotChanged;
                }

                return;
            }

            if (this.YcSlotD == null)
            {
                this.YcSlotD = colorElementItem;
                if (this.YcSlotD.YcItem != null)
                {
                    this.YcSlotD.YcItem.PropertyChanged += this.OnSlotChanged;
                }
            }
        }

        private ITableItemYcEnums.Baseposition GetBasePosition(YarnCarrierOrder slotYarnCarrierOrder)
        {
            // Maps the stored rail position and the slot's order to a side offset. The slot whose
            // index equals the position gets R, earlier slots get growing L values, and later
            // slots get growing R values. For example, position 2 gives First LL, Second L, Third
            // R and Fourth RR. A position outside 0 to 4 leaves the enum's default value.
            var basePosition = default(ITableItemYcEnums.Baseposition);
            switch (this.railBasePosition)
            {
                case 0: // Slot A only visible
                    switch (slotYarnCarrierOrder)
                    {
                        case YarnCarrierOrder.First:
                            basePosition = ITableItemYcEnums.Baseposition.R;
                            break;

                        case YarnCarrierOrder.Second:
                            basePosition = ITableItemYcEnums.Baseposition.RR;
                            break;

                        case YarnCarrierOrder.Third:
                            basePosition = ITableItemYcEnums.Baseposition.RRR;
                            break;

                        case YarnCarrierOrder.Fourth:
                            basePosition = ITableItemYcEnums.Baseposition.RRRR;
                            break;
                    }

                    break;
                case 1: // Slot B only visible
                    switch (slotYarnCarrierOrder)
                    {
                        case YarnCarrierOrder.First:
                            basePosition = ITableItemYcEnums.Baseposition.L;
                            break;

                        case YarnCarrierOrder.Second:
                            basePosition = ITableItemYcEnums.Baseposition.R;
                            break;

                        case YarnCarrierOrder.Third:
                            basePosition = ITableItemYcEnums.Baseposition.RR;
                            break;

                        case YarnCarrierOrder.Fourth:
                            basePosition = ITableItemYcEnums.Baseposition.RRR;
                            break;
                    }

                    break;
                case 2: // Slot C only visible
                    switch (slotYarnCarrierOrder)
                    {
                        case YarnCarrierOrder.First:
                            basePosition = ITableItemYcEnums.Baseposition.LL;
                            break;

                        case YarnCarrierOrder.Second:
                            basePosition = ITableItemYcEnums.Baseposition.L;
                            break;

                        case YarnCarrierOrder.Third:
                            basePosition = ITableItemYcEnums.Baseposition.R;
                            break;

                        case YarnCarrierOrder.Fourth:
                            basePosition = ITableItemYcEnums.Baseposition.RR;
                            break;
                    }

                    break;
                case 3: // Slot D only visible
                    switch (slotYarnCarrierOrder)
                    {
                        case YarnCarrierOrder.First:
                            basePosition = ITableItemYcEnums.Baseposition.LLL;
                            break;

                        case YarnCarrierOrder.Second:
                            basePosition = ITableItemYcEnums.Baseposition.LL;
                            break;

                        case YarnCarrierOrder.Third:
                            basePosition = ITableItemYcEnums.Baseposition.L;
                            break;

                        case YarnCarrierOrder.Fourth:
                            basePosition = ITableItemYcEnums.Baseposition.R;
                            break;
                    }

                    break;
                case 4: // This can be used to draw the rail including the K in Track A (k is on "Left"), and no other YC are visible
                    switch (slotYarnCarrierOrder)
                    {
                        case YarnCarrierOrder.First:
                            basePosition = ITableItemYcEnums.Baseposition.LLLL;
                            break;

                        case YarnCarrierOrder.Second:
                            basePosition = ITableItemYcEnums.Baseposition.LLL;
                            break;

                        case YarnCarrierOrder.Third:
                            basePosition = ITableItemYcEnums.Baseposition.LL;
                            break;

                        case YarnCarrierOrder.Fourth:
                            basePosition = ITableItemYcEnums.Baseposition.L;
                            break;
                    }

                    break;
            }

            return basePosition;
        }

        private int GetRailPosition()
        {
            // Inverts the mapping for the fourth slot: L gives 4, R gives 3, RR gives 2, RRR gives
            // 1 and RRRR gives 0. When slot D or its YcItem is missing, or the value is any other
            // one such as LL, the result is 2.
            int pos = 2;
            if (this.YcSlotD != null && this.YcSlotD.YcItem != null)
            {
                switch (this.YcSlotD.YcItem.BasePosition)
                {
                    case ITableItemYcEnums.Baseposition.L:
                        pos = 4;
                        break;

                    case ITableItemYcEnums.Baseposition.R:
                        pos = 3;
                        break;

                    case ITableItemYcEnums.Baseposition.RR:
                        pos = 2;
                        break;

                    case ITableItemYcEnums.Baseposition.RRR:
                        pos = 1;
                        break;

                    case ITableItemYcEnums.Baseposition.RRRR:
                        pos = 0;
                        break;
                }
            }

            return pos;
        }

        private void OnSlotChanged(object sender, PropertyChangedEventArgs e)
        {
            // Any property change on a subscribed YcItem refreshes the rail's notifications and
            // makes each slot re-raise IsValid, IsUnassigned and IsVisible. This way one carrier's
            // validity change reaches the rail's IsValid and IsVisible, and the other slots as
            // well.
            this.OnAllPropertiesChanged();

            if (this.YcSlotA != null)
            {
                this.YcSlotA.OnYcItemChanged();
            }

            if (this.YcSlotB != null)
            {
                this.YcSlotB.OnYcItemChanged();
            }

            if (this.YcSlotC != null)
            {
                this.YcSlotC.OnYcItemChanged();
            }

            if (this.YcSlotD != null)
            {
                this.YcSlotD.OnYcItemChanged();
            }
        }

        private void SetBasePosition()
        {
            // The transaction manager is fetched on each call; all four slot writes happen inside
            // one transaction and task, in order A to D, before it is closed.
            var transactionManager = DependencyInjectionFactory.GetInstance<ITransactionManager>();
            transactionManager.StartTransaction(TransactionId.ChangeYarnCarrierInColorsTable);
            transactionManager.StartTask();

            /* Everything in here is one transaction for all slots. */
            this.SetBasePositionToSlots(this.YcSlotA, YarnCarrierOrder.First);
            this.SetBasePositionToSlots(this.YcSlotB, YarnCarrierOrder.Second);
            this.SetBasePositionToSlots(this.YcSlotC, YarnCarrierOrder.Third);
            this.SetBasePositionToSlots(this.YcSlotD, YarnCarrierOrder.Fourth);
            transactionManager.CloseTransaction();
        }

        private void SetBasePositionToSlots(YarnCarrierColorElementItem slot, YarnCarrierOrder slotYarnCarrierOrder)
        {
            // The slot itself must not be null, which the IsInitialized check ensures; a slot
            // without a YcItem is skipped and keeps no position.
            if (slot.YcItem != null)
            {
                slot.YcItem.BasePosition = this.GetBasePosition(slotYarnCarrierOrder);
            }
        }
    }
}
