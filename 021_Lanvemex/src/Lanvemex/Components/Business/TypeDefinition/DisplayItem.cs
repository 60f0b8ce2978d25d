using System.Windows.Media;
using System.ComponentModel;
using System.Runtime.CompilerServices;

namespace Lanvemex.Components.Business.TypeDefinition
{
    public class DisplayItem : INotifyPropertyChanged
    {
        /// <summary>
        /// Static, so one zoom applies to every DisplayItem at once.
        /// </summary>
        private static int _ZoomFactor = 1;

        /// <summary>
        /// Hõhe des Parts in Pixeln fõr die graphische Darstellung im Cam
        /// </summary>
        public int Height
        { get { return Count * ZoomFactor; } }

        /// <summary>
        /// Anzahl der Reihen
        /// </summary>
        public int Count { get; set; }

        /// <summary>
        /// Text des DisplayItems
        /// </summary>
        public string Text { get; set; }

        /// <summary>
        /// Defaults to white until a colour is set.
        /// </summary>
        private Color _FillColor = Color.FromRgb(0xFF, 0xFF, 0xFF);
        /// <summary>
        /// Hierûber wird die Farbe des Parts angezeigt.
        /// </summary>
        public Color FillColor
        {
            get { return _FillColor; }
            // Setting the colour raises no change notification.
            set { _FillColor = value; }
        }

        /// <summary>
        /// Ermittelt den Zoom aktuell
        /// </summary>
        public static int ZoomFactor { get => _ZoomFactor; set => _ZoomFactor = value; }

        /// <summary>
        /// INotifyPropertyChanged PropertyChanged event
        /// </summary>
        public event PropertyChangedEventHandler PropertyChanged;

        /// <summary>
        /// Raises the PropertyChanged event
        /// </summary>
        /// <param name="propertyName">
        /// The name of the property that reports the change
        /// </param>
        protected virtual void OnPropertyChanged([CallerMemberName] string propertyName = null)
        { this.PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(propertyName)); }
    }
}
