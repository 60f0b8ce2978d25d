/*
 * Defines two internal enums with explicit integer values: four anchor directions and fifteen text
 * fields for printing.
 */
namespace DyeLine.Internals
{
    internal enum AnchorDirection
    {
        Left = 0,
        Right = 1,
        Up = 2,
        Down = 3
    }

    /// <summary>
    /// Values run from 0 to 14 without gaps, so each integer in that range casts to a named member.
    /// </summary>
    internal enum PrintTextField
    {
        CurrentDate = 0,
        ShapeSize = 1,
        PageNumber = 2,
        Filename = 3,
        DeliverDate = 4,
        Season = 5,
        StyleNumber = 6,
        CustomerNumber = 7,
        Customer = 8,
        ArticleDescription = 9,
        Retailer = 10,
        Technician = 11,
        Comment = 12,
        LinkingGauge = 13,
        LinkingMaterial = 14
    }
}
