namespace Lanvemex.Components.Data.PatternData.State
{
    /// <summary>
    /// A needle data as its state sees it: whether its changes are recorded for undo (the
    /// state's IsUndoAbility pushes that down to each one).
    /// </summary>
    internal interface INeedleDataRel
    {
        bool IsUndoAble { get; set; }
    }
}
