namespace Lanvemex.Components.Data.PatternData.Outstation
{
    /// <summary>
    /// The location of an outstation record, which ItemDataBase.HandleOutstationLocationArgs hands
    /// back; base records have none, and no record gives one.
    /// </summary>
    internal sealed class OutstationLocation
    {
    }
}
