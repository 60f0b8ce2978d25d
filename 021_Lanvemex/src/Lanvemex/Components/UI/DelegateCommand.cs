using System;
using System.Windows.Input;

namespace Lanvemex.Components.UI
{
    /// <summary>A command named by its name and text that runs the action it is given (none: it does nothing).</summary>
    public class DelegateCommand : ICommand
    {
        private readonly Action<object> execute;

        public DelegateCommand(string name, string text, Action<object> execute)
        {
            Name = name;
            Text = text;
            this.execute = execute;
        }

        public string Name { get; }

        public string Text { get; }

        public event EventHandler CanExecuteChanged
        {
            add { }
            remove { }
        }

        public bool CanExecute(object parameter) => true;

        public void Execute(object parameter) => execute?.Invoke(parameter);
    }
}
