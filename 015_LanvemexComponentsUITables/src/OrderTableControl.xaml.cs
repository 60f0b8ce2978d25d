using System.Windows;
using System.Windows.Controls;
using System.Windows.Controls.Primitives;
using System.Windows.Threading;
using Lanvemex.Components.Common;
using Lanvemex.Components.Data.PatternData.Tables;
using Lanvemex.Components.Infrastructure;
using Lanvemex.Components.UI.BasicControls.Common;
using Lanvemex.Components.UI.BasicControls.Controls.DataGrid;
using Lanvemex.Components.UI.BasicControls.Controls.Dialogs;
using Lanvemex.Components.UI.BasicControls.Tagging;
using Lanvemex.Components.UI.BasicControls.TranslationMemory;
using Lanvemex.Components.UI.BasicControls.Virtualization;
using Lanvemex.Components.UI.CommonResources;
using Lanvemex.Components.UI.CommonResources.Result;
using Lanvemex.Components.UI.CommonResources.Tooltips;
using Lanvemex.Components.UI.MessageClasses;
using Lanvemex.Components.UI.Pathes;
using Lanvemex.Components.UI.Tables.Measurement.Shapes_orientation;
using Lanvemex.Translation;
using Lanvemex.Vision;
using Lanvemex.Vision.Helper;
using Lanvemex.Vision.Shapes;

namespace Lanvemex.Components.UI.Tables
{
    /// <summary>
    /// Interaktionslogik für OrderTableControl.xaml
    /// </summary>
    public partial class OrderTableControl : TableControlBase, IOrderTableControl
    {
        public OrderTableControl() : base()
        {
            // Loads the XAML-declared content, so it must run before any element from the markup
            // is used.
            InitializeComponent();
        }

        /// <summary>
        /// Null whenever DataContext is unset or is not an IOrderTableViewModel, so callers must
        /// check before use; DataContext is read again on each access rather than cached.
        /// </summary>
        public IOrderTableViewModel ViewModel => DataContext as IOrderTableViewModel;
    }
}
