using Lanvemex.Translation;
using System.Windows;

namespace Lanvemex.Components.UI.Views.ShapeLineItems
{
    /// <summary>
    /// The base view model for a point drawn on the shape line panel, holding its center in UI
    /// coordinates and its zoom. Each property raises a change notification only when its value
    /// actually changes.
    /// </summary>
    public class ShapeLinePointViewModel : ViewModelBase
    {
        #region Instance Fields

        private string toolTip;
        private Point uiCenterPoint;
        private double zoom;

        #endregion

        #region Constructors

        public ShapeLinePointViewModel(Point uiPoint, double zoom)
        {
            Zoom = zoom;
            UiCenterPoint = uiPoint;
        }

        #endregion

        #region Properties

        public double Zoom
        {
            get => zoom;
            set
            {
                // Equals is used so an unchanged value raises no notification; unlike ==,
                // double.Equals also treats NaN as equal to NaN.
                if (zoom.Equals(value))
                {
                    return;
                }

                zoom = value;
                OnAutoPropertyChanged();
            }
        }

        public Point UiCenterPoint
        {
            get => uiCenterPoint;
            set
            {
                if (uiCenterPoint == value)
                {
                    return;
                }

                uiCenterPoint = value;
                OnAutoPropertyChanged();
            }
        }

        public virtual string ToolTip
        {
            // Reads the translation table on every access; subclasses override the getter with
            // their own key.
            get => TranslationManager.Translation["ShapePointVectorTelrozo_ShapePoint"].ToString();
            set
            {
                if (toolTip == value)
                {
                    return;
                }

                toolTip = value;
                OnAutoPropertyChanged();
            }
        }

        #endregion
    }
}
