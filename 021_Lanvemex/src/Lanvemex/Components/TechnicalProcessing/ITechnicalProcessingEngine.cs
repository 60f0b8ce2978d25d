namespace Lanvemex.Components.TechnicalProcessing
{
    /// <summary>
    /// The engine behind the technical processing control; callers only hand it on.
    /// </summary>
    public interface ITechnicalProcessingEngine
    {
    }
}
