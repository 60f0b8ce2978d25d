using Lanvemex.Components.Business;
using Lanvemex.Components.Infrastructure.Selectable;
using Lanvemex.Components.ViewModelFactory;
using Lanvemex.Translation;
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using System.Windows.Media;

namespace Lanvemex.Components.UI.Views.ShapeLineItems
{
    /// <summary>
    /// Describes one sub-line of a shape for display: its points, brush, description and the table
    /// item line it belongs to. Its selected state starts from the global sub-line selection, the
    /// same list the canvas click handler writes to.
    /// </summary>
    public class ShapeSubLineViewModel : ViewModelBase, ISelectable
    {
        #region Instance Fields

        private bool isSelected;

        #endregion

        #region Constructors

        public ShapeSubLineViewModel(ITableItemShapeLineViewModel tableItemShapeLineViewModel, IEnumerable<Point> points, Brush lineBrush, string description = null)
        {
            // The points are copied once into a new PointCollection, so later changes to the
            // source sequence do not reach it.
            var polylinePoints = new PointCollection();
            foreach (Point point in points)
            {
                polylinePoints.Add(point);
            }

            Points = polylinePoints;
            LineBrush = lineBrush;

            // A null or empty description falls back to the translated default text.
            if (string.IsNullOrEmpty(description))
            {
                description = TranslationManager.Translation["ShapeMainLineVectorTelrozo_ShapeLine"].ToString();
            }

            Description = description;
            TableItemShapeLineViewModel = tableItemShapeLineViewModel;
            // Starts selected when the table item is already in the global sub-line selection, so
            // a newly built view model matches the current selection.
            IsSelected = DependencyInjectionFactory.GetInstance<IGlobalStatus>().TelrozoSelectionService.SelectedShapeSubLineViewModels.SelectedItems.Contains(TableItemShapeLineViewModel);
        }

        #endregion

        #region Properties

        public PointCollection Points { get; }

        public Brush LineBrush { get; }

        public string Description { get; set; }

        public ITableItemShapeLineViewModel TableItemShapeLineViewModel { get; }

        public bool IsSelected
        {
            get => isSelected;
            set
            {
                if (isSelected == value)
                {
                    return;
                }

                isSelected = value;
                OnAutoPropertyChanged();
            }
        }

        #endregion

    }
}
