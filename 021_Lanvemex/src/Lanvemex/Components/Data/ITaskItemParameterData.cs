namespace Lanvemex.Components.Data
{
    /// <summary>
    /// Parameter values that a parameter set task item carries.
    /// </summary>
    public interface ITaskItemParameterData
    {
    }
}
