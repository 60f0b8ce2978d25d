using System;
using System.Windows.Controls;
using System.Windows.Media;
using Lanvemex.Components.UI.UserControls;

namespace Lanvemex.Components.UI.Printing2.SpecificationSheetViewModel
{
    /// <summary>
    /// Hosts one element of the specification sheet (a piece's outline or one of its tables) and
    /// shows it turned by <see cref="Rotation"/> and sized by <see cref="Scale"/>.
    /// </summary>
    internal sealed class FabricPieceOutlineInteractionCanvas : ContentControl
    {
        private double _rotation;
        private double _scale = 1d;

        public FabricPieceOutlineInteractionCanvas(EventType eventType, PrintMode printMode)
            : this(eventType, 0, printMode)
        {
        }

        public FabricPieceOutlineInteractionCanvas(EventType eventType, int accuracy, PrintMode printMode)
        {
            EventType = eventType;
            Accuracy = accuracy;
            PrintMode = printMode;
        }

        /// <summary>
        /// Raised when the element is slid on the sheet; never while <see cref="EventType"/> is
        /// <see cref="SpecificationSheetViewModel.EventType.Off"/>.
        /// </summary>
        public event EventHandler<EventArgs<Sheet.SlideMode, double, double>> Event;

        public EventType EventType { get; }

        public int Accuracy { get; }

        public PrintMode PrintMode { get; }

        /// <summary>Gets or sets the rotation angle in [deg].</summary>
        public double Rotation
        {
            get { return _rotation; }
            set
            {
                _rotation = value;
                UpdateTransform();
            }
        }

        /// <summary>Gets or sets the scale factor.</summary>
        public double Scale
        {
            get { return _scale; }
            set
            {
                _scale = value;
                UpdateTransform();
            }
        }

        private void UpdateTransform()
        {
            TransformGroup transform = new TransformGroup();
            transform.Children.Add(new ScaleTransform(_scale, _scale));
            transform.Children.Add(new RotateTransform(_rotation));
            RenderTransform = transform;
        }
    }
}
