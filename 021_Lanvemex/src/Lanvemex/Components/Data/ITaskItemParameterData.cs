namespace Lanvemex.Components.Data
{
    /// <summary>
    /// The old and new values a parameter set task item carries (see ParameterDataItem).
    /// </summary>
    public interface ITaskItemParameterData
    {
    }
}
