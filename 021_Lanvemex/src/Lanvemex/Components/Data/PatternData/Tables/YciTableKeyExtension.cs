namespace Lanvemex.Components.Data.PatternData.Tables
{
  using System;
  using System.Collections.Generic;



  /// <summary>
  /// Defines extensions for the Yarn Carrier Index
  /// </summary>
  public static class YciTableKeyExtension
  {
    /// <summary> The maximum value of yarn carrier index </summary>
    private const ushort YarnCarrierIndexMaximum = 20;

    /// <summary> The maximum value of yarn carrier number </summary>
    private const ushort YarnCarrierNumberMaximum = 20;

    /// <summary> Maximum loop length Dec </summary>
    private const ushort MaximumLoopLengthDec = 4;



    /// <summary>Create the yarn carrier index (YC index) key</summary>
    /// <param name="key">The key</param>
    /// <param name="ycIndex">Index of the yarn carrier</param>
    /// <param name="yarnCarrierNumber">The yarn carrier number: 0 simple, 1 face, 2 reverse</param>
    /// <returns>
    /// The created key
    /// </returns>
    /// <exception cref="System.ArgumentException">
    /// Invalid YC index {0} value, must be less than {1}.Invalid yarn carrier number {0} value,
    /// must be {0} or {1}.
    /// </exception>
    public static Key16 CreateYciKey(this Key16 key, ushort ycIndex, ushort yarnCarrierNumber = 0)
    {
      if (ycIndex > YarnCarrierIndexMaximum)
      {
        throw new System.ArgumentException(Lanvemex.Components.Data.PatternData.Properties.Resources.TableExtension_InvalidYcIndex.FormatWith(YarnCarrierIndexMaximum));
      }

      if (yarnCarrierNumber > YarnCarrierNumberMaximum)
      {
        throw new System.ArgumentException(Lanvemex.Components.Data.PatternData.Properties.Resources.TableExtension_InvalidYarnCarrierNumber.FormatWith(YarnCarrierNumberMaximum));
      }

      // The key is ycIndex * 4 + yarnCarrierNumber, so ycIndex 3 with number 2 gives 14. Because
      // the number may reach 20 while the stride is 4, different pairs can give the same key: (0,
      // 4) and (1, 0) both give 4.
      key.Key = (ushort)(ycIndex * MaximumLoopLengthDec + yarnCarrierNumber);

      return key;
    }



    /// <summary>
    /// Gets the yarn carrier index (YC index) and yarn carrier number from a key 
    /// </summary>
    /// <param name="key">The key</param>
    /// <param name="ycIndex">Index of the yarn carrier</param>
    /// <param name="yarnCarrierNumber">The yarn carrier number: 0 simple, 1 face, 2 reverse</param>
    /// <returns>
    /// Indicates whether the operation was successful
    /// </returns>
    /// <exception cref="System.ArgumentException">
    /// Invalid YC index {0} value, must be less than {1}.Invalid yarn carrier number {0} value,
    /// must be {0} or {1}.
    /// </exception>
    public static bool GetYcIndexAndYarnCarrierNumber(this Key16 key, out ushort ycIndex, out ushort yarnCarrierNumber)
    {
      // Decoding splits on the stride of 4, so the number read back is always 0 to 3, even when
      // the key was built with a larger number.
      ycIndex           = (ushort)(key.Key / MaximumLoopLengthDec);
      yarnCarrierNumber = (ushort)(key.Key % MaximumLoopLengthDec);

      // A key up to 83 decodes to an index of at most 20; any larger key throws here.
      if (ycIndex > YarnCarrierIndexMaximum)
      {
        throw new System.ArgumentException(Lanvemex.Components.Data.PatternData.Properties.Resources.TableExtension_InvalidYcIndex.FormatWith(YarnCarrierIndexMaximum));
      }

      // The remainder is at most 3, so this check cannot throw after the decode above.
      if (yarnCarrierNumber > YarnCarrierNumberMaximum)
      {
        throw new System.ArgumentException(Lanvemex.Components.Data.PatternData.Properties.Resources.TableExtension_InvalidYarnCarrierNumber.FormatWith(YarnCarrierNumberMaximum));
      }

      return true;
    }



    /// <summary>
    /// Gets the yarn carrier index (YC index) and yarn carrier number from a key 
    /// </summary>
    /// <param name="key">The key</param>
    /// <returns>The key's YC index</returns>
    public static ushort GetYcIndex(this Key16 key)
    {
      ushort ycIndex;
      ushort yarnCarrierNumber;
      // The success flag is ignored because the method either returns true or throws.
      key.GetYcIndexAndYarnCarrierNumber(out ycIndex, out yarnCarrierNumber);
      return ycIndex;
    }



    /// <summary>
    /// Gets the yarn carrier index (YC index) and yarn carrier number from a key 
    /// </summary>
    /// <param name="key">The key</param>
    /// <returns>The name of the key's yarn carrier</returns>
    public static string GetYciYarnCarrierName(this Key16 key)
    {
      ushort ycIndex;
      ushort yarnCarrierNumber;
      key.GetYcIndexAndYarnCarrierNumber(out ycIndex, out yarnCarrierNumber);

      if (ycIndex > YarnCarrierIndexMaximum)
      {
        throw new System.ArgumentException(Lanvemex.Components.Data.PatternData.Properties.Resources.TableExtension_InvalidYcIndex.FormatWith(YarnCarrierIndexMaximum));
      }

      if (yarnCarrierNumber > YarnCarrierNumberMaximum)
      {
        throw new System.ArgumentException(Lanvemex.Components.Data.PatternData.Properties.Resources.TableExtension_InvalidYarnCarrierNumber.FormatWith(YarnCarrierNumberMaximum));
      }

      // Numbers 1 and 2 both give 1, and 3 gives 2, so numbers are paired from 1 upward.
      ushort fTemp = (ushort)((yarnCarrierNumber + 2) / 2);
      // Odd numbers select type 1 and even numbers type 0, so types 2 and 3 in the map are never
      // chosen here.
      byte ycType = (byte)(yarnCarrierNumber % 2);

      Dictionary<byte, string> yarnCarrierTypes = new Dictionary<byte, string>();
      yarnCarrierTypes.Add(0, Lanvemex.Components.Data.PatternData.Properties.Resources.YarnCarrierType_Fake);
      yarnCarrierTypes.Add(1, Lanvemex.Components.Data.PatternData.Properties.Resources.YarnCarrierType_Real);
      yarnCarrierTypes.Add(2, Lanvemex.Components.Data.PatternData.Properties.Resources.YarnCarrierType_Tuck);
      yarnCarrierTypes.Add(3, Lanvemex.Components.Data.PatternData.Properties.Resources.YarnCarrierType_Reverse);

      string tmp = string.Empty;

      // A zero key takes precedence over the zero-number rule, so index 0 with number 0 shows the
      // empty name rather than a pile level.
      if (key.Key == 0)
      {
        tmp = Lanvemex.Components.Data.PatternData.Properties.Resources.YarnCarrierType_Empty;
      }
      else if (yarnCarrierNumber == 0)
      {
        // A nonzero key with number 0 names the pile level by its index, for example key 8 gives
        // index 2.
        tmp = Lanvemex.Components.Data.PatternData.Properties.Resources.YarnCarrierType_PileLevel + ycIndex.ToStringInvariant();
      }
      else
      {
        tmp = fTemp.ToStringInvariant() + yarnCarrierTypes[ycType];
      }

      return tmp;
    }
  }
}
