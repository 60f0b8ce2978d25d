using System;
using System.Linq;
using System.Windows;
using System.Windows.Input;
using ActiproSoftware.Windows.Controls.Ribbon;
using Lanvemex.Components.Data.PatternData.Shape;

namespace Lanvemex.Components.UI.MainWindow
{
    /// <summary>
    /// Base of the main windows that MainWindowController creates: the window shows the view model
    /// given as its data context and opens the shape handed to Init.
    /// </summary>
    public abstract class MainWindowBaseView : RibbonWindow
    {
        /// <summary>
        /// Gets the view model of the window, or null while the data context is not one.
        /// </summary>
        public MainWindowBaseViewModel ViewModel
        {
            get { return this.DataContext as MainWindowBaseViewModel; }
        }

        /// <summary>
        /// Opens the loaded shape data in the window and shows it.
        /// </summary>
        public abstract void Init(IShapeData shapeData);

        /// <summary>
        /// Handles a command line typed in the console: the command of the window's command
        /// bindings of that name runs, when it can.
        /// </summary>
        public void OnConsoleProcessCommand(object sender, EventArgs<string> e)
        {
            string name = e.Argument?.Trim();
            var command = this.CommandBindings.Cast<CommandBinding>()
                .Select(binding => binding.Command as RoutedCommand)
                .FirstOrDefault(routedCommand => routedCommand != null && routedCommand.Name == name);

            if (command != null && command.CanExecute(null, this))
            {
                command.Execute(null, this);
            }
        }
    }
}
