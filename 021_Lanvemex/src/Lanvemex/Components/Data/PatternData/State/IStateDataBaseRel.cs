namespace Lanvemex.Components.Data.PatternData.State
{
    /// <summary>
    /// A control data as its state sees it: its kind, whether it is empty and whether its changes
    /// are recorded for undo (the state's IsUndoAbility pushes that down to each one).
    /// </summary>
    internal interface IStateDataBaseRel
    {
        ControlDataKind Kind { get; }

        bool IsEmpty { get; }

        bool IsUndoAble { get; set; }
    }
}
