namespace Lanvemex.Components.Technic
{
    /// <summary>Definiert mögliche Zustände für UIDRow.</summary>
    public enum WorkflowPartition
    {
        /// <summary> Execution typ ist „Empty“ </summary>
        Empty,

        /// <summary> Execution typ ist „Expand“ </summary>
        Expand,

        /// <summary> Execution typ ist „Technic“ </summary>
        Technic
    }
}
