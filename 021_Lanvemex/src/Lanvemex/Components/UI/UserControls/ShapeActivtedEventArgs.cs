/*
 * Carries the activated shape element and, optionally, the presenter it came from; both are fixed
 * at construction.
 */
using Lanvemex.Components.Data.PatternData.Shape;

namespace Lanvemex.Components.UI.UserControls
{
    public class ShapeActivtedEventArgs : System.EventArgs
    {
        #region fild

        private IShapeElement _shapeElement;
        private IShapeDataPresenter _presenter;

        #endregion fild

        #region constructor

        /// <summary>
        /// The element-only constructor leaves Presenter null, so handlers must check it before
        /// use.
        /// </summary>
        public ShapeActivtedEventArgs(IShapeElement element)
        {
            this.ShapeElement = element;
            this.Presenter = null;
        }

        /// <summary>
        /// Arguments run presenter first, then element, the reverse of the single-argument form's
        /// lone element.
        /// </summary>
        public ShapeActivtedEventArgs(IShapeDataPresenter presenter, IShapeElement element)
        {
            this.ShapeElement = element;
            this.Presenter = presenter;
        }

        #endregion constructor

        #region Property

        public IShapeElement ShapeElement { get { return _shapeElement; } private set { _shapeElement = value; } }

        public IShapeDataPresenter Presenter { get { return _presenter; } private set { _presenter = value; } }

        #endregion Property 
    }
}
