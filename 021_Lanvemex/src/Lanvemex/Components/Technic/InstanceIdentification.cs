namespace Lanvemex.Components.Technic
{
    /// <summary>Eine Strukture für die Instanzen.</summary>
    public enum InstanceIdentification
    {
        /// <summary> Standard. </summary>
        Standard,

        /// <summary> Auto Expand. </summary>
        AutoExpand,

        /// <summary> Process control. </summary>
        ProcessControl,

        // The yarn carrier dialog, which expands a region through the update workflow.
        YarnCarriersDialog
    }
}
