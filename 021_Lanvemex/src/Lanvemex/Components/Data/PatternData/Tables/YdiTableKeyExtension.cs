namespace Lanvemex.Components.Data.PatternData.Tables
{
  using System;

  /// <summary> Defines extensions for the Yarn Carrier Index </summary>
  public static class YdiTableKeyExtension
  {
    /// <summary> The maximum value of yarn carrier index </summary>
    private const ushort YarnCarrierIndexMaximum = 20;

    /// <summary> The maximum value of rail number </summary>
    private const ushort RailNumberMaximum = 20;



    /// <summary>
    /// Create the yarn carrier index (YD index) key
    /// </summary>
    /// <param name="key">The key</param>
    /// <param name="ydIndex">Index of the yarn carrier</param>
    /// <param name="railNumber">The rail number, only 0, yarn carrier index is taken as a key value</param>
    /// <returns>
    /// The created (YD index) key
    /// </returns>
    /// <exception cref="System.ArgumentException">
    /// Invalid YD index {0} value, must be less than {1}.
    /// or
    /// Invalid rail number {0} value, must be less than or equal to {0}.
    /// </exception>
    public static Key16 CreateYdiKey(this Key16 key, ushort ydIndex, ushort railNumber = 0)
    {
      if (ydIndex > YarnCarrierIndexMaximum)
      {
        throw new System.ArgumentException(Lanvemex.Components.Data.PatternData.Properties.Resources.TableExtension_InvalidYdIndex.FormatWith(YarnCarrierIndexMaximum));
      }

      if (railNumber >= RailNumberMaximum)
      {
        throw new System.ArgumentException(Lanvemex.Components.Data.PatternData.Properties.Resources.TableExtension_InvalidRailNumber.FormatWith((ushort)(RailNumberMaximum - 1)));
      }

      // The key is ydIndex * 20 + railNumber, so index 3 with rail 5 gives 65, and the largest key
      // is 419. Rail numbers are kept below 20 so that no key carries into the next index.
      key.Key = (ushort)((ydIndex * 20) + railNumber);

      return key;
    }



    /// <summary>
    /// Gets the yarn carrier index (YD index) and rail number from a key 
    /// </summary>
    /// <param name="key">The key</param>
    /// <param name="ydIndex">Index of the yarn carrier</param>
    /// <param name="railNumber">The rail number, only 0, yarn carrier index is taken as a key value</param>
    /// <returns>
    /// Indicates whether the operation was successful
    /// </returns>
    /// <exception cref="System.ArgumentException">
    /// Invalid YD index {0} value, must be less than {1}.Invalid rail number {0} value, must be
    /// set to {0} = {1}.
    /// </exception>
    public static bool GetYdIndexAndRailNumber(this Key16 key, out ushort ydIndex, out ushort railNumber)
    {
      // Dividing by 20 matches the stride used when building the key, so rail numbers 0 to 19
      // round-trip exactly.
      ydIndex           = (ushort)(key.Key / YarnCarrierIndexMaximum);
      // The remainder is always below 20, so the rail check below cannot throw.
      railNumber = (ushort)(key.Key % RailNumberMaximum);

      // Keys up to 439 decode to an index of at most 21 and throw here, while keys 420 to 439
      // decode to 21 and are rejected.
      if (ydIndex > YarnCarrierIndexMaximum)
      {
        throw new System.ArgumentException(Lanvemex.Components.Data.PatternData.Properties.Resources.TableExtension_InvalidYdIndex.FormatWith(YarnCarrierIndexMaximum));
      }

      if (railNumber > RailNumberMaximum)
      {
        throw new System.ArgumentException(Lanvemex.Components.Data.PatternData.Properties.Resources.TableExtension_InvalidRailNumber.FormatWith(RailNumberMaximum));
      }

      return true;
    }



    /// <summary>
    /// Gets the yarn carrier index (YD index) and rail number from a key 
    /// </summary>
    /// <param name="key">The key</param>
    /// <returns>The key's YD index</returns>
    public static ushort GetYdIndex(this Key16 key)
    {
      ushort ydIndex;
      ushort railNumber;
      key.GetYdIndexAndRailNumber(out ydIndex, out railNumber);
      return ydIndex;
    }
  }
}
