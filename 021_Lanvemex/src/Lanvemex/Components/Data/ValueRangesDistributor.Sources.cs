/*
 * Finds the range elements of the value-range configuration and the places that configuration
 * comes from. Manifest resources of the assembly are picked by a substring of their names and
 * opened as streams. The output copy's path is built in the user's local storage, with its folder
 * made first. A set of static predicates each matches the one XML element whose key attribute
 * equals the simple name of one range member. The bdh property hands back whatever
 * ValueRangesCollection gives, so the predicates run over either name alike.
 */
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Xml.Linq;
using Lanvemex.Components.Infrastructure;

namespace Lanvemex.Components.Data
{
  /// <summary>
  /// The sources of the value ranges that the pieces of this class read. The pieces come from
  /// builds that name the loaded elements differently (ValueRangesCollection, bdh, _ValueRanges):
  /// all read the one collection the constructor loads. The range file is the library's embedded
  /// ValueRanges.xml, or the copy ExtractConfiguration writes to the user's storage; the
  /// predicates of the obfuscated piece find an element by its key, the property's name, as the
  /// readable piece does.
  /// </summary>
  public partial class ValueRangesDistributor
  {
    /// <summary>The kinds of data whose path DataAccessPathCalculatorData gives.</summary>
    private enum Data
    {
      /// <summary>
      /// The sole member, so every Data value passed in is OUTPUT unless a cast forces another
      /// number.
      /// </summary>
      OUTPUT,
    }

    /// <summary>The embedded resources this class reads.</summary>
    private enum Resource
    {
      /// <summary>
      /// GetResourceNames uses the member's name, not its number: ValueRanges.ToString() yields
      /// "ValueRanges", which is matched as a substring of manifest resource names, so renaming the
      /// member changes which resources are found.
      /// </summary>
      ValueRanges,
    }

    /// <summary>
    /// Returns whatever ValueRangesCollection returns on each read, so enumerating bdh costs and
    /// yields exactly what enumerating ValueRangesCollection does.
    /// </summary>
    private IEnumerable<XElement> bdh
    {
      get { return ValueRangesCollection; }
    }

    /// <summary>The library's embedded resources, by the resource they belong to.</summary>
    private static class EmbeddedResources
    {
      public static string[] GetResourceNames(Resource resource)
      {
        // Keeps every manifest resource name of this assembly that contains the member's name
        // anywhere in it; string.Contains is ordinal and case-sensitive, so a name spelled
        // "valueranges" does not match. The array is empty, not null, when nothing matches, and
        // keeps the order GetManifestResourceNames reports.
        return typeof(ValueRangesDistributor).Assembly.GetManifestResourceNames().Where(name => name.Contains(resource.ToString())).ToArray();
      }

      public static Stream Open(Resource resource, string name)
      {
        // A null name yields a null stream instead of reaching GetManifestResourceStream, which
        // throws on null. A name with no resource behind it also yields null, so callers must
        // check the result before reading. The name must be the full manifest name, as
        // GetResourceNames supplies it.
        return name == null ? null : typeof(ValueRangesDistributor).Assembly.GetManifestResourceStream(name);
      }

      public static void Close(Stream stream)
      {
        // Throws NullReferenceException on a null stream, so only a stream Open actually returned
        // may be passed here.
        stream.Close();
      }
    }

    /// <summary>Where the data this class writes and reads back stands on disk.</summary>
    private static class DataAccessPathCalculatorData
    {
      /// <summary>
      /// The output copy of the range file: the current user's storage of this version, a folder
      /// made where it doesn't stand yet, so that ExtractConfiguration can write the copy.
      /// </summary>
      public static string GetDataAccessPath(Data data)
      {
        // CreateDirectory makes the whole folder chain and does nothing when the folder already
        // exists, so it can run on every call. It throws if the folder can't be made, for example
        // where access is refused.
        Directory.CreateDirectory(ApplicationSettings.Directories.LocalUserStorage);
        // Every call yields the same path, since only the settings folder and the constant enter
        // it.
        return Path.Combine(ApplicationSettings.Directories.LocalUserStorage, CONFIGURATION_FILE);
      }
    }

    /// <summary>
    /// Each predicate reads the key attribute and compares it exactly with nameof of one member,
    /// which is that member's simple name. An element without a key attribute makes Attribute
    /// return null and Value throw NullReferenceException, so every element searched must carry a
    /// key. Renaming a member renames the key it looks for, and the range file must then use the
    /// new name.
    /// </summary>
    private static bool IsCd_CheckAreaYcOffset_MaxValue(XElement element)
    {
      return element.Attribute("key").Value == nameof(Cd_CheckAreaYcOffset_MaxValue);
    }

    private static bool IsCd_CheckAreaYcOffset_MinValue(XElement element)
    {
      return element.Attribute("key").Value == nameof(Cd_CheckAreaYcOffset_MinValue);
    }

    private static bool IsCd_TransferMultiSystem_DistanceFromRacking_MaxValue(XElement element)
    {
      return element.Attribute("key").Value == nameof(Cd_TransferMultiSystem_DistanceFromRacking_MaxValue);
    }

    private static bool IsCd_TransferMultiSystem_DistanceFromRacking_MinValue(XElement element)
    {
      return element.Attribute("key").Value == nameof(Cd_TransferMultiSystem_DistanceFromRacking_MinValue);
    }

    private static bool IsCd_TransferMultiSystem_MaxDistance_MaxValue(XElement element)
    {
      return element.Attribute("key").Value == nameof(Cd_TransferMultiSystem_MaxDistance_MaxValue);
    }

    private static bool IsCd_TransferMultiSystem_MaxDistance_MinValue(XElement element)
    {
      return element.Attribute("key").Value == nameof(Cd_TransferMultiSystem_MaxDistance_MinValue);
    }

    private static bool IsCd_TransferSurrounding_MaxValue(XElement element)
    {
      return element.Attribute("key").Value == nameof(Cd_TransferSurrounding_MaxValue);
    }

    private static bool IsCd_TransferSurrounding_MinValue(XElement element)
    {
      return element.Attribute("key").Value == nameof(Cd_TransferSurrounding_MinValue);
    }

    private static bool IsConfigurationData_WmP_MaxValue(XElement element)
    {
      return element.Attribute("key").Value == nameof(ConfigurationData_WmP_MaxValue);
    }

    private static bool IsConfigurationData_WmP_MinValue(XElement element)
    {
      return element.Attribute("key").Value == nameof(ConfigurationData_WmP_MinValue);
    }

    /// <summary>
    /// The Table_ColorParameter predicates come in MaxValue and MinValue pairs, one pair per
    /// parameter. Each pair matches two different keys, so an upper and a lower bound are always
    /// two separate elements.
    /// </summary>
    private static bool IsTable_ColorParameter_ClampInXRows_MaxValue(XElement element)
    {
      return element.Attribute("key").Value == nameof(Table_ColorParameter_ClampInXRows_MaxValue);
    }

    private static bool IsTable_ColorParameter_ClampInXRows_MinValue(XElement element)
    {
      return element.Attribute("key").Value == nameof(Table_ColorParameter_ClampInXRows_MinValue);
    }

    private static bool IsTable_ColorParameter_ClampOpenInXRows_MaxValue(XElement element)
    {
      return element.Attribute("key").Value == nameof(Table_ColorParameter_ClampOpenInXRows_MaxValue);
    }

    private static bool IsTable_ColorParameter_ClampOpenInXRows_MinValue(XElement element)
    {
      return element.Attribute("key").Value == nameof(Table_ColorParameter_ClampOpenInXRows_MinValue);
    }

    private static bool IsTable_ColorParameter_ColumnsCountKnitIn_MaxValue(XElement element)
    {
      return element.Attribute("key").Value == nameof(Table_ColorParameter_ColumnsCountKnitIn_MaxValue);
    }

    private static bool IsTable_ColorParameter_ColumnsCountKnitIn_MinValue(XElement element)
    {
      return element.Attribute("key").Value == nameof(Table_ColorParameter_ColumnsCountKnitIn_MinValue);
    }

    private static bool IsTable_ColorParameter_KnitInRowOffset_MaxValue(XElement element)
    {
      return element.Attribute("key").Value == nameof(Table_ColorParameter_KnitInRowOffset_MaxValue);
    }

    private static bool IsTable_ColorParameter_KnitInRowOffset_MinValue(XElement element)
    {
      return element.Attribute("key").Value == nameof(Table_ColorParameter_KnitInRowOffset_MinValue);
    }

    private static bool IsTable_ColorParameter_KnitOutRowOffset_MaxValue(XElement element)
    {
      return element.Attribute("key").Value == nameof(Table_ColorParameter_KnitOutRowOffset_MaxValue);
    }

    private static bool IsTable_ColorParameter_KnitOutRowOffset_MinValue(XElement element)
    {
      return element.Attribute("key").Value == nameof(Table_ColorParameter_KnitOutRowOffset_MinValue);
    }

    private static bool IsTable_ColorParameter_KnitOutToPosition_MaxValue(XElement element)
    {
      return element.Attribute("key").Value == nameof(Table_ColorParameter_KnitOutToPosition_MaxValue);
    }

    private static bool IsTable_ColorParameter_KnitOutToPosition_MinValue(XElement element)
    {
      return element.Attribute("key").Value == nameof(Table_ColorParameter_KnitOutToPosition_MinValue);
    }

    private static bool IsTable_ColorParameter_KnotColumnOffsetKnitIn_MaxValue(XElement element)
    {
      return element.Attribute("key").Value == nameof(Table_ColorParameter_KnotColumnOffsetKnitIn_MaxValue);
    }

    private static bool IsTable_ColorParameter_KnotColumnOffsetKnitIn_MinValue(XElement element)
    {
      return element.Attribute("key").Value == nameof(Table_ColorParameter_KnotColumnOffsetKnitIn_MinValue);
    }

    private static bool IsTable_ColorParameter_KnotColumnOffsetKnitOut_MaxValue(XElement element)
    {
      return element.Attribute("key").Value == nameof(Table_ColorParameter_KnotColumnOffsetKnitOut_MaxValue);
    }

    private static bool IsTable_ColorParameter_KnotColumnOffsetKnitOut_MinValue(XElement element)
    {
      return element.Attribute("key").Value == nameof(Table_ColorParameter_KnotColumnOffsetKnitOut_MinValue);
    }

    private static bool IsTable_ColorParameter_LeftBorderStep_MaxValue(XElement element)
    {
      return element.Attribute("key").Value == nameof(Table_ColorParameter_LeftBorderStep_MaxValue);
    }

    private static bool IsTable_ColorParameter_LeftBorderStep_MinValue(XElement element)
    {
      return element.Attribute("key").Value == nameof(Table_ColorParameter_LeftBorderStep_MinValue);
    }

    private static bool IsTable_ColorParameter_PriorityKnitIn_MaxValue(XElement element)
    {
      return element.Attribute("key").Value == nameof(Table_ColorParameter_PriorityKnitIn_MaxValue);
    }

    private static bool IsTable_ColorParameter_PriorityKnitIn_MinValue(XElement element)
    {
      return element.Attribute("key").Value == nameof(Table_ColorParameter_PriorityKnitIn_MinValue);
    }

    private static bool IsTable_ColorParameter_PriorityKnitOut_MaxValue(XElement element)
    {
      return element.Attribute("key").Value == nameof(Table_ColorParameter_PriorityKnitOut_MaxValue);
    }

    private static bool IsTable_ColorParameter_PriorityKnitOut_MinValue(XElement element)
    {
      return element.Attribute("key").Value == nameof(Table_ColorParameter_PriorityKnitOut_MinValue);
    }

    private static bool IsTable_ColorParameter_RightBorderStep_MaxValue(XElement element)
    {
      return element.Attribute("key").Value == nameof(Table_ColorParameter_RightBorderStep_MaxValue);
    }

    private static bool IsTable_ColorParameter_RightBorderStep_MinValue(XElement element)
    {
      return element.Attribute("key").Value == nameof(Table_ColorParameter_RightBorderStep_MinValue);
    }

    private static bool IsTable_ColorParameter_RowCountKnitOut_MaxValue(XElement element)
    {
      return element.Attribute("key").Value == nameof(Table_ColorParameter_RowCountKnitOut_MaxValue);
    }

    private static bool IsTable_ColorParameter_RowCountKnitOut_MinValue(XElement element)
    {
      return element.Attribute("key").Value == nameof(Table_ColorParameter_RowCountKnitOut_MinValue);
    }

    private static bool IsTable_ColorParameter_SenWPos_MaxValue(XElement element)
    {
      return element.Attribute("key").Value == nameof(Table_ColorParameter_SenWPos_MaxValue);
    }

    private static bool IsTable_ColorParameter_SenWPos_MinValue(XElement element)
    {
      return element.Attribute("key").Value == nameof(Table_ColorParameter_SenWPos_MinValue);
    }

    private static bool IsTable_PatternRange_Factor_MaxValue(XElement element)
    {
      return element.Attribute("key").Value == nameof(Table_PatternRange_Factor_MaxValue);
    }

    private static bool IsTable_PatternRange_Factor_MinValue(XElement element)
    {
      return element.Attribute("key").Value == nameof(Table_PatternRange_Factor_MinValue);
    }

    /// <summary>
    /// The unit is part of the key: _cm and _inch bounds are separate elements, and a search for
    /// one unit never returns the other's.
    /// </summary>
    private static bool IsTable_ShapeMeasure_Difference_MaxValue_cm(XElement element)
    {
      return element.Attribute("key").Value == nameof(Table_ShapeMeasure_Difference_MaxValue_cm);
    }

    private static bool IsTable_ShapeMeasure_Difference_MaxValue_inch(XElement element)
    {
      return element.Attribute("key").Value == nameof(Table_ShapeMeasure_Difference_MaxValue_inch);
    }

    private static bool IsTable_ShapeMeasure_Difference_MinValue_cm(XElement element)
    {
      return element.Attribute("key").Value == nameof(Table_ShapeMeasure_Difference_MinValue_cm);
    }

    private static bool IsTable_ShapeMeasure_Difference_MinValue_inch(XElement element)
    {
      return element.Attribute("key").Value == nameof(Table_ShapeMeasure_Difference_MinValue_inch);
    }

    private static bool IsTable_ShapeMeasure_GroupValue_CorrectionInStitchUnit_MaxValue_inch(XElement element)
    {
      return element.Attribute("key").Value == nameof(Table_ShapeMeasure_GroupValue_CorrectionInStitchUnit_MaxValue_inch);
    }

    private static bool IsTable_ShapeMeasure_GroupValue_CorrectionInStitchUnit_MinValue_cm(XElement element)
    {
      return element.Attribute("key").Value == nameof(Table_ShapeMeasure_GroupValue_CorrectionInStitchUnit_MinValue_cm);
    }

    /// <summary>
    /// Like the others, this returns false rather than throwing for a key that differs only in case
    /// or spacing, since the comparison is exact.
    /// </summary>
    private static bool IsTable_ShapeMeasure_GroupValue_CorrectionInStitchUnit_MinValue_inch(XElement element)
    {
      return element.Attribute("key").Value == nameof(Table_ShapeMeasure_GroupValue_CorrectionInStitchUnit_MinValue_inch);
    }
  }
}
