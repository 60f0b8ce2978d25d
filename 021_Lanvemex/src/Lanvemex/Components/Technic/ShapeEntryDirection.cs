namespace Lanvemex.Components.Technic
{
    /// <summary>Eine Strukture für die ShapeEntryDirection.</summary>
    public enum ShapeEntryDirection
    {
        /// <summary>Das Wert, wenn Not set. </summary>
        Undefined = 0,

        /// <summary> Der Wert wenn Src/EntryArea liegt links. </summary>
        ToLeft = 1,

        /// <summary> Der Wert wenn Src/EntryArea liegt rechts. </summary>
        ToRight = 2
    }
}
