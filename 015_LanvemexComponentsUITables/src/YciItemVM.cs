/*
 * Wraps one ITableItemYci table row for binding. Each editable value is read from Item, scaled
 * from its stored integer into a decimal, and written back through ItemRw only when it changes.
 * After a write, ApplyItemToSource and then OnAutoPropertyChanged run, in that order. Rows where
 * IsMainItem is true act as headers: their numeric values read as null, YarnCarrier reads empty,
 * and only they carry a color. Each value has a matching validation property built by
 * CreateValidation, using bounds from the injected range provider.
 */
using System;
using System.Diagnostics;
using Lanvemex.Components.Business;
using Lanvemex.Components.Data;
using Lanvemex.Components.Data.PatternData.Tables;
using Lanvemex.Components.UI.CommonResources.Helpers;

namespace Lanvemex.Components.UI.Tables
{
    [DebuggerDisplay("YciItemVM Key = {Key}")]
    public sealed class YciItemVM : TableDataBaseItemVM
    {
        /// <summary>
        /// Resolved once per instance and read each time a validation property is built, so a row
        /// keeps the bounds provider it got at construction.
        /// </summary>
        private readonly IValueRangesDistributor valueRanges = DependencyInjectionFactory.GetInstance<IValueRangesDistributor>();

        public YciItemVM(ITableItemYci item)
            : base(item)
        {
            // A row whose inner key is zero starts with its sub-items shown; every other row keeps
            // the base default.
            if(item.Key.Key == 0)
            {
                this.IsShownSubItems = true;
            }
        }

        /// <summary>
        /// Leaves IsShownSubItems at its base default, because no key is available to inspect.
        /// </summary>
        public YciItemVM()
        {
        }

        public decimal? EngagingWidth
        {
            get
            {
                if (this.IsMainItem)
                {
                    return null;
                }

                // The value is stored in tenths, so a stored 25 reads as 2.5.
                var value = this.Item.EngagingWidth;
                if (value == null)
                {
                    return null;
                }

                return ((decimal)value.Value) / 10;
            }

            set
            {
                // Decimal to short truncates toward zero, so 2.57 becomes 25. A value whose tenths
                // fall outside the short range throws OverflowException instead of wrapping.
                short? converted = value == null ? new Nullable<short>() : (short)(value.Value * 10);

                // Skipping unchanged values avoids a needless write-back and change notification,
                // for example when the view echoes the same value after a rebind.
                if (ValidationOperation.HasNullAbleChanged(converted, this.Item.EngagingWidth))
                {
                    // The write must reach ItemRw before ApplyItemToSource, so the source receives
                    // the new value.
                    this.ItemRw.EngagingWidth = converted;
                    this.ApplyItemToSource();
                    this.OnAutoPropertyChanged();
                }
            }
        }

        /// <summary>
        /// One decimal place with a step of 0.1 matches the tenths storage, so any value that
        /// passes can be stored exactly.
        /// </summary>
        public IValidation EngagingWidthValidation => this.CreateValidation(this.valueRanges.Table_Ypi_MeshWidthToLeft_MinValue, this.valueRanges.Table_Ypi_MeshWidthToLeft_MaxValue, 1, 0.1);

        public decimal? HeightOffset
        {
            get
            {
                if (this.IsMainItem)
                {
                    return null;
                }

                var value = this.Item.HeightOffset;
                if (value == null)
                {
                    return null;
                }

                return ((decimal)value.Value) / 10;
            }

            set
            {
                // The sbyte target holds only -128 to 127 tenths, so input outside -12.8 to 12.7
                // throws OverflowException on the cast. Values truncate toward zero, so -1.25
                // becomes -12.
                sbyte? converted = value == null ? new Nullable<sbyte>() : (sbyte)(value.Value * 10);

                if (ValidationOperation.HasNullAbleChanged(converted, this.Item.HeightOffset))
                {
                    this.ItemRw.HeightOffset = converted;
                    this.ApplyItemToSource();
                    this.OnAutoPropertyChanged();
                }
            }
        }

        public IValidation HeightOffsetValidation => this.CreateValidation(this.valueRanges.Table_Ypi_HeightOffsetToLeft_MinValue, this.valueRanges.Table_Ypi_HeightOffsetToLeft_MaxValue, 1, 0.1);

        /// <summary>
        /// Hides the base Item with a typed view; it reads null if the underlying item is not an
        /// ITableItemYci.
        /// </summary>
        public new ITableItemYci Item
        {
            get
            {
                return base.Item as ITableItemYci;
            }

            set
            {
                base.Item = value;
            }
        }

        public override DataColor ItemColor
        {
            get
            {
                // Only header rows expose a color; other rows read null and ignore assignments, so
                // the color stays on the main item.
                if (this.IsMainItem)
                {
                    return base.ItemColor;
                }

                return null;
            }

            set
            {
                if (this.IsMainItem)
                {
                    base.ItemColor = value;
                }
            }
        }

        /// <summary>
        /// Writable counterpart of Item. The setters write here, while the getters and change
        /// checks read Item.
        /// </summary>
        public new ITableItemYciRw ItemRw
        {
            get
            {
                return base.ItemRw as ITableItemYciRw;
            }
        }

        public decimal? Ka
        {
            get
            {
                if (this.IsMainItem)
                {
                    return null;
                }

                var value = this.Item.Ka;
                if (value == null)
                {
                    return null;
                }

                return ((decimal)value.Value) / 10;
            }

            set
            {
                short? converted = value == null ? new Nullable<short>() : (short)(value.Value * 10);

                if (ValidationOperation.HasNullAbleChanged(converted, this.Item.Ka))
                {
                    this.ItemRw.Ka = converted;
                    this.ApplyItemToSource();
                    this.OnAutoPropertyChanged();
                }
            }
        }

        /// <summary>
        /// The 0.5 step with one decimal place admits values such as 1.0 and 1.5, stored as 10 and
        /// 15.
        /// </summary>
        public IValidation KaValidation => this.CreateValidation(this.valueRanges.Table_Yci_Ka_MinValue, this.valueRanges.Table_Yci_Ka_MaxValue, 1, 0.5);

        public decimal? Kb
        {
            get
            {
                if (this.IsMainItem)
                {
                    return null;
                }

                var value = this.Item.Kb;
                if (value == null)
                {
                    return null;
                }

                return ((decimal)value.Value) / 10;
            }

            set
            {
                short? converted = value == null ? new Nullable<short>() : (short)(value.Value * 10);

                if (ValidationOperation.HasNullAbleChanged(converted, this.Item.Kb))
                {
                    this.ItemRw.Kb = converted;
                    this.ApplyItemToSource();
                    this.OnAutoPropertyChanged();
                }
            }
        }

        public IValidation KbValidation => this.CreateValidation(this.valueRanges.Table_Yci_Kb_MinValue, this.valueRanges.Table_Yci_Kb_MaxValue, 1, 0.5);

        public decimal? KIa
        {
            get
            {
                if (this.IsMainItem)
                {
                    return null;
                }

                var value = this.Item.KIa;
                if (value == null)
                {
                    return null;
                }

                return ((decimal)value.Value) / 10;
            }

            set
            {
                short? converted = value == null ? new Nullable<short>() : (short)(value.Value * 10);

                if (ValidationOperation.HasNullAbleChanged(converted, this.Item.KIa))
                {
                    this.ItemRw.KIa = converted;
                    this.ApplyItemToSource();
                    this.OnAutoPropertyChanged();
                }
            }
        }

        public IValidation KIaValidation => this.CreateValidation(this.valueRanges.Table_Yci_Kia_MinValue, this.valueRanges.Table_Yci_Kia_MaxValue, 1, 0.5);

        public decimal? KIb
        {
            get
            {
                if (this.IsMainItem)
                {
                    return null;
                }

                var value = this.Item.KIb;
                if (value == null)
                {
                    return null;
                }

                return ((decimal)value.Value) / 10;
            }

            set
            {
                short? converted = value == null ? new Nullable<short>() : (short)(value.Value * 10);

                if (ValidationOperation.HasNullAbleChanged(converted, this.Item.KIb))
                {
                    this.ItemRw.KIb = converted;
                    this.ApplyItemToSource();
                    this.OnAutoPropertyChanged();
                }
            }
        }

        public IValidation KIbValidation => this.CreateValidation(this.valueRanges.Table_Yci_Kib_MinValue, this.valueRanges.Table_Yci_Kib_MaxValue, 1, 0.5);

        public decimal? MSEC
        {
            get
            {
                if (this.IsMainItem)
                {
                    return null;
                }

                var value = this.Item.MSEC;
                if (value == null)
                {
                    return null;
                }

                // The value is stored in hundredths, so 123 reads as 1.23. The rounding to two
                // places keeps the displayed scale fixed.
                return Math.Round(((decimal?)this.Item.MSEC / 100).Value, 2);
            }

            set
            {
                ushort? converted = null;
                if (value != null)
                {
                    // Math.Round on a decimal rounds halves to even, so 1.235 becomes 124 and
                    // 1.245 also becomes 124. A negative value throws on the ushort cast.
                    converted = (ushort)Math.Round((value * 100).Value);
                }

                if (ValidationOperation.HasNullAbleChanged(converted, this.Item.MSEC))
                {
                    this.ItemRw.MSEC = converted;
                    this.ApplyItemToSource();
                    this.OnAutoPropertyChanged();
                }
            }
        }

        /// <summary>
        /// Two decimal places with a 0.05 step match the hundredths storage, admitting 1.05 but not
        /// 1.03.
        /// </summary>
        public IValidation MSECValidation => this.CreateValidation(this.valueRanges.Table_Yci_Msec_MinValue, this.valueRanges.Table_Yci_Msec_MaxValue, 2, 0.05);

        /// <summary>
        /// Stored and shown unscaled, so no conversion or rounding applies.
        /// </summary>
        public byte? V
        {
            get
            {
                if (this.IsMainItem)
                {
                    return null;
                }

                return this.Item.V;
            }

            set
            {
                if (ValidationOperation.HasNullAbleChanged(value, this.Item.V))
                {
                    this.ItemRw.V = value;
                    this.ApplyItemToSource();
                    this.OnAutoPropertyChanged();
                }
            }
        }

        /// <summary>
        /// Zero decimal places and a zero step mean only the range rule is added, plus the
        /// empty-value rule for the first main index.
        /// </summary>
        public IValidation VValidation => this.CreateValidation(this.valueRanges.Table_Yci_V_MinValue, this.valueRanges.Table_Yci_V_MaxValue, 0, 0);

        public string YarnCarrier
        {
            get
            {
                if (this.IsMainItem)
                {
                    return string.Empty;
                }

                return this.Item.Name;
            }
        }

        /// <summary>
        /// Unlike the other values, this has no header-row check and reads straight from Item.
        /// </summary>
        public ushort Yci => this.Item.YCI;

        /// <summary>
        /// Builds a fresh validation on every call, so each read of a validation property returns a
        /// new object. A range rule is always added; the other rules depend on the arguments and
        /// the row.
        /// </summary>
        private IValidation CreateValidation(double minimum, double maximal, int decimalPlaces, double stepSize)
        {
            var validation = DependencyInjectionFactory.GetInstance<IValidation>();

            var rangeRule = validation.CreateRule<IRangeRule>();
            rangeRule.Minimum = (decimal)minimum;
            rangeRule.Maximum = (decimal)maximal;
            validation.AddRule(rangeRule);

            // Passing zero decimal places leaves the decimal-places rule out entirely.
            if (decimalPlaces != 0)
            {
                var decimalPlacesRule = validation.CreateRule<IDecimalPlacesRule>();
                decimalPlacesRule.DecimalPlaces = decimalPlaces;
                validation.AddRule(decimalPlacesRule);
            }

            // Comparing against double.Epsilon treats only an exact zero step as "no step rule".
            if (Math.Abs(stepSize) > double.Epsilon)
            {
                var stepSizeRule = validation.CreateRule<IStepSizeRule>();
                stepSizeRule.StepSize = (decimal)stepSize;
                validation.AddRule(stepSizeRule);
            }

            // Only rows with MainIndex zero reject an empty value; other rows may leave the field
            // blank.
            if (this.MainIndex == 0)
            {
                validation.CreateAndAddRule<IDenyEmptyValueRule>();
            }

            return validation;
        }
    }
}
