/*
 * Wraps one knitting range view model as a row of the printed range card and flattens its nested
 * view models into plain values the card can bind to. Every property reads through to the wrapped
 * item on each access, so the row holds no copy of the range's state. GetText turns the value of
 * one additional column into text, and the card measures its column widths with that text.
 */
using System.Globalization;
using System.Windows.Media;
using Lanvemex.Components.Data.PatternData.Tables;
using Lanvemex.Components.ViewModelFactory;

namespace Lanvemex.Components.UI.Printing2
{
    /// <summary>
    /// A row of the printed knitting range card (KnittingRangesCardViewModel's table): one knitting
    /// range and the values its columns show, under the names the card binds to.
    /// </summary>
    internal sealed class KnittingRangeTableItem
    {
        /// <summary>
        /// The only state of the row; nothing here replaces it after construction.
        /// </summary>
        private readonly ITableItemKnittingRangeViewModel item;

        public KnittingRangeTableItem(ITableItemKnittingRangeViewModel item)
        {
            this.item = item;
        }

        public ITableItemKnittingRangeViewModel Item
        {
            get { return item; }
        }

        /// <summary>
        /// The range's number: the main index, and the sub index after a dot for a sub range.
        /// </summary>
        public string DisplayIndex
        {
            get
            {
                // Example: a sub range with MainIndex 3 and SubIndex 2 shows "3.2", and a main
                // range with MainIndex 3 shows "3". Numbers are formatted in the current culture.
                return item.IsSubItem
                    ? string.Format(CultureInfo.CurrentCulture, "{0}.{1}", item.MainIndex, item.SubIndex)
                    : item.MainIndex.ToString(CultureInfo.CurrentCulture);
            }
        }

        public Color? YarnColor
        {
            // Each nested view model may be missing; the property then yields null instead of
            // throwing, and the printed cell stays empty.
            get { return item.YarnColorViewModel == null ? null : item.YarnColorViewModel.Color; }
        }

        public string KeName
        {
            get { return item.FillKnittingElementItemViewModel == null ? null : item.FillKnittingElementItemViewModel.Name; }
        }

        public bool RoundedOnTours
        {
            get { return item.IsRoundedOnTours; }
        }

        public int Factor
        {
            get { return item.Factor; }
        }

        public int? HeightInStitches
        {
            get { return item.HeightInStitches; }
        }

        public double? LinearHeight
        {
            get { return item.LinearHeightInCm; }
        }

        public string Measurement
        {
            get { return item.HeightByMeasurementViewModel == null ? null : item.HeightByMeasurementViewModel.Description; }
        }

        public KnittingRangeEnd? KnittingRangeEnd
        {
            get { return item.KnittingRangeEnd; }
        }

        public string StitchDensity
        {
            get { return item.StitchDensityViewModel == null ? null : item.StitchDensityViewModel.Description; }
        }

        public string StitchLengthFront
        {
            get { return item.StitchLengthFrontViewModel == null ? null : item.StitchLengthFrontViewModel.IndicatorText; }
        }

        public string StitchLengthRear
        {
            get { return item.StitchLengthRearViewModel == null ? null : item.StitchLengthRearViewModel.IndicatorText; }
        }

        /// <summary>
        /// The text of a column's cell, as the card's knitting ranges measure their column widths.
        /// </summary>
        internal string GetText(ShapeItemKnittingRangesViewModel.AdditionalColumnKind kind)
        {
            // Each branch boxes a typed value into one object so that a single ToString call can
            // format it.
            object value;
            switch (kind)
            {
                case ShapeItemKnittingRangesViewModel.AdditionalColumnKind.FillElement: value = KeName; break;
                // A bool formats as "True" or "False" here, with no translation.
                case ShapeItemKnittingRangesViewModel.AdditionalColumnKind.RoundedOnTours: value = RoundedOnTours; break;
                case ShapeItemKnittingRangesViewModel.AdditionalColumnKind.Factor: value = Factor; break;
                // A nullable with no value boxes to a null reference, so an unset height gives
                // null text rather than an empty string.
                case ShapeItemKnittingRangesViewModel.AdditionalColumnKind.Stitches: value = HeightInStitches; break;
                // double.ToString() uses the current culture, so 12.5 becomes "12,5" in a culture
                // that uses a decimal comma.
                case ShapeItemKnittingRangesViewModel.AdditionalColumnKind.Cm: value = LinearHeight; break;
                case ShapeItemKnittingRangesViewModel.AdditionalColumnKind.Measure: value = Measurement; break;
                // An enum value formats as its member name.
                case ShapeItemKnittingRangesViewModel.AdditionalColumnKind.KnittingRangeEnd: value = KnittingRangeEnd; break;
                case ShapeItemKnittingRangesViewModel.AdditionalColumnKind.Density: value = StitchDensity; break;
                case ShapeItemKnittingRangesViewModel.AdditionalColumnKind.SLFront: value = StitchLengthFront; break;
                case ShapeItemKnittingRangesViewModel.AdditionalColumnKind.SLRear: value = StitchLengthRear; break;
                // Column kinds not listed here have no text.
                default: value = null; break;
            }
            // Returns null for every missing value, so callers must accept null as well as
            // strings.
            return value == null ? null : value.ToString();
        }
    }
}
