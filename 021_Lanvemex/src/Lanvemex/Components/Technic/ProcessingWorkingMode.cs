namespace Lanvemex.Components.Technic
{
    /// <summary> Der Workflow Modus. </summary>
    public enum ProcessingWorkingMode
    {
        /// <summary> Standard Prozess. </summary>
        Standard,

        /// <summary> Assistent Modus für 4 schritte. </summary>
        Assistent,

        /// <summary> Sequenz Schleife </summary>
        SequenceAll
    }
}
