namespace Lanvemex.Components.UI
{
    /// <summary>The tooltip of a context menu command: its title and description.</summary>
    public class RibbonToolTip
    {
        public string Title { get; set; }

        public string Description { get; set; }
    }
}
