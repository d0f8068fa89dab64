/*
 * A command that runs an action; it can always execute. The typed form casts the parameter to T
 * (a wrong type throws InvalidCastException).
 */
using System;
using System.Windows.Input;

namespace Torderel.DocumentViewer.Utils
{
    public class SimpleRelayCommand : ICommand
    {
        private readonly Action _execute;

        public SimpleRelayCommand(Action execute)
        {
            // A null action fails here, at construction, rather than on the first Execute.
            _execute = execute ?? throw new ArgumentNullException(nameof(execute));
        }

        public event EventHandler CanExecuteChanged
        {
            // Handlers are discarded because the event is never raised; CanExecute has no changing
            // state to report.
            add { }
            remove { }
        }

        public bool CanExecute(object parameter) => true;

        public void Execute(object parameter) => _execute();
    }

    public class SimpleRelayCommand<T> : ICommand
    {
        private readonly Action<T> _execute;

        public SimpleRelayCommand(Action<T> execute)
        {
            _execute = execute ?? throw new ArgumentNullException(nameof(execute));
        }

        public event EventHandler CanExecuteChanged
        {
            add { }
            remove { }
        }

        public bool CanExecute(object parameter)
        {
            if (parameter != null)
            {
                // This cast only checks the type. A non-null parameter that is not a T throws
                // InvalidCastException here, before Execute runs; null skips the check.
                var unused = (T)parameter;
            }
            return true;
        }

        /// <summary>
        /// Null casts to a null reference or to an empty nullable, but for a non-nullable value
        /// type T the cast throws NullReferenceException.
        /// </summary>
        public void Execute(object parameter) => _execute((T)parameter);
    }
}
