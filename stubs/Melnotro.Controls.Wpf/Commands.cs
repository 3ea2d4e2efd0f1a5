// Stands in for the maker's Melnotro.Controls.Wpf assembly, which this project cannot have.
using System;
using System.Threading.Tasks;
using System.Windows.Input;

namespace Melnotro.Controls.Wpf
{
    public class SimpleCommand : ICommand
    {
        private readonly Action execute;
        private readonly Func<bool> canExecute;
        private readonly bool checkCanExecuteOnExecute;

        /// <param name="checkCanExecuteOnExecute">When false, Execute runs the action without asking canExecute.</param>
        public SimpleCommand(Action execute, Func<bool> canExecute = null, bool checkCanExecuteOnExecute = true)
        {
            this.execute = execute;
            this.canExecute = canExecute;
            this.checkCanExecuteOnExecute = checkCanExecuteOnExecute;
        }

        // canExecute is asked each time; nothing announces a change.
        public event EventHandler CanExecuteChanged
        {
            add { }
            remove { }
        }

        public bool CanExecute(object parameter)
        {
            return canExecute?.Invoke() ?? true;
        }

        public void Execute(object parameter)
        {
            if (!checkCanExecuteOnExecute || CanExecute(parameter))
            {
                execute();
            }
        }
    }

    public class AsyncCommand : ICommand
    {
        private readonly Func<Task> execute;
        private readonly Func<bool> canExecute;

        public AsyncCommand(Func<Task> execute, Func<bool> canExecute)
        {
            this.execute = execute;
            this.canExecute = canExecute;
        }

        public event EventHandler CanExecuteChanged;

        public bool CanExecute(object parameter)
        {
            return canExecute?.Invoke() ?? true;
        }

        public async void Execute(object parameter)
        {
            await execute();
            CanExecuteChanged?.Invoke(this, EventArgs.Empty);
        }
    }
}
