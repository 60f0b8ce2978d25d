using ActiproSoftware.Windows.Controls.Ribbon.Input;

namespace Vision
{
    /// <summary>
    /// The drawing tool that picks a knitting element as the drawing attribute, which the search
    /// and replace attribute state switches to (written as the other drawing commands are, a
    /// command of that name).
    /// </summary>
    internal static class RibbonCommands
    {
        public static readonly RibbonCommand DrawingAttributeSelectKnittingElement = new RibbonCommand("DrawingAttributeSelectKnittingElement", typeof(RibbonCommands));
    }
}
