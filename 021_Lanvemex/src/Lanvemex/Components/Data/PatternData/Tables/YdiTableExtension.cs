namespace Lanvemex.Components.Data.PatternData.Tables 
{
  /// <summary>
  /// Defines the extensions for the Ydi table.
  /// </summary>
  public static class YdiTableExtension
  {
    /// <summary> The maximum number of Ydi sub keys. </summary>
    private const ushort MaximumSubKeysCount = 20;

    /// <summary> The maximum value of yarn carrier number </summary>
    private const ushort YarnCarrierNumberMaximum = 20;



    /// <summary>
    /// Gets the number of main keys.
    /// </summary>
    /// <param name="tableYdi">The Ydi table.</param>
    /// <returns>The number of main keys.</returns>
    public static ushort GetNumberOfMainKeys(this ITableYdi tableYdi)
    {
      // This is a fixed value that does not depend on the table's contents.
      return ushort.MaxValue;
    }



    /// <summary> Gets the number of sub keys. </summary>
    /// <param name="tableYdi">The Ydi table.</param>
    /// <returns> The number of sub keys. </returns>
    public static ushort GetNumberOfSubKeys(this ITableYdi tableYdi)
    {
      // Rail 0 is the main key, so rails 1 to 19 are the sub keys.
      return MaximumSubKeysCount - 1;
    }



    /// <summary>
    /// Gets a new, unique one sub key, without exceeding the maximum of allowed sub keys
    /// count per main key
    /// </summary>
    /// <param name="ydiTable">
    /// The Ydi table instance.
    /// </param>
    /// <param name="mainKey">
    /// The Ydi main key (key minus its sub key
    /// {0-65536}[main key 1..xx], []{20}[sub key 1..21]).
    /// </param>
    /// <returns>
    /// The first unused, new one sub key.
    /// </returns>
    public static Key16 GetNextFreeSubKey(this ITableYdi ydiTable, Key16 mainKey)
    {
      Key16 key = new Key16();
      ushort ydiColumnIndex = mainKey.GetYdIndex();

      if (ydiTable != null)
      {
        // The bound is exclusive, so 20 sub keys (0 to 19) are tried, matching the stated
        // count.
        for (ushort i = 0; i < MaximumSubKeysCount; i++)
        {
          // The main key's index is kept and only the rail number changes, so for index 2 the keys
          // tried are 40 to 59.
          key = key.CreateYdiKey(ydiColumnIndex, i);
          bool result = ydiTable.ContainsKey(key);
          if (!result)
          {
            return key;
          }
        }
      }

      // When the table is null or every candidate is taken, an empty key is returned, which cannot
      // be told apart from a free key of index 0 and number 0.
      return new Key16();
    }



    /// <summary> Gets a new, unique one main key. </summary>
    /// <param name="ydiTable">The Ydi table instance.</param>
    /// <returns> The first unused, new one main key. </returns>
    public static Key16 GetNextFreeMainKey(this ITableYdi ydiTable)
    {
      Key16 key = new Key16();

      if (ydiTable != null)
      {
        // Only indexes 0 to 20 are tried, each with rail number 0, so the main keys tried are 0,
        // 20, 40 and so on up to 400.
        for (ushort i = 0; i <= YarnCarrierNumberMaximum; i++)
        {
          key = key.CreateYdiKey(i);
          bool result = ydiTable.ContainsKey(key);
          if (!result)
          {
            return key;
          }
        }
      }

      return new Key16();
    }
  }
}
