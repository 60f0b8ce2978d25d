namespace Lanvemex.Components.Data.PatternData.Tables
{
    /// <summary>
    /// Constants of the colour parameter table. The tree declares it nowhere: written from its
    /// caller (the colour parameter row, which registers the row with this key as the table's
    /// default). The table's defaults stand at key 0 (its GetWithDefaults combines every row with
    /// the row at key 0).
    /// </summary>
    public static class CpConstants
    {
        public static readonly Key16 ConstantTableDefaultKey = new Key16(0);
    }
}
