/*
 * Wraps one YDI table entry as a table row view model and distinguishes main rows from sub rows
 * through the base IsMainItem flag. Main rows show no color, positions or carrier name. Sub rows
 * expose their positions, which are stored in tenths as ushort, as doubles. Each position setter
 * writes through ItemRw, calls ApplyItemToSource and raises a change notification.
 */
using Lanvemex.Components.Data;
using Lanvemex.Components.Data.PatternData.Tables;
using Lanvemex.Components.UI.CommonResources.Helpers;
using System.Diagnostics;

namespace Lanvemex.Components.UI.Tables
{
    [DebuggerDisplay("YdiItemVM Key = {Key}")]
    public sealed class YdiItemVM : TableDataBaseItemVM
    {
        private int runningNumber;

        public YdiItemVM(ITableItemYdi item) : base(item)
        {
            // Entries whose key is 0 start with their sub items expanded.
            if (item.Key.Key == 0)
            {
                IsShownSubItems = true;
            }
        }

        public YdiItemVM()
        {
        }

        public override DataColor ItemColor
        {
            // Sub rows have no color of their own, and a color written to one is dropped.
            get => IsMainItem ? base.ItemColor : null;
            set
            {
                if (IsMainItem)
                {
                    base.ItemColor = value;
                }
            }
        }
        public ITableItemYdi Item
        {
            get => base.Item as ITableItemYdi;
            set => base.Item = value;
        }

        public ITableItemYdiRw ItemRw => base.ItemRw as ITableItemYdiRw;

        public double? PositionLeft
        {
            // Stored values are tenths, so 123 reads as 12.3.
            get => IsMainItem ? null : Item.PositionLeft.HasValue ? Item.PositionLeft.Value / 10.0 : null;
            set
            {
                // The cast truncates: 12.3 becomes 123, and any digits past the tenths are lost.
                ushort? positionLeft = value.HasValue ? (ushort?)(value.Value * 10.0) : default(ushort?);
                // Writes back, updates the source and notifies only on a real change, including
                // null to value.
                if (ValidationOperation.HasNullAbleChanged(positionLeft, Item.PositionLeft))
                {
                    ItemRw.PositionLeft = positionLeft;
                    ApplyItemToSource();
                    OnAutoPropertyChanged("PositionLeft");
                }
            }
        }

        public double? PositionRight
        {
            get => IsMainItem ? null : Item.PositionRight.HasValue ? Item.PositionRight.Value / 10.0 : null;
            set
            {
                // Uses the same tenths scaling and write-through as PositionLeft.
                ushort? positionRight = value.HasValue ? (ushort?)(value.Value * 10.0) : default(ushort?);
                if (ValidationOperation.HasNullAbleChanged(positionRight, Item.PositionRight))
                {
                    ItemRw.PositionRight = positionRight;
                    ApplyItemToSource();
                    OnAutoPropertyChanged("PositionRight");
                }
            }
        }

        public int RunningNumber
        {
            get => runningNumber;
            set
            {
                if (runningNumber != value)
                {
                    runningNumber = value;
                    OnAutoPropertyChanged(nameof(RunningNumber));
                }
            }
        }

        public ushort YDI => Item.YDI;

        /// <summary>
        /// Main rows show an empty carrier name.
        /// </summary>
        public string YarnCarrier => IsMainItem ? string.Empty : Item.Name;
    }
}
