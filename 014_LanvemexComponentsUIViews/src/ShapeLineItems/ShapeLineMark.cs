using Lanvemex.Translation;
using System.Windows;

namespace Lanvemex.Components.UI.Views.ShapeLineItems
{
    /// <summary>
    /// A point mark on a shape line that differs from its base only by its translated tool tip.
    /// </summary>
    public sealed class ShapeLineMark : ShapeLinePointViewModel
    {

        #region Constructors

        public ShapeLineMark(Point uiPoint, double zoom): base(uiPoint, zoom)
        {
        }

        #endregion

        #region Override Properties

        /// <summary>
        /// Only the getter is overridden, so assignments still go to the base setter.
        /// </summary>
        public override string ToolTip { get => TranslationManager.Translation["ShapeMarkVectorTelrozo_ShapeMarkPointOfLine"].ToString();}

        #endregion

    }
}
