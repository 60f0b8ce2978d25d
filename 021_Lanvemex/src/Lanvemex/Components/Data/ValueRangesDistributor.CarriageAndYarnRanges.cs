/*
 * Exposes numeric lower and upper bounds, grouped into tables, as read-only properties of the
 * partial ValueRangesDistributor. Each getter scans bdh for the first element whose Name attribute
 * equals the property's own name without its Table_ prefix, then parses that element's text into
 * the property's numeric type. Nothing is cached, so every read repeats the search and the parse
 * and reflects whatever bdh holds at that moment. Double bounds are parsed with NumberStyles.Any
 * and the invariant culture, while UInt16, Byte and SByte bounds use the default integer style and
 * the current culture.
 */
using System;
using System.Globalization;
using System.Linq;

namespace Lanvemex.Components.Data
{
    public partial class ValueRangesDistributor : IValueRangesDistributor
    {
        #region Table Carriage Speed

        /// <summary>
        /// The lookup key is this property's name minus Table_, compared with ordinal,
        /// case-sensitive equality, so a key stored with different casing is not found; this Speed1
        /// table has only a maximum, unlike the Speed pair that follows.
        /// </summary>
        public Double Table_CarriageSpeed_Speed1_MaxValue
        {
            get
            {
                // First stops at the earliest match, so if bdh holds two elements with this name
                // the later one is ignored, and with no match it throws InvalidOperationException
                // instead of returning a default. NumberStyles.Any with InvariantCulture takes '.'
                // as the decimal point and ',' as a group separator, so "1,250.5" gives 1250.5,
                // "3,5" gives 35 and "2e3" gives 2000.
                return Double.Parse(bdh.First(element => element.Attribute("Name").Value.Equals("CarriageSpeed_Speed1_MaxValue")).Value, NumberStyles.Any, CultureInfo.InvariantCulture);
            }
        }

        /// <summary>
        /// The Speed minimum and maximum are read by separate searches, so whether the minimum is
        /// below the maximum depends only on the stored values.
        /// </summary>
        public Double Table_CarriageSpeed_Speed_MinValue
        {
            get
            {
                return Double.Parse(bdh.First(element => element.Attribute("Name").Value.Equals("CarriageSpeed_Speed_MinValue")).Value, NumberStyles.Any, CultureInfo.InvariantCulture);
            }
        }

        public Double Table_CarriageSpeed_Speed_MaxValue
        {
            get
            {
                return Double.Parse(bdh.First(element => element.Attribute("Name").Value.Equals("CarriageSpeed_Speed_MaxValue")).Value, NumberStyles.Any, CultureInfo.InvariantCulture);
            }
        }

        #endregion

        #region Table Cycle 

        /// <summary>
        /// The cycle table holds two pairs, one bounding the minimum and one bounding the maximum,
        /// each value a UInt16 from 0 to 65535.
        /// </summary>
        public UInt16 Table_Cycle_Min_MinValue
        {
            get
            {
                // UInt16.Parse with no style or culture uses NumberStyles.Integer and the current
                // culture: surrounding whitespace and a sign are accepted, but "12.0" throws
                // FormatException and "-1" or "70000" throws OverflowException.
                return UInt16.Parse(bdh.First(element => element.Attribute("Name").Value.Equals("Cycle_Min_MinValue")).Value);
            }
        }

        public UInt16 Table_Cycle_Min_MaxValue
        {
            get
            {
                return UInt16.Parse(bdh.First(element => element.Attribute("Name").Value.Equals("Cycle_Min_MaxValue")).Value);
            }
        }

        public UInt16 Table_Cycle_Max_MinValue
        {
            get
            {
                return UInt16.Parse(bdh.First(element => element.Attribute("Name").Value.Equals("Cycle_Max_MinValue")).Value);
            }
        }

        public UInt16 Table_Cycle_Max_MaxValue
        {
            get
            {
                return UInt16.Parse(bdh.First(element => element.Attribute("Name").Value.Equals("Cycle_Max_MaxValue")).Value);
            }
        }

        #endregion

        #region Table Stitch Length

        /// <summary>
        /// Stitch length bounds are doubles parsed under the same rules as the carriage speed
        /// bounds, so a comma in the stored text is read as a group separator, not a decimal point.
        /// </summary>
        public Double Table_StitchLength_Np_MinValue
        {
            get
            {
                return Double.Parse(bdh.First(element => element.Attribute("Name").Value.Equals("StitchLength_Np_MinValue")).Value, NumberStyles.Any, CultureInfo.InvariantCulture);
            }
        }

        public Double Table_StitchLength_Np_MaxValue
        {
            get
            {
                return Double.Parse(bdh.First(element => element.Attribute("Name").Value.Equals("StitchLength_Np_MaxValue")).Value, NumberStyles.Any, CultureInfo.InvariantCulture);
            }
        }

        /// <summary>
        /// The second stitch length value has its own key pair, read independently of the Np pair
        /// above.
        /// </summary>
        public Double Table_StitchLengthSecond_Value_MinValue
        {
            get
            {
                return Double.Parse(bdh.First(element => element.Attribute("Name").Value.Equals("StitchLengthSecond_Value_MinValue")).Value, NumberStyles.Any, CultureInfo.InvariantCulture);
            }
        }

        public Double Table_StitchLengthSecond_Value_MaxValue
        {
            get
            {
                return Double.Parse(bdh.First(element => element.Attribute("Name").Value.Equals("StitchLengthSecond_Value_MaxValue")).Value, NumberStyles.Any, CultureInfo.InvariantCulture);
            }
        }

        #endregion

        #region Table Reclaiming

        /// <summary>
        /// Reclaiming bounds are doubles, so a stored "0.5" parses to 0.5, where an integer-typed
        /// bound would reject it with FormatException.
        /// </summary>
        public Double Table_Reclaiming_Value_MinValue
        {
            get
            {
                return Double.Parse(bdh.First(element => element.Attribute("Name").Value.Equals("Reclaiming_Value_MinValue")).Value, NumberStyles.Any, CultureInfo.InvariantCulture);
            }
        }

        public Double Table_Reclaiming_Value_MaxValue
        {
            get
            {
                return Double.Parse(bdh.First(element => element.Attribute("Name").Value.Equals("Reclaiming_Value_MaxValue")).Value, NumberStyles.Any, CultureInfo.InvariantCulture);
            }
        }

        #endregion

        #region Table Racking Correction

        /// <summary>
        /// Racking correction mixes types: the correction and overracking bounds are SByte so they
        /// can be negative, while the speed bounds are Byte and cannot.
        /// </summary>
        public SByte Table_RackingCorrection_Correction_MinValue
        {
            get
            {
                // SByte.Parse accepts -128 to 127; "-5" gives -5, while "200" throws
                // OverflowException even though it would fit a Byte.
                return SByte.Parse(bdh.First(element => element.Attribute("Name").Value.Equals("RackingCorrection_Correction_MinValue")).Value);
            }
        }

        public SByte Table_RackingCorrection_Correction_MaxValue
        {
            get
            {
                return SByte.Parse(bdh.First(element => element.Attribute("Name").Value.Equals("RackingCorrection_Correction_MaxValue")).Value);
            }
        }

        /// <summary>
        /// The speed bounds sit between the signed correction and overracking pairs but use the
        /// unsigned Byte type.
        /// </summary>
        public Byte Table_RackingCorrection_Speed_MinValue
        {
            get
            {
                // Byte.Parse accepts 0 to 255, so "-1" or "256" throws OverflowException.
                return Byte.Parse(bdh.First(element => element.Attribute("Name").Value.Equals("RackingCorrection_Speed_MinValue")).Value);
            }
        }

        public Byte Table_RackingCorrection_Speed_MaxValue
        {
            get
            {
                return Byte.Parse(bdh.First(element => element.Attribute("Name").Value.Equals("RackingCorrection_Speed_MaxValue")).Value);
            }
        }

        /// <summary>
        /// Overracking bounds follow the same SByte rules as the correction bounds, with -128 as
        /// the lowest value accepted.
        /// </summary>
        public SByte Table_RackingCorrection_Overracking_MinValue
        {
            get
            {
                return SByte.Parse(bdh.First(element => element.Attribute("Name").Value.Equals("RackingCorrection_Overracking_MinValue")).Value);
            }
        }

        public SByte Table_RackingCorrection_Overracking_MaxValue
        {
            get
            {
                return SByte.Parse(bdh.First(element => element.Attribute("Name").Value.Equals("RackingCorrection_Overracking_MaxValue")).Value);
            }
        }

        #endregion

        #region Table Yci

        /// <summary>
        /// From here on each table lists MaxValue before MinValue; the order has no effect, since
        /// each getter runs its own independent search.
        /// </summary>
        public Double Table_Yci_Ka_MaxValue
        {
            get
            {
                return Double.Parse(bdh.First(element => element.Attribute("Name").Value.Equals("Yci_Ka_MaxValue")).Value, NumberStyles.Any, CultureInfo.InvariantCulture);
            }
        }

        public Double Table_Yci_Ka_MinValue
        {
            get
            {
                return Double.Parse(bdh.First(element => element.Attribute("Name").Value.Equals("Yci_Ka_MinValue")).Value, NumberStyles.Any, CultureInfo.InvariantCulture);
            }
        }

        /// <summary>
        /// Ka, Kb, Kia, Kib and Msec each have a Max/Min pair of doubles, all parsed with the
        /// invariant culture.
        /// </summary>
        public Double Table_Yci_Kb_MaxValue
        {
            get
            {
                return Double.Parse(bdh.First(element => element.Attribute("Name").Value.Equals("Yci_Kb_MaxValue")).Value, NumberStyles.Any, CultureInfo.InvariantCulture);
            }
        }

        public Double Table_Yci_Kb_MinValue
        {
            get
            {
                return Double.Parse(bdh.First(element => element.Attribute("Name").Value.Equals("Yci_Kb_MinValue")).Value, NumberStyles.Any, CultureInfo.InvariantCulture);
            }
        }

        public Double Table_Yci_Kia_MaxValue
        {
            get
            {
                return Double.Parse(bdh.First(element => element.Attribute("Name").Value.Equals("Yci_Kia_MaxValue")).Value, NumberStyles.Any, CultureInfo.InvariantCulture);
            }
        }

        public Double Table_Yci_Kia_MinValue
        {
            get
            {
                return Double.Parse(bdh.First(element => element.Attribute("Name").Value.Equals("Yci_Kia_MinValue")).Value, NumberStyles.Any, CultureInfo.InvariantCulture);
            }
        }

        public Double Table_Yci_Kib_MaxValue
        {
            get
            {
                return Double.Parse(bdh.First(element => element.Attribute("Name").Value.Equals("Yci_Kib_MaxValue")).Value, NumberStyles.Any, CultureInfo.InvariantCulture);
            }
        }

        public Double Table_Yci_Kib_MinValue
        {
            get
            {
                return Double.Parse(bdh.First(element => element.Attribute("Name").Value.Equals("Yci_Kib_MinValue")).Value, NumberStyles.Any, CultureInfo.InvariantCulture);
            }
        }

        public Double Table_Yci_Msec_MaxValue
        {
            get
            {
                return Double.Parse(bdh.First(element => element.Attribute("Name").Value.Equals("Yci_Msec_MaxValue")).Value, NumberStyles.Any, CultureInfo.InvariantCulture);
            }
        }

        public Double Table_Yci_Msec_MinValue
        {
            get
            {
                return Double.Parse(bdh.First(element => element.Attribute("Name").Value.Equals("Yci_Msec_MinValue")).Value, NumberStyles.Any, CultureInfo.InvariantCulture);
            }
        }

        /// <summary>
        /// V is the one Yci bound read as Byte, so its text must be a whole number from 0 to 255; a
        /// stored "1.5" that a Double bound would accept throws FormatException here.
        /// </summary>
        public Byte Table_Yci_V_MaxValue
        {
            get
            {
                return Byte.Parse(bdh.First(element => element.Attribute("Name").Value.Equals("Yci_V_MaxValue")).Value);
            }
        }

        public Byte Table_Yci_V_MinValue
        {
            get
            {
                return Byte.Parse(bdh.First(element => element.Attribute("Name").Value.Equals("Yci_V_MinValue")).Value);
            }
        }
        #endregion

        #region Table Ydi

        /// <summary>
        /// Ydi keeps left and right position limits as separate keys, so editing one side's stored
        /// bound leaves the other side's values unchanged.
        /// </summary>
        public Double Table_Ydi_PositionLeft_MaxValue
        {
            get
            {
                return Double.Parse(bdh.First(element => element.Attribute("Name").Value.Equals("Ydi_PositionLeft_MaxValue")).Value, NumberStyles.Any, CultureInfo.InvariantCulture);
            }
        }

        public Double Table_Ydi_PositionLeft_MinValue
        {
            get
            {
                return Double.Parse(bdh.First(element => element.Attribute("Name").Value.Equals("Ydi_PositionLeft_MinValue")).Value, NumberStyles.Any, CultureInfo.InvariantCulture);
            }
        }

        public Double Table_Ydi_PositionRight_MaxValue
        {
            get
            {
                return Double.Parse(bdh.First(element => element.Attribute("Name").Value.Equals("Ydi_PositionRight_MaxValue")).Value, NumberStyles.Any, CultureInfo.InvariantCulture);
            }
        }

        public Double Table_Ydi_PositionRight_MinValue
        {
            get
            {
                return Double.Parse(bdh.First(element => element.Attribute("Name").Value.Equals("Ydi_PositionRight_MinValue")).Value, NumberStyles.Any, CultureInfo.InvariantCulture);
            }
        }
        #endregion

        #region Table Ypi

        /// <summary>
        /// Ypi holds eight double bounds: a Max/Min pair for mesh width toward left and toward
        /// right, and for height offset toward left and toward right.
        /// </summary>
        public Double Table_Ypi_MeshWidthToLeft_MaxValue
        {
            get
            {
                return Double.Parse(bdh.First(element => element.Attribute("Name").Value.Equals("Ypi_MeshWidthToLeft_MaxValue")).Value, NumberStyles.Any, CultureInfo.InvariantCulture);
            }
        }

        public Double Table_Ypi_MeshWidthToLeft_MinValue
        {
            get
            {
                return Double.Parse(bdh.First(element => element.Attribute("Name").Value.Equals("Ypi_MeshWidthToLeft_MinValue")).Value, NumberStyles.Any, CultureInfo.InvariantCulture);
            }
        }

        public Double Table_Ypi_MeshWidthToRight_MaxValue
        {
            get
            {
                return Double.Parse(bdh.First(element => element.Attribute("Name").Value.Equals("Ypi_MeshWidthToRight_MaxValue")).Value, NumberStyles.Any, CultureInfo.InvariantCulture);
            }
        }

        public Double Table_Ypi_MeshWidthToRight_MinValue
        {
            get
            {
                return Double.Parse(bdh.First(element => element.Attribute("Name").Value.Equals("Ypi_MeshWidthToRight_MinValue")).Value, NumberStyles.Any, CultureInfo.InvariantCulture);
            }
        }

        /// <summary>
        /// The height offset pairs follow the mesh width pairs and use the same invariant-culture
        /// double parse.
        /// </summary>
        public Double Table_Ypi_HeightOffsetToLeft_MaxValue
        {
            get
            {
                return Double.Parse(bdh.First(element => element.Attribute("Name").Value.Equals("Ypi_HeightOffsetToLeft_MaxValue")).Value, NumberStyles.Any, CultureInfo.InvariantCulture);
            }
        }

        public Double Table_Ypi_HeightOffsetToLeft_MinValue
        {
            get
            {
                return Double.Parse(bdh.First(element => element.Attribute("Name").Value.Equals("Ypi_HeightOffsetToLeft_MinValue")).Value, NumberStyles.Any, CultureInfo.InvariantCulture);
            }
        }

        public Double Table_Ypi_HeightOffsetToRight_MaxValue
        {
            get
            {
                return Double.Parse(bdh.First(element => element.Attribute("Name").Value.Equals("Ypi_HeightOffsetToRight_MaxValue")).Value, NumberStyles.Any, CultureInfo.InvariantCulture);
            }
        }

        public Double Table_Ypi_HeightOffsetToRight_MinValue
        {
            get
            {
                return Double.Parse(bdh.First(element => element.Attribute("Name").Value.Equals("Ypi_HeightOffsetToRight_MinValue")).Value, NumberStyles.Any, CultureInfo.InvariantCulture);
            }
        }
        #endregion

        #region Table Yarn Carrier

        /// <summary>
        /// The yarn carrier table has a single Max/Min pair, for the left home position, as Byte
        /// values.
        /// </summary>
        public Byte Table_YarnCarrier_HomeLeftPosition_MaxValue
        {
            get
            {
                // Like the other integer bounds, this uses the current culture and the default
                // integer style, so the stored text must hold digits with at most a sign and
                // surrounding whitespace.
                return Byte.Parse(bdh.First(element => element.Attribute("Name").Value.Equals("YarnCarrier_HomeLeftPosition_MaxValue")).Value);
            }
        }

        public Byte Table_YarnCarrier_HomeLeftPosition_MinValue
        {
            get
            {
                return Byte.Parse(bdh.First(element => element.Attribute("Name").Value.Equals("YarnCarrier_HomeLeftPosition_MinValue")).Value);
            }
        }
        #endregion
    }
}
