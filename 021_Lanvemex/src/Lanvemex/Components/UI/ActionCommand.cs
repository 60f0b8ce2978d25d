/*
 * Wraps delegates as WPF ICommand objects, so a view model can expose an action and an optional
 * can-execute predicate to bound controls. The non-generic command ignores the binding parameter
 * when it runs its Action. The generic command casts the parameter to T for both of its delegates.
 * Both classes route CanExecuteChanged subscriptions to CommandManager.RequerySuggested when
 * registration is on, so WPF re-queries CanExecute on its own triggers; neither class raises the
 * event itself.
 */
using System;
using System.Windows.Input;

namespace Lanvemex.Components.UI
{
    public class ActionCommand : ICommand
    {
        private readonly Action _actionHandler;
        private readonly Predicate<object> _canExecuteHandler;
        /// <summary>
        /// When false, handlers attached to CanExecuteChanged are discarded, so bound controls get
        /// no requery notifications from this command.
        /// </summary>
        private readonly bool _registerToCommandManager;
        /// <summary>
        /// Holds the last predicate result seen by CanExecute(object); the parameterless CanExecute
        /// neither reads nor writes it.
        /// </summary>
        private bool _canExecute;

        public ActionCommand(Action actionHandler, Predicate<object> canExecuteHandler = null, bool registerToCommandManager = true)
        {
            _registerToCommandManager = registerToCommandManager;
            _actionHandler = actionHandler;
            _canExecuteHandler = canExecuteHandler;
        }

        public Action ActionHandler => _actionHandler;
        public Predicate<object> CanExecuteHandler => _canExecuteHandler;
        /// <summary>
        /// A disabled command reports that it cannot execute; Execute still runs the action.
        /// </summary>
        public bool IsEnabled { get; set; } = true;
        public event EventHandler CanExecuteChanged
        {
            add
            {
                if (_registerToCommandManager)
                {
                    CommandManager.RequerySuggested += value;
                }
            }

            remove
            {
                if (_registerToCommandManager)
                {
                    CommandManager.RequerySuggested -= value;
                }
            }
        }

        /// <summary>
        /// The parameter is discarded. The action runs even when CanExecute would return false, and
        /// a null action makes the call a no-op.
        /// </summary>
        public void Execute(object parameter)
        {
            _actionHandler?.Invoke();
        }

        public void Execute()
        {
            _actionHandler?.Invoke();
        }

        /// <summary>
        /// IsEnabled is checked before the predicate, so a disabled command reports false without
        /// calling the predicate.
        /// </summary>
        public bool CanExecute(object parameter)
        {
            if (!IsEnabled)
            {
                return false;
            }

            // With no predicate this always returns true.
            if (_canExecuteHandler == null)
            {
                return _canExecuteHandler == null;
            }

            // The cache is refreshed from the predicate when the two differ, and the cached value
            // is returned.
            if (_canExecute != _canExecuteHandler(parameter))
            {
                _canExecute = _canExecuteHandler(parameter);
            }

            return _canExecute;
        }

        /// <summary>
        /// Used from code rather than bindings: it honours IsEnabled, passes null to the predicate
        /// and returns the predicate's result directly.
        /// </summary>
        public bool CanExecute()
        {
            if (!IsEnabled)
            {
                return false;
            }

            if (_canExecuteHandler != null)
            {
                return _canExecuteHandler(null);
            }

            return true;
        }
    }

    /// <summary>
    /// Typed variant with no IsEnabled flag and no cached result; both delegates receive the
    /// binding parameter cast to T.
    /// </summary>
    public class ActionCommand<T> : ICommand
    {
        private readonly Action<T> _actionHandler;
        private readonly Predicate<T> _canExecuteHandler;
        private readonly bool _registerToCommandManager;

        public ActionCommand(Action<T> actionHandler, Predicate<T> canExecuteHandler = null, bool registerToCommandManager = true)
        {
            _registerToCommandManager = registerToCommandManager;
            _actionHandler = actionHandler;
            _canExecuteHandler = canExecuteHandler;
        }

        public Action<T> ActionHandler => _actionHandler;
        public Predicate<T> CanExecuteHandler => _canExecuteHandler;
        public event EventHandler CanExecuteChanged
        {
            add
            {
                if (_registerToCommandManager)
                {
                    CommandManager.RequerySuggested += value;
                }
            }

            remove
            {
                if (_registerToCommandManager)
                {
                    CommandManager.RequerySuggested -= value;
                }
            }
        }

        public void Execute(object parameter)
        {
            // The cast throws InvalidCastException when the parameter is not a T. A null parameter
            // throws NullReferenceException when T is a non-nullable value type.
            _actionHandler?.Invoke((T)parameter);
        }

        public bool CanExecute(object parameter)
        {
            if (_canExecuteHandler != null)
            {
                return _canExecuteHandler((T)parameter);
            }

            return true;
        }
    }
}
