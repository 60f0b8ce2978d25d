using System;
using System.Windows;

namespace Lanvemex.Components.UI.TelrozoViews.Views.ViewSettings
{
    /// <summary>
    /// Contains all information to save UI View settings for the gradingview
    /// </summary>
    [Serializable]
    public class GradingViewSettings
    {
        /// <summary>
        /// The current zoom factor of the grading view
        /// </summary>
        public double Zoom { get; set; }

        /// <summary>
        /// Offset of the main panel scrollviewer
        /// </summary>
        public Point ScrollViewerOffset { get; set; }

        /// <summary>
        /// The last time this file was saved
        /// </summary>
        public DateTime LastOpened { get; set; }
    }
}
