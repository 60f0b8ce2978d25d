namespace A
{
    /// <summary>
    /// The versions of the pattern data format that the default shape line values
    /// (DefaultShapeLineValuesTable) write and read, named by their dates and releases. Their
    /// numbers follow the order of the names (None for a schema that doesn't
    /// store the part); the schema's DefaultShapeLineValues entry holds the one that is written.
    /// </summary>
    internal enum PatternDataSchema
    {
        None = 0,
        D1_20120702_03_00_00_00 = 1,
        D1_20141224_3_4_99 = 2,
        D1_20161114_3_18_00 = 3,
        D1_20170525_3_21_00 = 4,
        P2_2_18 = 5,
    }
}
