// Stand-in for the GeneralUI library: a command that runs the action it was built from.
using System;
using System.Windows.Input;

namespace GeneralUI.cls
{
    public class GeneralCommand : ICommand
    {
        private readonly Action<object> execute;

        public GeneralCommand(Action<object> execute)
        {
            this.execute = execute;
        }

        public event EventHandler CanExecuteChanged { add { } remove { } }

        public bool CanExecute(object parameter)
        {
            return true;
        }

        public void Execute(object parameter)
        {
            execute(parameter);
        }
    }
}
