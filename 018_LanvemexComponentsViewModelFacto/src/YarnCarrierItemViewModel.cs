/*
 * Exposes one yarn carrier table row as editable properties. Each getter reads the typed Item.
 * Each setter that gets a new value writes it into the read-write ItemRw, calls ApplyItemToData,
 * and only then raises the notification by property name. UpdateDataItem works the other way: it
 * reloads the row from the table by Key and refreshes every binding at once. A new property should
 * follow the same order as the existing ones.
 */
using Lanvemex.Components.Data;
using Lanvemex.Components.Data.PatternData.State;
using Lanvemex.Components.Data.PatternData.Tables;

namespace Lanvemex.Components.ViewModelFactory
{
    public class YarnCarrierItemViewModel : TableRepositoryItem<ITableYarnCarrier>, IYarnCarrierItemViewModel
    {

        /// <summary>
        /// Keeps no state of its own; every property reads and writes through the base item by way
        /// of Item and ItemRw.
        /// </summary>
        public YarnCarrierItemViewModel(ITableYarnCarrier table, ITableItemBase tableItem)
            : base(table, tableItem)
        {
        }


        public IControlDataEnums.YCBorderPos BorderPos
        {
            get
            {
                return Item.BorderPos;
            }
            set
            {
                // A value equal to the current one returns before any write, so the table is not
                // touched and no notification is raised.
                if (BorderPos != value)
                {
                    ItemRw.BorderPos = value;
                    ApplyItemToData();
                    // The string must match the property name exactly; renaming any property in
                    // this class means editing its string too.
                    OnAutoPropertyChanged("BorderPos");
                }
            }
        }


        /// <summary>
        /// Unsigned, so the offset runs from 0 to 65535, unlike the correction and Yd values below,
        /// which are signed shorts and can be negative.
        /// </summary>
        public ushort BorderPosOffsetNeedle
        {
            get
            {
                return Item.BorderPosOffsetNeedle;
            }
            set
            {
                if (BorderPosOffsetNeedle != value)
                {
                    ItemRw.BorderPosOffsetNeedle = value;
                    ApplyItemToData();
                    OnAutoPropertyChanged("BorderPosOffsetNeedle");
                }
            }
        }


        public IControlDataEnums.Clamp Clamp
        {
            get
            {
                return Item.Clamp;
            }
            set
            {
                if (Clamp != value)
                {
                    ItemRw.Clamp = value;
                    ApplyItemToData();
                    OnAutoPropertyChanged("Clamp");
                }
            }
        }


        public ushort ClampOffsetRow
        {
            get
            {
                return Item.ClampOffsetRow;
            }
            set
            {
                if (ClampOffsetRow != value)
                {
                    ItemRw.ClampOffsetRow = value;
                    ApplyItemToData();
                    OnAutoPropertyChanged("ClampOffsetRow");
                }
            }
        }


        public short CorrectionLeft
        {
            get
            {
                return Item.CorrectionLeft;
            }
            set
            {
                if (CorrectionLeft != value)
                {
                    ItemRw.CorrectionLeft = value;
                    ApplyItemToData();
                    OnAutoPropertyChanged("CorrectionLeft");
                }
            }
        }


        public short CorrectionRight
        {
            get
            {
                return Item.CorrectionRight;
            }
            set
            {
                if (CorrectionRight != value)
                {
                    ItemRw.CorrectionRight = value;
                    ApplyItemToData();
                    OnAutoPropertyChanged("CorrectionRight");
                }
            }
        }


        public bool IsPlatingAutarc
        {
            get
            {
                return Item.IsPlatingAutarc;
            }
            set
            {
                if (IsPlatingAutarc != value)
                {
                    ItemRw.IsPlatingAutarc = value;
                    ApplyItemToData();
                    OnAutoPropertyChanged("IsPlatingAutarc");
                }
            }
        }


        public ushort Order
        {
            get
            {
                return Item.Order;
            }
            set
            {
                if (Order != value)
                {
                    ItemRw.Order = value;
                    ApplyItemToData();
                    OnAutoPropertyChanged("Order");
                }
            }
        }


        public byte ReplacementColor
        {
            get
            {
                return Item.ReplacementColor;
            }
            set
            {
                if (ReplacementColor != value)
                {
                    ItemRw.ReplacementColor = value;
                    ApplyItemToData();
                    OnAutoPropertyChanged("ReplacementColor");
                }
            }
        }


        public IControlDataEnums.YCSwing Swing
        {
            get
            {
                return Item.Swing;
            }
            set
            {
                if (Swing != value)
                {
                    ItemRw.Swing = value;
                    ApplyItemToData();
                    OnAutoPropertyChanged("Swing");
                }
            }
        }


        public byte? YcHomePositionLeft
        {
            get
            {
                return Item.YcHomePositionLeft;
            }
            set
            {
                // Null against a number counts as a change, so clearing the value writes null
                // through to the table.
                if (YcHomePositionLeft != value)
                {
                    ItemRw.YcHomePositionLeft = value;
                    ApplyItemToData();
                    OnAutoPropertyChanged("YcHomePositionLeft");
                }
            }
        }


        public byte? YcHomePositionRight
        {
            get
            {
                return Item.YcHomePositionRight;
            }
            set
            {
                if (YcHomePositionRight != value)
                {
                    ItemRw.YcHomePositionRight = value;
                    ApplyItemToData();
                    OnAutoPropertyChanged("YcHomePositionRight");
                }
            }
        }


        public short YdLeft
        {
            get
            {
                return Item.YdLeft;
            }
            set
            {
                if (YdLeft != value)
                {
                    ItemRw.YdLeft = value;
                    ApplyItemToData();
                    OnAutoPropertyChanged("YdLeft");
                }
            }
        }


        public short YdRight
        {
            get
            {
                return Item.YdRight;
            }
            set
            {
                if (YdRight != value)
                {
                    ItemRw.YdRight = value;
                    ApplyItemToData();
                    OnAutoPropertyChanged("YdRight");
                }
            }
        }


        protected ITableItemYarnCarrier Item
        {
            // A hard cast: a base item that is not an ITableItemYarnCarrier throws
            // InvalidCastException on the first read.
            get { return (ITableItemYarnCarrier)base.Item; }
            set { base.Item = value; }
        }


        /// <summary>
        /// Uses as, so a base ItemRw of another type yields null rather than throwing, unlike the
        /// cast in Item.
        /// </summary>
        protected ITableItemYarnCarrierRw ItemRw => (base.ItemRw as ITableItemYarnCarrierRw);


        public override void UpdateDataItem()
        {
            // Replaces the held row with a fresh one read by Key and then notifies all properties,
            // since any of them may differ in the table.
            Item = Table.Get(Key);
            OnAllPropertiesChanged();
        }
    }
}
