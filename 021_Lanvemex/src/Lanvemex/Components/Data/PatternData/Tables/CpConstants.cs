namespace Lanvemex.Components.Data.PatternData.Tables
{
    /// <summary>
    /// Constants of the colour parameter table. The table's defaults stand at key 0 (its
    /// GetWithDefaults combines every row with the row at key 0).
    /// </summary>
    public static class CpConstants
    {
        public static readonly Key16 ConstantTableDefaultKey = new Key16(0);
    }
}
