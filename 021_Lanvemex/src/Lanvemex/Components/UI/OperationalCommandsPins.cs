namespace Lanvemex.Components.UI
{
    /// <summary>Where a drawing tool command is pinned: its side of the operational, form, line, grading shape and work space bars.</summary>
    public enum OperationalCommandsPins
    {
        OperationalSode,
        FormeSode,
        LigneSode,
        GradingShapeSode,
        WorkSpaceSode,
        WorkSpaceLeftSode,
        WorkSpaceRightSode,
        WorkSpaceUpSode,
        WorkSpaceDownSode,
    }
}
