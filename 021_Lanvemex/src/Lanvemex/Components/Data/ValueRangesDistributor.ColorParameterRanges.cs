/*
 * Exposes minimum and maximum bounds for shape-measure, color-parameter, pattern-range, transfer
 * and configuration settings, each read on demand from the XElement sequence held in bdh. Every
 * getter uses LINQ First with its own Is... predicate to pick one element, passes that element
 * through SNX.J, and hands the result to a converter chosen by the return type: YXI.J for double,
 * XXI.J for short, TXI.J for byte. No value is cached, so each read scans bdh again and reflects
 * its current contents. The getters share only bdh and need no call order, but bdh must already
 * hold the matching elements before any getter is read.
 */
using A;
using System.Globalization;
using System.Linq;
using System.Xml.Linq;

namespace Lanvemex.Components.Data
{
  public partial class ValueRangesDistributor : IValueRangesDistributor
  {
    /// <summary>
    /// Lower bound of the stitch-unit correction in centimetres, returned as a double. The matching
    /// centimetre maximum is not part of this class section, while the inch pair follows below.
    /// </summary>
    public double Table_ShapeMeasure_GroupValue_CorrectionInStitchUnit_MinValue_cm
    {
      get
      {
        // First walks bdh in sequence order and stops at the first element the predicate accepts,
        // so any later duplicates are ignored. If nothing matches, First throws
        // InvalidOperationException and that escapes this getter. CUJ.J(108500) is cast to
        // NumberStyles and passed to YXI.J together with RCY.J(), which supplies the third
        // argument of the double conversion.
        return YXI.J(SNX.J(this.bdh.First<XElement>(IsTable_ShapeMeasure_GroupValue_CorrectionInStitchUnit_MinValue_cm)), (NumberStyles) CUJ.J(108500), RCY.J());
      }
    }

    public double Table_ShapeMeasure_GroupValue_CorrectionInStitchUnit_MaxValue_inch
    {
      get
      {
        // Each double getter passes its own CUJ.J argument, here 108504, before the cast to
        // NumberStyles; the getters rely on whatever CUJ.J returns for that number and do not
        // inspect it.
        return YXI.J(SNX.J(this.bdh.First<XElement>(IsTable_ShapeMeasure_GroupValue_CorrectionInStitchUnit_MaxValue_inch)), (NumberStyles) CUJ.J(108504), RCY.J());
      }
    }

    public double Table_ShapeMeasure_GroupValue_CorrectionInStitchUnit_MinValue_inch
    {
      get
      {
        return YXI.J(SNX.J(this.bdh.First<XElement>(IsTable_ShapeMeasure_GroupValue_CorrectionInStitchUnit_MinValue_inch)), (NumberStyles) CUJ.J(108508), RCY.J());
      }
    }

    /// <summary>
    /// The four Difference getters repeat the double pattern for centimetres and inches. Nothing
    /// here checks that a MinValue is at most its MaxValue, because each bound is read
    /// independently from its own element.
    /// </summary>
    public double Table_ShapeMeasure_Difference_MinValue_cm
    {
      get
      {
        return YXI.J(SNX.J(this.bdh.First<XElement>(IsTable_ShapeMeasure_Difference_MinValue_cm)), (NumberStyles) CUJ.J(108512), RCY.J());
      }
    }

    public double Table_ShapeMeasure_Difference_MaxValue_cm
    {
      get
      {
        return YXI.J(SNX.J(this.bdh.First<XElement>(IsTable_ShapeMeasure_Difference_MaxValue_cm)), (NumberStyles) CUJ.J(108516), RCY.J());
      }
    }

    public double Table_ShapeMeasure_Difference_MinValue_inch
    {
      get
      {
        return YXI.J(SNX.J(this.bdh.First<XElement>(IsTable_ShapeMeasure_Difference_MinValue_inch)), (NumberStyles) CUJ.J(108520), RCY.J());
      }
    }

    public double Table_ShapeMeasure_Difference_MaxValue_inch
    {
      get
      {
        return YXI.J(SNX.J(this.bdh.First<XElement>(IsTable_ShapeMeasure_Difference_MaxValue_inch)), (NumberStyles) CUJ.J(108524), RCY.J());
      }
    }

    /// <summary>
    /// From here the color-parameter bounds are shorts. They are read with XXI.J, and unlike the
    /// double getters no NumberStyles value or RCY.J argument is passed.
    /// </summary>
    public short Table_ColorParameter_PriorityKnitIn_MinValue
    {
      get
      {
        // A missing element throws here just as in the double getters, so callers reading a whole
        // Min/Max pair can fail on either half.
        return XXI.J(SNX.J(this.bdh.First<XElement>(IsTable_ColorParameter_PriorityKnitIn_MinValue)));
      }
    }

    public short Table_ColorParameter_PriorityKnitIn_MaxValue
    {
      get
      {
        return XXI.J(SNX.J(this.bdh.First<XElement>(IsTable_ColorParameter_PriorityKnitIn_MaxValue)));
      }
    }

    public short Table_ColorParameter_KnitInRowOffset_MinValue
    {
      get
      {
        return XXI.J(SNX.J(this.bdh.First<XElement>(IsTable_ColorParameter_KnitInRowOffset_MinValue)));
      }
    }

    public short Table_ColorParameter_KnitInRowOffset_MaxValue
    {
      get
      {
        return XXI.J(SNX.J(this.bdh.First<XElement>(IsTable_ColorParameter_KnitInRowOffset_MaxValue)));
      }
    }

    public short Table_ColorParameter_KnotColumnOffsetKnitIn_MinValue
    {
      get
      {
        return XXI.J(SNX.J(this.bdh.First<XElement>(IsTable_ColorParameter_KnotColumnOffsetKnitIn_MinValue)));
      }
    }

    public short Table_ColorParameter_KnotColumnOffsetKnitIn_MaxValue
    {
      get
      {
        return XXI.J(SNX.J(this.bdh.First<XElement>(IsTable_ColorParameter_KnotColumnOffsetKnitIn_MaxValue)));
      }
    }

    /// <summary>
    /// Each color parameter has a Min and a Max getter backed by two separate predicates. Renaming
    /// or removing one predicate affects only that single bound.
    /// </summary>
    public short Table_ColorParameter_KnitOutToPosition_MinValue
    {
      get
      {
        return XXI.J(SNX.J(this.bdh.First<XElement>(IsTable_ColorParameter_KnitOutToPosition_MinValue)));
      }
    }

    public short Table_ColorParameter_KnitOutToPosition_MaxValue
    {
      get
      {
        return XXI.J(SNX.J(this.bdh.First<XElement>(IsTable_ColorParameter_KnitOutToPosition_MaxValue)));
      }
    }

    public short Table_ColorParameter_RowCountKnitOut_MinValue
    {
      get
      {
        return XXI.J(SNX.J(this.bdh.First<XElement>(IsTable_ColorParameter_RowCountKnitOut_MinValue)));
      }
    }

    public short Table_ColorParameter_RowCountKnitOut_MaxValue
    {
      get
      {
        return XXI.J(SNX.J(this.bdh.First<XElement>(IsTable_ColorParameter_RowCountKnitOut_MaxValue)));
      }
    }

    public short Table_ColorParameter_PriorityKnitOut_MinValue
    {
      get
      {
        return XXI.J(SNX.J(this.bdh.First<XElement>(IsTable_ColorParameter_PriorityKnitOut_MinValue)));
      }
    }

    public short Table_ColorParameter_PriorityKnitOut_MaxValue
    {
      get
      {
        return XXI.J(SNX.J(this.bdh.First<XElement>(IsTable_ColorParameter_PriorityKnitOut_MaxValue)));
      }
    }

    public short Table_ColorParameter_KnotColumnOffsetKnitOut_MinValue
    {
      get
      {
        return XXI.J(SNX.J(this.bdh.First<XElement>(IsTable_ColorParameter_KnotColumnOffsetKnitOut_MinValue)));
      }
    }

    public short Table_ColorParameter_KnotColumnOffsetKnitOut_MaxValue
    {
      get
      {
        return XXI.J(SNX.J(this.bdh.First<XElement>(IsTable_ColorParameter_KnotColumnOffsetKnitOut_MaxValue)));
      }
    }

    public short Table_ColorParameter_KnitOutRowOffset_MinValue
    {
      get
      {
        return XXI.J(SNX.J(this.bdh.First<XElement>(IsTable_ColorParameter_KnitOutRowOffset_MinValue)));
      }
    }

    public short Table_ColorParameter_KnitOutRowOffset_MaxValue
    {
      get
      {
        return XXI.J(SNX.J(this.bdh.First<XElement>(IsTable_ColorParameter_KnitOutRowOffset_MaxValue)));
      }
    }

    /// <summary>
    /// The left and right border step bounds are separate elements, so the two sides can have
    /// different ranges.
    /// </summary>
    public short Table_ColorParameter_LeftBorderStep_MinValue
    {
      get
      {
        return XXI.J(SNX.J(this.bdh.First<XElement>(IsTable_ColorParameter_LeftBorderStep_MinValue)));
      }
    }

    public short Table_ColorParameter_LeftBorderStep_MaxValue
    {
      get
      {
        return XXI.J(SNX.J(this.bdh.First<XElement>(IsTable_ColorParameter_LeftBorderStep_MaxValue)));
      }
    }

    public short Table_ColorParameter_RightBorderStep_MinValue
    {
      get
      {
        return XXI.J(SNX.J(this.bdh.First<XElement>(IsTable_ColorParameter_RightBorderStep_MinValue)));
      }
    }

    public short Table_ColorParameter_RightBorderStep_MaxValue
    {
      get
      {
        return XXI.J(SNX.J(this.bdh.First<XElement>(IsTable_ColorParameter_RightBorderStep_MaxValue)));
      }
    }

    /// <summary>
    /// The ClampInXRows and ClampOpenInXRows bounds follow the same short pattern. Their values
    /// come entirely from the bdh data and are not related to each other in this code.
    /// </summary>
    public short Table_ColorParameter_ClampInXRows_MinValue
    {
      get
      {
        return XXI.J(SNX.J(this.bdh.First<XElement>(IsTable_ColorParameter_ClampInXRows_MinValue)));
      }
    }

    public short Table_ColorParameter_ClampInXRows_MaxValue
    {
      get
      {
        return XXI.J(SNX.J(this.bdh.First<XElement>(IsTable_ColorParameter_ClampInXRows_MaxValue)));
      }
    }

    public short Table_ColorParameter_ClampOpenInXRows_MinValue
    {
      get
      {
        return XXI.J(SNX.J(this.bdh.First<XElement>(IsTable_ColorParameter_ClampOpenInXRows_MinValue)));
      }
    }

    public short Table_ColorParameter_ClampOpenInXRows_MaxValue
    {
      get
      {
        return XXI.J(SNX.J(this.bdh.First<XElement>(IsTable_ColorParameter_ClampOpenInXRows_MaxValue)));
      }
    }

    /// <summary>
    /// SenWPos bounds, read like the other color parameters.
    /// </summary>
    public short Table_ColorParameter_SenWPos_MinValue
    {
      get
      {
        return XXI.J(SNX.J(this.bdh.First<XElement>(IsTable_ColorParameter_SenWPos_MinValue)));
      }
    }

    public short Table_ColorParameter_SenWPos_MaxValue
    {
      get
      {
        return XXI.J(SNX.J(this.bdh.First<XElement>(IsTable_ColorParameter_SenWPos_MaxValue)));
      }
    }

    public short Table_ColorParameter_ColumnsCountKnitIn_MinValue
    {
      get
      {
        return XXI.J(SNX.J(this.bdh.First<XElement>(IsTable_ColorParameter_ColumnsCountKnitIn_MinValue)));
      }
    }

    public short Table_ColorParameter_ColumnsCountKnitIn_MaxValue
    {
      get
      {
        return XXI.J(SNX.J(this.bdh.First<XElement>(IsTable_ColorParameter_ColumnsCountKnitIn_MaxValue)));
      }
    }

    /// <summary>
    /// The pattern-range factor bounds also use the short converter, even though they sit outside
    /// the ColorParameter group.
    /// </summary>
    public short Table_PatternRange_Factor_MinValue
    {
      get
      {
        return XXI.J(SNX.J(this.bdh.First<XElement>(IsTable_PatternRange_Factor_MinValue)));
      }
    }

    public short Table_PatternRange_Factor_MaxValue
    {
      get
      {
        return XXI.J(SNX.J(this.bdh.First<XElement>(IsTable_PatternRange_Factor_MaxValue)));
      }
    }

    /// <summary>
    /// The Cd bounds are bytes and go through TXI.J instead of XXI.J. The element lookup and its
    /// failure on a missing match stay the same as in every other getter.
    /// </summary>
    public byte Cd_TransferMultiSystem_MaxDistance_MinValue
    {
      get
      {
        // Because the result is a byte, any range check or narrowing of the element value happens
        // inside TXI.J, not in this getter.
        return TXI.J(SNX.J(this.bdh.First<XElement>(IsCd_TransferMultiSystem_MaxDistance_MinValue)));
      }
    }

    public byte Cd_TransferMultiSystem_MaxDistance_MaxValue
    {
      get
      {
        return TXI.J(SNX.J(this.bdh.First<XElement>(IsCd_TransferMultiSystem_MaxDistance_MaxValue)));
      }
    }

    public byte Cd_TransferMultiSystem_DistanceFromRacking_MinValue
    {
      get
      {
        return TXI.J(SNX.J(this.bdh.First<XElement>(IsCd_TransferMultiSystem_DistanceFromRacking_MinValue)));
      }
    }

    public byte Cd_TransferMultiSystem_DistanceFromRacking_MaxValue
    {
      get
      {
        return TXI.J(SNX.J(this.bdh.First<XElement>(IsCd_TransferMultiSystem_DistanceFromRacking_MaxValue)));
      }
    }

    /// <summary>
    /// The surrounding-transfer bounds are a single byte pair with no sub-group in the name.
    /// </summary>
    public byte Cd_TransferSurrounding_MinValue
    {
      get
      {
        return TXI.J(SNX.J(this.bdh.First<XElement>(IsCd_TransferSurrounding_MinValue)));
      }
    }

    public byte Cd_TransferSurrounding_MaxValue
    {
      get
      {
        return TXI.J(SNX.J(this.bdh.First<XElement>(IsCd_TransferSurrounding_MaxValue)));
      }
    }

    /// <summary>
    /// Byte bounds for CheckAreaYcOffset, read the same way as the other Cd values.
    /// </summary>
    public byte Cd_CheckAreaYcOffset_MinValue
    {
      get
      {
        return TXI.J(SNX.J(this.bdh.First<XElement>(IsCd_CheckAreaYcOffset_MinValue)));
      }
    }

    public byte Cd_CheckAreaYcOffset_MaxValue
    {
      get
      {
        return TXI.J(SNX.J(this.bdh.First<XElement>(IsCd_CheckAreaYcOffset_MaxValue)));
      }
    }

    /// <summary>
    /// The configuration-data bounds return to short and XXI.J, so their type depends on the
    /// converter chosen here rather than on the Cd or Table prefix.
    /// </summary>
    public short ConfigurationData_WmP_MinValue
    {
      get
      {
        return XXI.J(SNX.J(this.bdh.First<XElement>(IsConfigurationData_WmP_MinValue)));
      }
    }

    public short ConfigurationData_WmP_MaxValue
    {
      get
      {
        // As with every getter in this class, reading this bound twice scans bdh twice; a caller
        // that needs a stable pair should read Min and Max once and keep the values.
        return XXI.J(SNX.J(this.bdh.First<XElement>(IsConfigurationData_WmP_MaxValue)));
      }
    }
  }
}
