/*
 * Presents one racking-correction node from a table as a bindable view model. Every correction,
 * direction, overracking and speed property reads straight from NodeItem, and a setter changes the
 * node only when the value differs, inside a transaction. The setters raise no notifications
 * themselves: when the node reports a change through its NodeChanged event, OnNodeChanged raises
 * PropertyChanged for the matching property and then passes the same argument on to this class's
 * own NodeChanged subscribers. The subscription to the node is made in the constructor and is
 * removed only by Cleanup.
 */
#region Using Directives

using System;
using System.Linq;
using Lanvemex.Components.Data;
using Lanvemex.Components.Data.PatternData.Tables;
using Lanvemex.Components.Infrastructure;

#endregion

namespace Lanvemex.Components.ViewModelFactory
{

    /// <summary>
    /// The table item node racking correction view model.
    /// </summary>
    public class TableItemNodeRackingCorrectionViewModel : TableItemNodeBaseViewModel<ITableItemRefNodeRackingCorrection>, ITableItemNodeRackingCorrectionViewModel
    {
        #region Fields
        /// <summary>
        /// Weak event raised when the node changed.
        /// </summary>
        private readonly UiWeakEvent itemChangedUiWeakEvent = new UiWeakEvent();
        #endregion

        #region Constructors
        /// <summary>
        /// Initializes a new instance of TableItemNodeRackingCorrectionViewModel class.
        /// </summary>
        public TableItemNodeRackingCorrectionViewModel(TableItemRackingCorrectionViewModel parentViewModel, ITableItemRefNodeRackingCorrection node)
            : base(node)
        {
            // Kept get-only, so the owning table view model is fixed for the whole life of this
            // node view model and cannot be swapped later.
            ParentViewModel = parentViewModel;

            // The base constructor has already run, so NodeItem is usable here. This handler makes
            // the node hold a reference to this view model until Cleanup removes it, so this
            // object stays reachable for as long as the node does.
            NodeItem.NodeChanged += OnNodeChanged;
        }
        #endregion


        #region Properties
        /// <summary>
        /// Gets or sets CorrectionAdditionalBedFront.
        /// </summary>
        public sbyte? CorrectionAdditionalBedFront
        {
            // Nothing is cached: each read goes to the node, so the value always matches the node.
            // The sbyte? type allows -128 to 127, or null when no value is set.
            get => NodeItem.CorrectionAdditionalBedFront;
            set
            {
                // Lifted nullable comparison: null equals null, but null differs from 0. Setting 3
                // while the node holds 3 does nothing and opens no transaction. Setting null while
                // the node holds 0 does open one.
                if (CorrectionAdditionalBedFront != value)
                {
                    // The write happens inside a transaction tagged
                    // TableRackingCorrectionNodeChanged. No PropertyChanged is raised here; the UI
                    // learns of the change only if the node then raises NodeChanged, which reaches
                    // OnNodeChanged.
                    TransactionManagerHelper.UseTransaction(TransactionId.TableRackingCorrectionNodeChanged, () => NodeItem.CorrectionAdditionalBedFront = value);
                }
            }
        }
        /// <summary>
        /// Gets or sets CorrectionAdditionalBedLeft.
        /// </summary>
        public sbyte? CorrectionAdditionalBedLeft
        {
            // Same read-through pattern as CorrectionAdditionalBedFront, for the left additional
            // bed.
            get => NodeItem.CorrectionAdditionalBedLeft;
            set
            {
                // Skipping equal values keeps a rebinding or repeated assignment from opening an
                // empty transaction.
                if (CorrectionAdditionalBedLeft != value)
                {
                    TransactionManagerHelper.UseTransaction(TransactionId.TableRackingCorrectionNodeChanged, () => NodeItem.CorrectionAdditionalBedLeft = value);
                }
            }
        }
        /// <summary>
        /// Gets or sets CorrectionAdditionalBedRear.
        /// </summary>
        public sbyte? CorrectionAdditionalBedRear
        {
            get => NodeItem.CorrectionAdditionalBedRear;
            set
            {
                if (CorrectionAdditionalBedRear != value)
                {
                    // Each of these setters uses the same transaction id, so the id alone does not
                    // show which field changed.
                    TransactionManagerHelper.UseTransaction(TransactionId.TableRackingCorrectionNodeChanged, () => NodeItem.CorrectionAdditionalBedRear = value);
                }
            }
        }
        /// <summary>
        /// Gets or sets CorrectionAdditionalBedRight.
        /// </summary>
        public sbyte? CorrectionAdditionalBedRight
        {
            get => NodeItem.CorrectionAdditionalBedRight;
            set
            {
                if (CorrectionAdditionalBedRight != value)
                {
                    TransactionManagerHelper.UseTransaction(TransactionId.TableRackingCorrectionNodeChanged, () => NodeItem.CorrectionAdditionalBedRight = value);
                }
            }
        }
        /// <summary>
        /// Gets or sets CorrectionNeedleBedRear.
        /// </summary>
        public sbyte? CorrectionNeedleBedRear
        {
            // The needle-bed rear correction follows the same rules as the additional-bed
            // corrections: signed, nullable, and read live from the node.
            get => NodeItem.CorrectionNeedleBedRear;
            set
            {
                if (CorrectionNeedleBedRear != value)
                {
                    TransactionManagerHelper.UseTransaction(TransactionId.TableRackingCorrectionNodeChanged, () => NodeItem.CorrectionNeedleBedRear = value);
                }
            }
        }
        /// <summary>
        /// Gets or sets DirectionAdditionalBedFront.
        /// </summary>
        public DirectionType? DirectionAdditionalBedFront
        {
            // Direction values are nullable enums. Null means no direction is set and compares
            // unequal to every defined DirectionType.
            get => NodeItem.DirectionAdditionalBedFront;
            set
            {
                if (DirectionAdditionalBedFront != value)
                {
                    // The paired DirectionAdditionalBedFrontViewModel is recomputed on every read.
                    // It searches the factory's direction list for the first item whose Value
                    // equals this direction. If nothing matches, for example when the direction is
                    // null and no item carries null, it yields null.
                    TransactionManagerHelper.UseTransaction(TransactionId.TableRackingCorrectionNodeChanged, () => NodeItem.DirectionAdditionalBedFront = value);
                }
            }
        }
        /// <summary>
        /// Gets DirectionAdditionalBedFrontViewModel.
        /// </summary>
        public IDirectionTypeItemViewModel DirectionAdditionalBedFrontViewModel => ViewModel.Factory.GetDirectionTypeViewModel().Items.FirstOrDefault(itm => itm.Value == DirectionAdditionalBedFront);
        /// <summary>
        /// Gets or sets DirectionAdditionalBedLeft.
        /// </summary>
        public DirectionType? DirectionAdditionalBedLeft
        {
            get => NodeItem.DirectionAdditionalBedLeft;
            set
            {
                if (DirectionAdditionalBedLeft != value)
                {
                    // Changing this value changes what DirectionAdditionalBedLeftViewModel
                    // returns. That property has no notification of its own, so OnNodeChanged
                    // raises it together with this one.
                    TransactionManagerHelper.UseTransaction(TransactionId.TableRackingCorrectionNodeChanged, () => NodeItem.DirectionAdditionalBedLeft = value);
                }
            }
        }
        /// <summary>
        /// Gets DirectionAdditionalBedLeftViewModel.
        /// </summary>
        public IDirectionTypeItemViewModel DirectionAdditionalBedLeftViewModel => ViewModel.Factory.GetDirectionTypeViewModel().Items.FirstOrDefault(itm => itm.Value == DirectionAdditionalBedLeft);
        /// <summary>
        /// Gets or sets DirectionAdditionalBedRear.
        /// </summary>
        public DirectionType? DirectionAdditionalBedRear
        {
            get => NodeItem.DirectionAdditionalBedRear;
            set
            {
                if (DirectionAdditionalBedRear != value)
                {
                    // Same pattern for the rear additional bed. Its selection view model is
                    // recomputed from this value on each read.
                    TransactionManagerHelper.UseTransaction(TransactionId.TableRackingCorrectionNodeChanged, () => NodeItem.DirectionAdditionalBedRear = value);
                }
            }
        }
        /// <summary>
        /// Gets DirectionAdditionalBedRearViewModel.
        /// </summary>
        public IDirectionTypeItemViewModel DirectionAdditionalBedRearViewModel => ViewModel.Factory.GetDirectionTypeViewModel().Items.FirstOrDefault(itm => itm.Value == DirectionAdditionalBedRear);
        /// <summary>
        /// Gets or sets DirectionAdditionalBedRight.
        /// </summary>
        public DirectionType? DirectionAdditionalBedRight
        {
            get => NodeItem.DirectionAdditionalBedRight;
            set
            {
                if (DirectionAdditionalBedRight != value)
                {
                    // Same pattern for the right additional bed. The write goes through the same
                    // transaction helper and id as the other setters.
                    TransactionManagerHelper.UseTransaction(TransactionId.TableRackingCorrectionNodeChanged, () => NodeItem.DirectionAdditionalBedRight = value);
                }
            }
        }
        /// <summary>
        /// Gets DirectionAdditionalBedRightViewModel.
        /// </summary>
        public IDirectionTypeItemViewModel DirectionAdditionalBedRightViewModel => ViewModel.Factory.GetDirectionTypeViewModel().Items.FirstOrDefault(itm => itm.Value == DirectionAdditionalBedRight);
        /// <summary>
        /// Gets or sets DirectionNeedleBedRear.
        /// </summary>
        public DirectionType? DirectionNeedleBedRear
        {
            get => NodeItem.DirectionNeedleBedRear;
            set
            {
                if (DirectionNeedleBedRear != value)
                {
                    // The needle-bed rear direction, like the four additional-bed directions, has
                    // a paired lookup property. Both are notified when the node reports
                    // DirectionNeedleBedRear.
                    TransactionManagerHelper.UseTransaction(TransactionId.TableRackingCorrectionNodeChanged, () => NodeItem.DirectionNeedleBedRear = value);
                }
            }
        }
        /// <summary>
        /// Gets DirectionNeedleBedRearViewModel.
        /// </summary>
        public IDirectionTypeItemViewModel DirectionNeedleBedRearViewModel => ViewModel.Factory.GetDirectionTypeViewModel().Items.FirstOrDefault(itm => itm.Value == DirectionNeedleBedRear);
        /// <summary>
        /// Gets or sets OverrackingAdditionalBedFront.
        /// </summary>
        public sbyte? OverrackingAdditionalBedFront
        {
            // Overracking values share the correction type sbyte?, so they may be negative or
            // null.
            get => NodeItem.OverrackingAdditionalBedFront;
            set
            {
                if (OverrackingAdditionalBedFront != value)
                {
                    TransactionManagerHelper.UseTransaction(TransactionId.TableRackingCorrectionNodeChanged, () => NodeItem.OverrackingAdditionalBedFront = value);
                }
            }
        }
        /// <summary>
        /// Gets or sets OverrackingAdditionalBedLeft.
        /// </summary>
        public sbyte? OverrackingAdditionalBedLeft
        {
            get => NodeItem.OverrackingAdditionalBedLeft;
            set
            {
                if (OverrackingAdditionalBedLeft != value)
                {
                    // Unchanged values are filtered out exactly as for the correction setters.
                    TransactionManagerHelper.UseTransaction(TransactionId.TableRackingCorrectionNodeChanged, () => NodeItem.OverrackingAdditionalBedLeft = value);
                }
            }
        }
        /// <summary>
        /// Gets or sets OverrackingAdditionalBedRear.
        /// </summary>
        public sbyte? OverrackingAdditionalBedRear
        {
            get => NodeItem.OverrackingAdditionalBedRear;
            set
            {
                if (OverrackingAdditionalBedRear != value)
                {
                    TransactionManagerHelper.UseTransaction(TransactionId.TableRackingCorrectionNodeChanged, () => NodeItem.OverrackingAdditionalBedRear = value);
                }
            }
        }
        /// <summary>
        /// Gets or sets OverrackingAdditionalBedRight.
        /// </summary>
        public sbyte? OverrackingAdditionalBedRight
        {
            get => NodeItem.OverrackingAdditionalBedRight;
            set
            {
                if (OverrackingAdditionalBedRight != value)
                {
                    TransactionManagerHelper.UseTransaction(TransactionId.TableRackingCorrectionNodeChanged, () => NodeItem.OverrackingAdditionalBedRight = value);
                }
            }
        }
        /// <summary>
        /// Gets or sets OverrackingNeedleBedRear.
        /// </summary>
        public sbyte? OverrackingNeedleBedRear
        {
            get => NodeItem.OverrackingNeedleBedRear;
            set
            {
                if (OverrackingNeedleBedRear != value)
                {
                    // The needle-bed rear overracking is written through the same transaction id
                    // as every other field in this class.
                    TransactionManagerHelper.UseTransaction(TransactionId.TableRackingCorrectionNodeChanged, () => NodeItem.OverrackingNeedleBedRear = value);
                }
            }
        }
        /// <summary>
        /// Gets ParentViewModel.
        /// </summary>
        public TableItemRackingCorrectionViewModel ParentViewModel { get; }
        /// <summary>
        /// Gets or sets SpeedAdditionalBedDivided.
        /// </summary>
        public byte? SpeedAdditionalBedDivided
        {
            // Speed values use byte?, so they range from 0 to 255 or are null; unlike corrections
            // and overracking, they cannot be negative.
            get => NodeItem.SpeedAdditionalBedDivided;
            set
            {
                if (SpeedAdditionalBedDivided != value)
                {
                    TransactionManagerHelper.UseTransaction(TransactionId.TableRackingCorrectionNodeChanged, () => NodeItem.SpeedAdditionalBedDivided = value);
                }
            }
        }
        /// <summary>
        /// Gets or sets SpeedAdditionalBedFront.
        /// </summary>
        public byte? SpeedAdditionalBedFront
        {
            get => NodeItem.SpeedAdditionalBedFront;
            set
            {
                if (SpeedAdditionalBedFront != value)
                {
                    // Assigning a value the node already holds is ignored. A change is written
                    // inside a transaction and reported back only through the node's event.
                    TransactionManagerHelper.UseTransaction(TransactionId.TableRackingCorrectionNodeChanged, () => NodeItem.SpeedAdditionalBedFront = value);
                }
            }
        }
        /// <summary>
        /// Gets or sets SpeedAdditionalBedRear.
        /// </summary>
        public byte? SpeedAdditionalBedRear
        {
            get => NodeItem.SpeedAdditionalBedRear;
            set
            {
                if (SpeedAdditionalBedRear != value)
                {
                    TransactionManagerHelper.UseTransaction(TransactionId.TableRackingCorrectionNodeChanged, () => NodeItem.SpeedAdditionalBedRear = value);
                }
            }
        }
        /// <summary>
        /// Gets or sets SpeedNeedleBedRear.
        /// </summary>
        public byte? SpeedNeedleBedRear
        {
            // Last of the speed fields. Its notification comes from the SpeedNeedleBedRear case in
            // OnNodeChanged.
            get => NodeItem.SpeedNeedleBedRear;
            set
            {
                if (SpeedNeedleBedRear != value)
                {
                    TransactionManagerHelper.UseTransaction(TransactionId.TableRackingCorrectionNodeChanged, () => NodeItem.SpeedNeedleBedRear = value);
                }
            }
        }
        #endregion
        #region Events

        /// <summary>
        /// Occurs when node changed.
        /// </summary>
        public event EventHandler<EventArgs<TableItemRefNodeRackingCorrectionProperties>> NodeChanged
        {
            // Subscribers are kept in itemChangedUiWeakEvent instead of a delegate field. They are
            // reached only through FireEvent in OnNodeChanged, never from the property setters.
            add => itemChangedUiWeakEvent.Add(value);
            remove => itemChangedUiWeakEvent.Remove(value);
        }
        #endregion
        /// <summary>
        /// Clean up the view model before disposing it
        /// </summary>
        public override void Cleanup()
        {
            // Removes the subscription made in the constructor. After this call, node changes no
            // longer produce PropertyChanged or NodeChanged from this view model, and the node no
            // longer references it through this handler.
            NodeItem.NodeChanged -= OnNodeChanged;
        }
        #region Event handlers

        /// <summary>
        /// Node changed event handler.
        /// </summary>
        private void OnNodeChanged(object sender, EventArgs<TableItemRefNodeRackingCorrectionProperties> e)
        {
            // Each node property name is mapped to the view model property of the same name. An
            // argument with no case raises no PropertyChanged, but is still forwarded after the
            // switch. The switch runs first, so NodeChanged subscribers see the view model already
            // notified.
            switch (e.Argument)
            {
                // RegionKey and Description have no setters in this class, but they are still
                // notified here when the node changes them.
                case TableItemRefNodeRackingCorrectionProperties.RegionKey:
                    OnPropertyChanged(() => RegionKey);
                    break;
                case TableItemRefNodeRackingCorrectionProperties.Description:
                    OnPropertyChanged(() => Description);
                    break;
                case TableItemRefNodeRackingCorrectionProperties.CorrectionNeedleBedRear:
                    // Correction cases raise exactly one notification each, because no other
                    // property here is computed from them.
                    OnPropertyChanged(() => CorrectionNeedleBedRear);
                    break;
                case TableItemRefNodeRackingCorrectionProperties.CorrectionAdditionalBedRear:
                    OnPropertyChanged(() => CorrectionAdditionalBedRear);
                    break;
                case TableItemRefNodeRackingCorrectionProperties.CorrectionAdditionalBedFront:
                    OnPropertyChanged(() => CorrectionAdditionalBedFront);
                    break;
                case TableItemRefNodeRackingCorrectionProperties.CorrectionAdditionalBedLeft:
                    OnPropertyChanged(() => CorrectionAdditionalBedLeft);
                    break;
                case TableItemRefNodeRackingCorrectionProperties.CorrectionAdditionalBedRight:
                    OnPropertyChanged(() => CorrectionAdditionalBedRight);
                    break;
                case TableItemRefNodeRackingCorrectionProperties.DirectionNeedleBedRear:
                    // A direction change raises two notifications. The ...ViewModel lookup is
                    // computed from the direction and has no change source of its own, so without
                    // the second call a bound selection would keep showing the old item.
                    OnPropertyChanged(() => DirectionNeedleBedRear);
                    OnPropertyChanged(() => DirectionNeedleBedRearViewModel);
                    break;
                case TableItemRefNodeRackingCorrectionProperties.DirectionAdditionalBedRear:
                    OnPropertyChanged(() => DirectionAdditionalBedRear);
                    OnPropertyChanged(() => DirectionAdditionalBedRearViewModel);
                    break;
                case TableItemRefNodeRackingCorrectionProperties.DirectionAdditionalBedFront:
                    OnPropertyChanged(() => DirectionAdditionalBedFront);
                    OnPropertyChanged(() => DirectionAdditionalBedFrontViewModel);
                    break;
                case TableItemRefNodeRackingCorrectionProperties.DirectionAdditionalBedLeft:
                    OnPropertyChanged(() => DirectionAdditionalBedLeft);
                    OnPropertyChanged(() => DirectionAdditionalBedLeftViewModel);
                    break;
                case TableItemRefNodeRackingCorrectionProperties.DirectionAdditionalBedRight:
                    OnPropertyChanged(() => DirectionAdditionalBedRight);
                    OnPropertyChanged(() => DirectionAdditionalBedRightViewModel);
                    break;
                // Speed cases map one to one onto the byte? properties.
                case TableItemRefNodeRackingCorrectionProperties.SpeedNeedleBedRear:
                    OnPropertyChanged(() => SpeedNeedleBedRear);
                    break;
                case TableItemRefNodeRackingCorrectionProperties.SpeedAdditionalBedRear:
                    OnPropertyChanged(() => SpeedAdditionalBedRear);
                    break;
                case TableItemRefNodeRackingCorrectionProperties.SpeedAdditionalBedFront:
                    OnPropertyChanged(() => SpeedAdditionalBedFront);
                    break;
                case TableItemRefNodeRackingCorrectionProperties.SpeedAdditionalBedDivided:
                    OnPropertyChanged(() => SpeedAdditionalBedDivided);
                    break;
                // Overracking cases map one to one; like the corrections, nothing else here
                // depends on these values.
                case TableItemRefNodeRackingCorrectionProperties.OverrackingNeedleBedRear:
                    OnPropertyChanged(() => OverrackingNeedleBedRear);
                    break;
                case TableItemRefNodeRackingCorrectionProperties.OverrackingAdditionalBedRear:
                    OnPropertyChanged(() => OverrackingAdditionalBedRear);
                    break;
                case TableItemRefNodeRackingCorrectionProperties.OverrackingAdditionalBedFront:
                    OnPropertyChanged(() => OverrackingAdditionalBedFront);
                    break;
                case TableItemRefNodeRackingCorrectionProperties.OverrackingAdditionalBedLeft:
                    OnPropertyChanged(() => OverrackingAdditionalBedLeft);
                    break;
                case TableItemRefNodeRackingCorrectionProperties.OverrackingAdditionalBedRight:
                    // Last case. An argument matched by none of the cases above still falls
                    // through to the forwarded NodeChanged below.
                    OnPropertyChanged(() => OverrackingAdditionalBedRight);
                    break;
            }
            // Defer to raising event NodeChanged
            itemChangedUiWeakEvent.FireEvent(this, new EventArgs<TableItemRefNodeRackingCorrectionProperties>(e.Argument));
        }
        #endregion Event handlers
    }
}
