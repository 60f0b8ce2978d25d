namespace Lanvemex.Components.UI.UserControls
{
    /// <summary>
    /// Which distance table of the start configuration a distance view model shows.
    /// </summary>
    public enum DistanceTableKind
    {
        Narrowing,
        Widening
    }
}
