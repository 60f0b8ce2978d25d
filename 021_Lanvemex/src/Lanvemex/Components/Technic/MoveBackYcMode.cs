namespace Lanvemex.Components.Technic
{
    /// <summary> Operations Modus für Yarn Carrier Move Back. </summary>
    public enum MoveBackYcMode
    {
        /// <summary> Prozess alle Yarn Carrier. </summary>
        processAll,

        /// <summary> Prozess nur YC, welche eine Knittingborder berühren. </summary>
        onlyYcOnKnitBorder
    }
}
