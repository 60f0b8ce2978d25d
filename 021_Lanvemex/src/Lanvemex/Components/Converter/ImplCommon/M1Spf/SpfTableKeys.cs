using Lanvemex.Components.Data;

namespace Lanvemex.Components.Converter.ImplCommon.M1Spf
{
  /// <summary>
  ///     The keys that the M1 .spf deserializers compare the table items with (the deserializers name
  ///     them on the item interfaces, which can't hold constants on .NET Framework): a shift
  ///     that was not read is the empty key, an invalid one the last key, and the
  ///     waste and plain yarn carriers the two keys before it, which no carrier row of the tables takes.
  /// </summary>
  internal static class SpfTableKeys
  {
    public static readonly Key16 Unknown = Key16.Empty;

    public static readonly Key16 InvalidShift = new Key16(0xFFFF);

    public static readonly Key16 WasteYarnCarrierKey = new Key16(0xFFFE);

    public static readonly Key16 PlainYarnCarrierKey = new Key16(0xFFFD);
  }
}
