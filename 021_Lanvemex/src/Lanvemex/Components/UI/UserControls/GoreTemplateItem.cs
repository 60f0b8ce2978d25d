/*
 * A view-model entry for a gore template. It holds a tooltip and an image key for display, a
 * bind-off flag, left and right row counts (additional and in-gore) as short values, and a
 * row-alignment flag.
 */
namespace Lanvemex.Components.UI.UserControls
{
    public class GoreTemplateItem : ViewModelBase
    {
        #region Properties

        public string ToolTip { get; set; }

        public string ImageVectorKey { get; set; }

        public bool IsBindOff { get; set; }

        public short NumberOfRowsAdditionalLeft { get; set; }

        public short NumberOfRowsAdditionalRight { get; set; }

        public short NumberOfRowsInGoreLeft { get; set; }

        public short NumberOfRowsInGoreRight { get; set; }

        public bool IsAlignNumberOfRows { get; set; }

        #endregion Properties
    }
}
