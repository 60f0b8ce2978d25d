/*
 * Holds fixed key boundaries and per-table index caps for table limits. Every value is a ushort
 * constant, so each lies between 0 and 65535; several caps equal 65535, the largest ushort, so
 * those tables are bounded only by the type itself. The nested enum TableRowRangeMarks tags
 * particular table rows with fixed ushort values.
 */
namespace Lanvemex.Components.Data;

public static class TableLimitsFixedKeys
{
    public const ushort FIRST_COUNTER_KEY = 10100;
    /// <summary>
    /// Direct keys start at 30100, well above the first counter key of 10100, and run up to
    /// LAST_DIRECT_KEY, 2900 keys further on.
    /// </summary>
    public const ushort FIRST_DIRECT_KEY = 30100;
    public const ushort LAST_DIRECT_KEY = 33000;
    public const ushort MAX_NUMBER_OF_VARIATIONS_PER_INDEX = 100;
    public const ushort MAX_CARRIAGE_SPEED_INDEXES = 20;
    public const ushort MAX_CYCLE_INDEXES = 39;
    public const ushort MAX_RACKING_CORRECTION_INDEXES = 50;
    public const ushort MAX_RECLAIMING_INDEXES = 100;
    public const ushort MAX_STITCH_LENGTH_INDEXES = 100;
    public const ushort MAX_STITCH_LENGTH_SECOND_INDEXES = 100;
    public const ushort MAX_TAKE_DOWN_AUXILIARY_INDEXES = 50;
    public const ushort MAX_TAKE_DOWN_MAIN_INDEXES = 50;
    public const ushort MAX_YCI_INDEXES = 20;
    public const ushort MAX_YDI_INDEXES = 20;
    public const ushort MAX_YPI_INDEXES = 9;
    public const ushort MAX_YC_RAIL_NUMBER = 20;
    public const ushort MAX_PLATING_COLORS_OF_ITEM = 4;
    public const ushort MAX_MULTISYSTEM_COLORS_OF_ITEM = 4;
    /// <summary>
    /// This equals ushort.MaxValue, so a ushort loop counter tested with &lt;= against it wraps to
    /// 0 and never stops.
    /// </summary>
    public const ushort MAX_MEASUREMENT_INDEXES = 65535;
    public const ushort MAX_FORMULA_INDEXES = 65535;
    public const ushort MAX_DIMENSIONING_INDEXES = 65535;
    public const ushort MAX_STITCHDENSITY_INDEXES = 100;
    public const ushort MAX_FABRICPIECE_INDEXES = 100;
    public const ushort MAX_GRADINGPOINT_INDEXES = 65535;
    public const ushort MAX_GRADINGPOINTGROUPING_INDEXES = 65535;
    public const ushort MAX_CONTROLDIMENSIONING_INDEXES = 65535;
    public const ushort MAX_KNITTINGRANGETYPE_INDEXES = 65535;
    public const ushort MAX_BACKGROUNDIMAGES_INDEXES = 65535;
    public const ushort MAX_LINKINGTEXT_INDEXES = 65535;
    public const ushort MAX_LINKINGCOMMONINFO_INDEXES = 1;
    /// <summary>
    /// key range scenario 1: 500 - 523
    /// key range scenario 2: 530 - 576
    /// key range scenario 3: 580 - 626
    /// key range scenario 4: 630 - 654
    /// </summary>
    public const ushort MAX_SHAPELINE_MAIN_NUMBER = 654;
    /// <summary>
    /// key range scenario 1: 601 - 638
    /// key range scenario 2: 641 - 677
    /// key range scenario 3: 681 - 700
    /// </summary>
    public const ushort MAX_COLOR_MAIN_NUMBER = 700;
    /// <summary>
    /// max subNumber is equal to (max colorIndex for range 1 = LastSpecificRow - 1) + 32
    /// or (max colorIndex for range 2 = LastSpecificRow - 8191) + 32
    /// </summary>
    public const ushort MAX_COLOR_SUB_NUMBER = 64;
    /// <summary>
    /// Larger than the general MAX_NUMBER_OF_VARIATIONS_PER_INDEX of 100: range attributes allow
    /// 500 variations per index.
    /// </summary>
    public const ushort MAX_RANGEATTRIBUTE_VARIATIONS_PER_INDEX = 500;
    public const ushort MAX_ORDER_INDEXES = 100;
    public const ushort MAX_YARNMEASUREWHEEL_INDEXES = 16;
    /// <summary>
    /// Row marks use the same ushort underlying type as the constants, so a cast compares them
    /// directly; None is 0, the enum's default value.
    /// </summary>
    public enum TableRowRangeMarks : ushort
    {
        None = 0,
        KeyXYZ1 = 100,
        KeyXYZ2 = 101,
    }
}
