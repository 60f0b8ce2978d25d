/*
 * Exposes configured limits for yarn-carrier and shape-line table fields as get-only properties of
 * the partial ValueRangesDistributor class. Every getter looks in the class's shared bdh sequence
 * for the first element whose local name equals the property's own name, then parses that
 * element's text into the property's type: byte, ushort, short or double. Nothing is cached, so
 * each read repeats the linear search and the parse. A missing element makes First throw
 * InvalidOperationException, and text that does not fit the type makes Parse throw FormatException
 * or OverflowException; neither is caught here.
 */
namespace Lanvemex.Components.Data
{
    using System.Globalization;
    using System.Linq;


    public partial class ValueRangesDistributor : IValueRangesDistributor
    {
        /// <summary>
        /// The byte getters accept only 0 to 255, so a stored "300" or "-1" throws
        /// OverflowException when read.
        /// </summary>
        public byte Table_YarnCarrier_HomeRightPosition_MaxValue
        {
            get
            {
                // First stops at the earliest match, so if two elements share this local name only
                // the first one counts and later duplicates are ignored.
                return byte.Parse(bdh.First(e => e.Name.LocalName == "Table_YarnCarrier_HomeRightPosition_MaxValue").Value);
            }
        }

        public byte Table_YarnCarrier_HomeRightPosition_MinValue
        {
            get
            {
                // The min bound is read on its own; nothing here compares it with the max, so a
                // stored min above the max is returned unchanged.
                return byte.Parse(bdh.First(e => e.Name.LocalName == "Table_YarnCarrier_HomeRightPosition_MinValue").Value);
            }
        }

        /// <summary>
        /// ClampAfterRow and ClampOpenAfterRow are two more independent byte pairs, each looked up
        /// by its exact property name.
        /// </summary>
        public byte Table_YarnCarrier_ClampAfterRow_MaxValue
        {
            get
            {
                return byte.Parse(bdh.First(e => e.Name.LocalName == "Table_YarnCarrier_ClampAfterRow_MaxValue").Value);
            }
        }

        public byte Table_YarnCarrier_ClampAfterRow_MinValue
        {
            get
            {
                return byte.Parse(bdh.First(e => e.Name.LocalName == "Table_YarnCarrier_ClampAfterRow_MinValue").Value);
            }
        }

        public byte Table_YarnCarrier_ClampOpenAfterRow_MaxValue
        {
            get
            {
                return byte.Parse(bdh.First(e => e.Name.LocalName == "Table_YarnCarrier_ClampOpenAfterRow_MaxValue").Value);
            }
        }

        public byte Table_YarnCarrier_ClampOpenAfterRow_MinValue
        {
            get
            {
                return byte.Parse(bdh.First(e => e.Name.LocalName == "Table_YarnCarrier_ClampOpenAfterRow_MinValue").Value);
            }
        }

        /// <summary>
        /// ushort raises the upper limit to 65535 but still rejects negatives, so "70000" or "-3"
        /// throws OverflowException.
        /// </summary>
        public ushort Table_YarnCarrier_WaitingPosition_MaxValue
        {
            get
            {
                // The integer parses pass no format provider, so they use the current culture with
                // the default integer style. Surrounding whitespace and a leading sign are
                // accepted, but group separators are not, so "1,000" throws FormatException.
                return ushort.Parse(bdh.First(e => e.Name.LocalName == "Table_YarnCarrier_WaitingPosition_MaxValue").Value);
            }
        }

        public ushort Table_YarnCarrier_WaitingPosition_MinValue
        {
            get
            {
                return ushort.Parse(bdh.First(e => e.Name.LocalName == "Table_YarnCarrier_WaitingPosition_MinValue").Value);
            }
        }

        public double Table_YarnCarrier_CorrectionLeft_MaxValue
        {
            get
            {
                // NumberStyles.Any with InvariantCulture makes '.' the decimal point and ',' a
                // group separator, independent of machine settings. For example, "1,234.5" gives
                // 1234.5, "2.5E-1" gives 0.25 and "(3)" gives -3. A comma-decimal text such as
                // "0,5" parses as 5 rather than 0.5.
                return double.Parse(bdh.First(e => e.Name.LocalName == "Table_YarnCarrier_CorrectionLeft_MaxValue").Value, NumberStyles.Any, CultureInfo.InvariantCulture);
            }
        }

        /// <summary>
        /// Unlike the byte and ushort bounds, these double bounds may be negative or fractional,
        /// since a sign, exponent or parentheses are all allowed.
        /// </summary>
        public double Table_YarnCarrier_CorrectionLeft_MinValue
        {
            get
            {
                return double.Parse(bdh.First(e => e.Name.LocalName == "Table_YarnCarrier_CorrectionLeft_MinValue").Value, NumberStyles.Any, CultureInfo.InvariantCulture);
            }
        }

        /// <summary>
        /// CorrectionRight is parsed exactly like CorrectionLeft, so a stored value reads the same
        /// on any machine culture.
        /// </summary>
        public double Table_YarnCarrier_CorrectionRight_MaxValue
        {
            get
            {
                return double.Parse(bdh.First(e => e.Name.LocalName == "Table_YarnCarrier_CorrectionRight_MaxValue").Value, NumberStyles.Any, CultureInfo.InvariantCulture);
            }
        }

        public double Table_YarnCarrier_CorrectionRight_MinValue
        {
            get
            {
                return double.Parse(bdh.First(e => e.Name.LocalName == "Table_YarnCarrier_CorrectionRight_MinValue").Value, NumberStyles.Any, CultureInfo.InvariantCulture);
            }
        }

        /// <summary>
        /// The YdLeft and YdRight pairs follow the same invariant double parsing as the Correction
        /// pairs above.
        /// </summary>
        public double Table_YarnCarrier_YdLeft_MaxValue
        {
            get
            {
                return double.Parse(bdh.First(e => e.Name.LocalName == "Table_YarnCarrier_YdLeft_MaxValue").Value, NumberStyles.Any, CultureInfo.InvariantCulture);
            }
        }

        public double Table_YarnCarrier_YdLeft_MinValue
        {
            get
            {
                return double.Parse(bdh.First(e => e.Name.LocalName == "Table_YarnCarrier_YdLeft_MinValue").Value, NumberStyles.Any, CultureInfo.InvariantCulture);
            }
        }

        public double Table_YarnCarrier_YdRight_MaxValue
        {
            get
            {
                return double.Parse(bdh.First(e => e.Name.LocalName == "Table_YarnCarrier_YdRight_MaxValue").Value, NumberStyles.Any, CultureInfo.InvariantCulture);
            }
        }

        public double Table_YarnCarrier_YdRight_MinValue
        {
            get
            {
                return double.Parse(bdh.First(e => e.Name.LocalName == "Table_YarnCarrier_YdRight_MinValue").Value, NumberStyles.Any, CultureInfo.InvariantCulture);
            }
        }

        /// <summary>
        /// short covers -32768 to 32767, so a stored "-5" is valid while "40000" throws
        /// OverflowException.
        /// </summary>
        public short Table_Yc_Ncc_MaxValue
        {
            get
            {
                return short.Parse(bdh.First(e => e.Name.LocalName == "Table_Yc_Ncc_MaxValue").Value);
            }
        }

        public short Table_Yc_Ncc_MinValue
        {
            get
            {
                return short.Parse(bdh.First(e => e.Name.LocalName == "Table_Yc_Ncc_MinValue").Value);
            }
        }

        /// <summary>
        /// This is a single default rather than a min/max pair, so callers get one short with no
        /// paired bound.
        /// </summary>
        public short Table_Yc_EngagingWidth_DefaultValue
        {
            get
            {
                return short.Parse(bdh.First(e => e.Name.LocalName == "Table_Yc_EngagingWidth_DefaultValue").Value);
            }
        }

        /// <summary>
        /// Min is declared before Max from here on. The order has no effect, because each getter
        /// finds its element by name and not by position.
        /// </summary>
        public short Table_ShapeLine_FactorRepeat_MinValue
        {
            get
            {
                return short.Parse(bdh.First(e => e.Name.LocalName == "Table_ShapeLine_FactorRepeat_MinValue").Value);
            }
        }

        public short Table_ShapeLine_FactorRepeat_MaxValue
        {
            get
            {
                return short.Parse(bdh.First(e => e.Name.LocalName == "Table_ShapeLine_FactorRepeat_MaxValue").Value);
            }
        }

        /// <summary>
        /// The X and Y coordinate bounds are signed shorts, so negative limits such as "-100" parse
        /// normally.
        /// </summary>
        public short Table_ShapeLine_CoordinateX_MinValue
        {
            get
            {
                return short.Parse(bdh.First(e => e.Name.LocalName == "Table_ShapeLine_CoordinateX_MinValue").Value);
            }
        }

        public short Table_ShapeLine_CoordinateX_MaxValue
        {
            get
            {
                return short.Parse(bdh.First(e => e.Name.LocalName == "Table_ShapeLine_CoordinateX_MaxValue").Value);
            }
        }

        public short Table_ShapeLine_CoordinateY_MinValue
        {
            get
            {
                return short.Parse(bdh.First(e => e.Name.LocalName == "Table_ShapeLine_CoordinateY_MinValue").Value);
            }
        }

        public short Table_ShapeLine_CoordinateY_MaxValue
        {
            get
            {
                return short.Parse(bdh.First(e => e.Name.LocalName == "Table_ShapeLine_CoordinateY_MaxValue").Value);
            }
        }

        /// <summary>
        /// The SteppingFactor pair is read with the same short parsing, so a fractional text like
        /// "1.5" throws FormatException.
        /// </summary>
        public short Table_ShapeLine_Coordinate_SteppingFactor_MinValue
        {
            get
            {
                return short.Parse(bdh.First(e => e.Name.LocalName == "Table_ShapeLine_Coordinate_SteppingFactor_MinValue").Value);
            }
        }

        public short Table_ShapeLine_Coordinate_SteppingFactor_MaxValue
        {
            get
            {
                return short.Parse(bdh.First(e => e.Name.LocalName == "Table_ShapeLine_Coordinate_SteppingFactor_MaxValue").Value);
            }
        }

        /// <summary>
        /// The Narrowing width, step and overlap pairs that follow are each separate lookups, so
        /// changing one element's text affects only its own getter.
        /// </summary>
        public short Table_ShapeLine_NarrowingWidth_MinValue
        {
            get
            {
                return short.Parse(bdh.First(e => e.Name.LocalName == "Table_ShapeLine_NarrowingWidth_MinValue").Value);
            }
        }

        public short Table_ShapeLine_NarrowingWidth_MaxValue
        {
            get
            {
                return short.Parse(bdh.First(e => e.Name.LocalName == "Table_ShapeLine_NarrowingWidth_MaxValue").Value);
            }
        }

        public short Table_ShapeLine_NarrowingIncrDecr_MinValue
        {
            get
            {
                return short.Parse(bdh.First(e => e.Name.LocalName == "Table_ShapeLine_NarrowingIncrDecr_MinValue").Value);
            }
        }

        public short Table_ShapeLine_NarrowingIncrDecr_MaxValue
        {
            get
            {
                return short.Parse(bdh.First(e => e.Name.LocalName == "Table_ShapeLine_NarrowingIncrDecr_MaxValue").Value);
            }
        }

        /// <summary>
        /// The overlap width bounds are independent of the NarrowingWidth bounds; nothing here
        /// links or compares them.
        /// </summary>
        public short Table_ShapeLine_NarrowingOverlapWidth_MinValue
        {
            get
            {
                return short.Parse(bdh.First(e => e.Name.LocalName == "Table_ShapeLine_NarrowingOverlapWidth_MinValue").Value);
            }
        }

        public short Table_ShapeLine_NarrowingOverlapWidth_MaxValue
        {
            get
            {
                return short.Parse(bdh.First(e => e.Name.LocalName == "Table_ShapeLine_NarrowingOverlapWidth_MaxValue").Value);
            }
        }

        /// <summary>
        /// The multi-step narrowing and widening distance pairs are read separately, even though
        /// their names differ only in one word.
        /// </summary>
        public short Table_ShapeLine_MultiStepNarrowingDistanceToCenter_MinValue
        {
            get
            {
                return short.Parse(bdh.First(e => e.Name.LocalName == "Table_ShapeLine_MultiStepNarrowingDistanceToCenter_MinValue").Value);
            }
        }

        public short Table_ShapeLine_MultiStepNarrowingDistanceToCenter_MaxValue
        {
            get
            {
                return short.Parse(bdh.First(e => e.Name.LocalName == "Table_ShapeLine_MultiStepNarrowingDistanceToCenter_MaxValue").Value);
            }
        }

        public short Table_ShapeLine_MultiStepWideningDistanceToCenter_MinValue
        {
            get
            {
                return short.Parse(bdh.First(e => e.Name.LocalName == "Table_ShapeLine_MultiStepWideningDistanceToCenter_MinValue").Value);
            }
        }

        public short Table_ShapeLine_MultiStepWideningDistanceToCenter_MaxValue
        {
            get
            {
                return short.Parse(bdh.First(e => e.Name.LocalName == "Table_ShapeLine_MultiStepWideningDistanceToCenter_MaxValue").Value);
            }
        }

        /// <summary>
        /// SpikeVRibWidth is parsed as a short like the other shape-line bounds, so its limits are
        /// confined to -32768 to 32767.
        /// </summary>
        public short Table_ShapeLine_SpikeVRibWidth_MinValue
        {
            get
            {
                return short.Parse(bdh.First(e => e.Name.LocalName == "Table_ShapeLine_SpikeVRibWidth_MinValue").Value);
            }
        }

        public short Table_ShapeLine_SpikeVRibWidth_MaxValue
        {
            get
            {
                return short.Parse(bdh.First(e => e.Name.LocalName == "Table_ShapeLine_SpikeVRibWidth_MaxValue").Value);
            }
        }

        /// <summary>
        /// The PleatCount, PleatOverlap and PleatDistance pairs each need both their min and max
        /// elements present. A missing one only fails when that specific property is read.
        /// </summary>
        public short Table_ShapeLine_PleatCount_MinValue
        {
            get
            {
                return short.Parse(bdh.First(e => e.Name.LocalName == "Table_ShapeLine_PleatCount_MinValue").Value);
            }
        }

        public short Table_ShapeLine_PleatCount_MaxValue
        {
            get
            {
                return short.Parse(bdh.First(e => e.Name.LocalName == "Table_ShapeLine_PleatCount_MaxValue").Value);
            }
        }

        public short Table_ShapeLine_PleatOverlap_MinValue
        {
            get
            {
                return short.Parse(bdh.First(e => e.Name.LocalName == "Table_ShapeLine_PleatOverlap_MinValue").Value);
            }
        }

        public short Table_ShapeLine_PleatOverlap_MaxValue
        {
            get
            {
                return short.Parse(bdh.First(e => e.Name.LocalName == "Table_ShapeLine_PleatOverlap_MaxValue").Value);
            }
        }

        public short Table_ShapeLine_PleatDistance_MinValue
        {
            get
            {
                return short.Parse(bdh.First(e => e.Name.LocalName == "Table_ShapeLine_PleatDistance_MinValue").Value);
            }
        }

        public short Table_ShapeLine_PleatDistance_MaxValue
        {
            get
            {
                return short.Parse(bdh.First(e => e.Name.LocalName == "Table_ShapeLine_PleatDistance_MaxValue").Value);
            }
        }

        /// <summary>
        /// The WideningWidth pair closes the shape-line bounds and uses the same lookup-then-parse
        /// path as every getter above.
        /// </summary>
        public short Table_ShapeLine_WideningWidth_MinValue
        {
            get
            {
                return short.Parse(bdh.First(e => e.Name.LocalName == "Table_ShapeLine_WideningWidth_MinValue").Value);
            }
        }

        public short Table_ShapeLine_WideningWidth_MaxValue
        {
            get
            {
                // As with every getter, a stored value with surrounding spaces such as " 12 "
                // still parses to 12, because the default integer style trims whitespace.
                return short.Parse(bdh.First(e => e.Name.LocalName == "Table_ShapeLine_WideningWidth_MaxValue").Value);
            }
        }
    }
}
