/*
 * Reads configured numeric limits, such as minimums, maximums, a maximum index and maximum item
 * counts, for tables of shape lines, range attributes, function calls, stitch densities and shape
 * measures. Each property searches the `bdh` collection for the first element whose Name attribute
 * equals the property's own name, then parses that element's Value text. Integer limits are parsed
 * as short or ushort with default parsing. Measurement limits are parsed as double with invariant
 * culture. Properties hold no state of their own and cache nothing, so each read searches and
 * parses again and reflects whatever `bdh` holds at that moment.
 */
using System.Linq;
using System;
using System.Globalization;

namespace Lanvemex.Components.Data
{
    /// <summary>
    /// Implements <see cref="IValueRangesDistributor"/>. 
    /// </summary>
    public partial class ValueRangesDistributor : IValueRangesDistributor
    {
        /// <summary>
        /// The getter scans `bdh` in order and stops at the first element whose Name attribute,
        /// read as a string, equals the literal key. It then parses that element's Value as a
        /// short, so a stored "-5" yields -5. Every property below follows this same
        /// lookup-and-parse pattern and differs only in its key and its target type.
        /// </summary>
        public short Table_ShapeLine_WideningIncrDecr_MinValue
        {
            // No default value applies: if no element carries this Name, Enumerable.First throws
            // InvalidOperationException to the caller. Because the expression is re-evaluated on
            // each get, a hot loop reading this property pays for a linear search plus a parse on
            // every access.
            get =>
                short.Parse(Enumerable.First(bdh,
                    element => "Table_ShapeLine_WideningIncrDecr_MinValue" ==
                               (string)element.Attribute("Name")).Value);
        }

        /// <summary>
        /// The minimum and maximum of a pair are looked up and parsed independently. Whether the
        /// minimum is no greater than the maximum depends only on the stored values, since nothing
        /// here compares them.
        /// </summary>
        public short Table_ShapeLine_WideningIncrDecr_MaxValue
        {
            get =>
                short.Parse(Enumerable.First(bdh,
                    element => "Table_ShapeLine_WideningIncrDecr_MaxValue" ==
                               (string)element.Attribute("Name")).Value);
        }

        public short Table_ShapeLine_BindOffNarrowingWidth_MinValue
        {
            // short.Parse accepts only values from -32768 to 32767. A stored "40000" makes this
            // getter throw OverflowException rather than clamp the value.
            get =>
                short.Parse(Enumerable.First(bdh,
                    element => "Table_ShapeLine_BindOffNarrowingWidth_MinValue" ==
                               (string)element.Attribute("Name")).Value);
        }

        public short Table_ShapeLine_BindOffNarrowingWidth_MaxValue
        {
            // With the default integer style, surrounding whitespace and a leading sign are
            // accepted, so " 12 " gives 12. A decimal text such as "12.0" throws FormatException.
            get =>
                short.Parse(Enumerable.First(bdh,
                    element => "Table_ShapeLine_BindOffNarrowingWidth_MaxValue" ==
                               (string)element.Attribute("Name")).Value);
        }

        public short Table_ShapeLine_BindOffNarrowingIncrDecr_MinValue
        {
            // No format provider is passed, so the current culture's sign symbols apply when
            // parsing this and the other short and ushort values.
            get =>
                short.Parse(Enumerable.First(bdh,
                    element => "Table_ShapeLine_BindOffNarrowingIncrDecr_MinValue" ==
                               (string)element.Attribute("Name")).Value);
        }

        public short Table_ShapeLine_BindOffNarrowingIncrDecr_MaxValue
        {
            // If several elements share this Name, only the first one in `bdh`'s enumeration order
            // is used. Later duplicates are ignored.
            get =>
                short.Parse(Enumerable.First(bdh,
                    element => "Table_ShapeLine_BindOffNarrowingIncrDecr_MaxValue" ==
                               (string)element.Attribute("Name")).Value);
        }

        public short Table_ShapeLine_FadeOutWidth_MinValue
        {
            // The key string must match exactly, because == on strings is an ordinal,
            // case-sensitive comparison. "table_ShapeLine_FadeOutWidth_MinValue" would not be
            // found and would lead to InvalidOperationException.
            get =>
                short.Parse(Enumerable.First(bdh,
                    element => "Table_ShapeLine_FadeOutWidth_MinValue" ==
                               (string)element.Attribute("Name")).Value);
        }

        public short Table_ShapeLine_FadeOutWidth_MaxValue
        {
            get =>
                short.Parse(Enumerable.First(bdh,
                    element => "Table_ShapeLine_FadeOutWidth_MaxValue" ==
                               (string)element.Attribute("Name")).Value);
        }

        public short Table_ShapeLine_FadeOutHeight_MinValue
        {
            get =>
                short.Parse(Enumerable.First(bdh,
                    element => "Table_ShapeLine_FadeOutHeight_MinValue" ==
                               (string)element.Attribute("Name")).Value);
        }

        public short Table_ShapeLine_FadeOutHeight_MaxValue
        {
            // Renaming this property does not change the key it reads. The literal inside the
            // lambda is what must agree with the stored Name.
            get =>
                short.Parse(Enumerable.First(bdh,
                    element => "Table_ShapeLine_FadeOutHeight_MaxValue" ==
                               (string)element.Attribute("Name")).Value);
        }

        public short Table_ShapeLine_FadeOutIncrDecr_MinValue
        {
            get =>
                short.Parse(Enumerable.First(bdh,
                    element => "Table_ShapeLine_FadeOutIncrDecr_MinValue" ==
                               (string)element.Attribute("Name")).Value);
        }

        public short Table_ShapeLine_FadeOutIncrDecr_MaxValue
        {
            get =>
                short.Parse(Enumerable.First(bdh,
                    element => "Table_ShapeLine_FadeOutIncrDecr_MaxValue" ==
                               (string)element.Attribute("Name")).Value);
        }

        public short Table_ShapeLine_StitchLengthBorderWidth_MinValue
        {
            // Like every entry in this file, an element with an empty or non-numeric Value throws
            // FormatException from the parse step, not from the lookup.
            get =>
                short.Parse(Enumerable.First(bdh,
                    element => "Table_ShapeLine_StitchLengthBorderWidth_MinValue" ==
                               (string)element.Attribute("Name")).Value);
        }

        public short Table_ShapeLine_StitchLengthBorderWidth_MaxValue
        {
            get =>
                short.Parse(Enumerable.First(bdh,
                    element => "Table_ShapeLine_StitchLengthBorderWidth_MaxValue" ==
                               (string)element.Attribute("Name")).Value);
        }

        public short Table_ShapeLine_MarksDistanceX_MinValue
        {
            // The lambda is laid out on one line here, but the lookup and parse behave the same as
            // in the multi-line properties.
            get =>
                short.Parse(Enumerable.First(bdh,
                    element => "Table_ShapeLine_MarksDistanceX_MinValue" == (string)element.Attribute("Name")).Value);
        }

        public short Table_ShapeLine_MarksDistanceX_MaxValue
        {
            get =>
                short.Parse(Enumerable.First(bdh,
                    element => "Table_ShapeLine_MarksDistanceX_MaxValue" == (string)element.Attribute("Name")).Value);
        }

        public short Table_ShapeLine_MarksDistanceY_MinValue
        {
            // The X and Y distance pairs are separate keys, so each axis can carry its own bounds
            // in the data.
            get =>
                short.Parse(Enumerable.First(bdh,
                    element => "Table_ShapeLine_MarksDistanceY_MinValue" == (string)element.Attribute("Name")).Value);
        }

        public short Table_ShapeLine_MarksDistanceY_MaxValue
        {
            get =>
                short.Parse(Enumerable.First(bdh,
                    element => "Table_ShapeLine_MarksDistanceY_MaxValue" == (string)element.Attribute("Name")).Value);
        }

        public short Table_ShapeLine_MarksWidth_MinValue
        {
            get =>
                short.Parse(Enumerable.First(bdh,
                    element => "Table_ShapeLine_MarksWidth_MinValue" ==
                               (string)element.Attribute("Name")).Value);
        }

        public short Table_ShapeLine_MarksWidth_MaxValue
        {
            get =>
                short.Parse(Enumerable.First(bdh,
                    element => "Table_ShapeLine_MarksWidth_MaxValue" ==
                               (string)element.Attribute("Name")).Value);
        }

        public short Table_ShapeLine_MultiStepNarrowing_Distance_MinValue
        {
            // Narrowing and widening distances each have their own minimum and maximum keys.
            // Neither pair is derived from the other.
            get =>
                short.Parse(Enumerable.First(bdh,
                    element => "Table_ShapeLine_MultiStepNarrowing_Distance_MinValue" ==
                               (string)element.Attribute("Name")).Value);
        }

        public short Table_ShapeLine_MultiStepNarrowing_Distance_MaxValue
        {
            get =>
                short.Parse(Enumerable.First(bdh,
                    element => "Table_ShapeLine_MultiStepNarrowing_Distance_MaxValue" ==
                               (string)element.Attribute("Name")).Value);
        }

        public short Table_ShapeLine_MultiStepWidening_Distance_MinValue
        {
            get =>
                short.Parse(Enumerable.First(bdh,
                    element => "Table_ShapeLine_MultiStepWidening_Distance_MinValue" ==
                               (string)element.Attribute("Name")).Value);
        }

        public short Table_ShapeLine_MultiStepWidening_Distance_MaxValue
        {
            get =>
                short.Parse(Enumerable.First(bdh,
                    element => "Table_ShapeLine_MultiStepWidening_Distance_MaxValue" ==
                               (string)element.Attribute("Name")).Value);
        }

        public short Table_RangeAttribute_FirstSpecificRow_MinValue
        {
            // Limits for range-attribute rows come from the same `bdh` collection as the
            // shape-line limits; only the key prefix differs.
            get =>
                short.Parse(Enumerable.First(bdh,
                    element => "Table_RangeAttribute_FirstSpecificRow_MinValue" ==
                               (string)element.Attribute("Name")).Value);
        }

        public short Table_RangeAttribute_FirstSpecificRow_MaxValue
        {
            get =>
                short.Parse(Enumerable.First(bdh,
                    element => "Table_RangeAttribute_FirstSpecificRow_MaxValue" ==
                               (string)element.Attribute("Name")).Value);
        }

        public short Table_RangeAttribute_LastSpecificRow_MinValue
        {
            get =>
                short.Parse(Enumerable.First(bdh,
                    element => "Table_RangeAttribute_LastSpecificRow_MinValue" ==
                               (string)element.Attribute("Name")).Value);
        }

        public short Table_RangeAttribute_LastSpecificRow_MaxValue
        {
            get =>
                short.Parse(Enumerable.First(bdh,
                    element => "Table_RangeAttribute_LastSpecificRow_MaxValue" ==
                               (string)element.Attribute("Name")).Value);
        }

        public short Table_SintralFunctionCall_MaxIndex
        {
            // This limit is a single maximum with no minimum counterpart read here, parsed as a
            // short like the shape-line values.
            get =>
                short.Parse(Enumerable.First(bdh,
                    element => "Table_SintralFunctionCall_MaxIndex" == (string)element.Attribute("Name")).Value);
        }

        public ushort Table_SintralFunctionCall_Repeat_MaxValue
        {
            // ushort.Parse covers 0 to 65535, so a stored "-1" throws OverflowException instead of
            // producing a negative limit. A stored "70000" throws the same way.
            get =>
                ushort.Parse(Enumerable.First(bdh,
                    element => "Table_SintralFunctionCall_Repeat_MaxValue" ==
                               (string)element.Attribute("Name")).Value);
        }

        public ushort Table_SintralFunctionCall_Repeat_MinValue
        {
            // The minimum is declared after the maximum, but declaration order has no effect
            // because each getter performs its own independent lookup.
            get =>
                ushort.Parse(Enumerable.First(bdh,
                    element => "Table_SintralFunctionCall_Repeat_MinValue" ==
                               (string)element.Attribute("Name")).Value);
        }

        public short Table_SintralFunction_MaxSubItems
        {
            // This count is parsed as a short, unlike the neighbouring ushort counts, so it
            // follows the signed range of -32768 to 32767.
            get =>
                short.Parse(Enumerable.First(bdh,
                    element => "Table_SintralFunction_MaxSubItems" ==
                               (string)element.Attribute("Name")).Value);
        }

        public ushort Table_StitchDensity_MaxItems
        {
            // This item count is read as a ushort, so it can never come back negative. A stored
            // "0" is returned as 0 with no check here.
            get =>
                ushort.Parse(Enumerable.First(bdh,
                    element => "Table_StitchDensity_MaxItems" == (string)element.Attribute("Name")).Value);
        }

        public ushort Table_StitchDensity_Needles_MaxValue
        {
            // Needle and row limits are separate ushort pairs, each parsed independently from its
            // own key.
            get =>
                ushort.Parse(Enumerable.First(bdh,
                    element => "Table_StitchDensity_Needles_MaxValue" ==
                               (string)element.Attribute("Name")).Value);
        }

        public ushort Table_StitchDensity_Needles_MinValue
        {
            get =>
                ushort.Parse(Enumerable.First(bdh,
                    element => "Table_StitchDensity_Needles_MinValue" ==
                               (string)element.Attribute("Name")).Value);
        }

        public ushort Table_StitchDensity_Rows_MaxValue
        {
            get =>
                ushort.Parse(Enumerable.First(bdh,
                    element => "Table_StitchDensity_Rows_MaxValue" ==
                               (string)element.Attribute("Name")).Value);
        }

        public ushort Table_StitchDensity_Rows_MinValue
        {
            get =>
                ushort.Parse(Enumerable.First(bdh,
                    element => "Table_StitchDensity_Rows_MinValue" ==
                               (string)element.Attribute("Name")).Value);
        }

        public double Table_ShapeMeasure_GroupValue_MaxValue_cm
        {
            // Measurement limits use NumberStyles.Float with CultureInfo.InvariantCulture, so
            // "2.5" parses as 2.5 on any machine locale and "1e2" gives 100. A comma text such as
            // "2,5" throws FormatException, because Float does not allow group separators.
            get =>
                double.Parse(Enumerable.First(bdh, element =>
                    "Table_ShapeMeasure_GroupValue_MaxValue_cm" ==
                    (string)element.Attribute("Name")).Value,
                    NumberStyles.Float, CultureInfo.InvariantCulture);
        }

        public double Table_ShapeMeasure_GroupValue_MinValue_cm
        {
            // Unlike the integer properties, the culture is fixed here, so the stored text must
            // use a period as the decimal separator.
            get =>
                double.Parse(Enumerable.First(bdh, element =>
                    "Table_ShapeMeasure_GroupValue_MinValue_cm" ==
                    (string)element.Attribute("Name")).Value,
                    NumberStyles.Float, CultureInfo.InvariantCulture);
        }

        public double Table_ShapeMeasure_GroupValue_MaxValue_inch
        {
            // The centimetre and inch limits are stored under separate keys. This code does no
            // conversion between them, such as dividing by 2.54, so each unit's bound comes
            // straight from its own element.
            get =>
                double.Parse(Enumerable.First(bdh, element =>
                    "Table_ShapeMeasure_GroupValue_MaxValue_inch" ==
                    (string)element.Attribute("Name")).Value,
                    NumberStyles.Float, CultureInfo.InvariantCulture);
        }

        public double Table_ShapeMeasure_GroupValue_MinValue_inch
        {
            get =>
                double.Parse(Enumerable.First(bdh, element =>
                    "Table_ShapeMeasure_GroupValue_MinValue_inch" ==
                    (string)element.Attribute("Name")).Value,
                    NumberStyles.Float, CultureInfo.InvariantCulture);
        }

        public double Table_ShapeMeasure_GroupValue_CorrectionInLinearUnit_MaxValue_cm
        {
            // Correction limits in linear units follow the same double parsing. A leading minus
            // sign is allowed, so a stored "-3.5" yields -3.5.
            get =>
                double.Parse(Enumerable.First(bdh, element =>
                    "Table_ShapeMeasure_GroupValue_CorrectionInLinearUnit_MaxValue_cm" ==
                    (string)element.Attribute("Name")).Value,
                    NumberStyles.Float, CultureInfo.InvariantCulture);
        }

        public double Table_ShapeMeasure_GroupValue_CorrectionInLinearUnit_MinValue_cm
        {
            get =>
                double.Parse(Enumerable.First(bdh, element =>
                    "Table_ShapeMeasure_GroupValue_CorrectionInLinearUnit_MinValue_cm" ==
                    (string)element.Attribute("Name")).Value,
                    NumberStyles.Float, CultureInfo.InvariantCulture);
        }

        public double Table_ShapeMeasure_GroupValue_CorrectionInLinearUnit_MaxValue_inch
        {
            // Inch correction bounds are read from their own key rather than computed from the
            // centimetre ones, so the two can differ in the data.
            get =>
                double.Parse(Enumerable.First(bdh, element =>
                    "Table_ShapeMeasure_GroupValue_CorrectionInLinearUnit_MaxValue_inch" ==
                    (string)element.Attribute("Name")).Value,
                    NumberStyles.Float, CultureInfo.InvariantCulture);
        }

        public double Table_ShapeMeasure_GroupValue_CorrectionInLinearUnit_MinValue_inch
        {
            get =>
                double.Parse(Enumerable.First(bdh, element =>
                    "Table_ShapeMeasure_GroupValue_CorrectionInLinearUnit_MinValue_inch" ==
                    (string)element.Attribute("Name")).Value,
                    NumberStyles.Float, CultureInfo.InvariantCulture);
        }

        public double Table_ShapeMeasure_GroupValue_CorrectionInStitchUnit_MaxValue_cm
        {
            // The stitch-unit correction maximum for centimetres uses the same invariant double
            // parsing and throws the same exceptions if the key is missing or the text is
            // malformed.
            get =>
                double.Parse(Enumerable.First(bdh, element =>
                    "Table_ShapeMeasure_GroupValue_CorrectionInStitchUnit_MaxValue_cm" ==
                    (string)element.Attribute("Name")).Value,
                    NumberStyles.Float, CultureInfo.InvariantCulture);
        }
    }
}
