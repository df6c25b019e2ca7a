using System;

namespace ObdaLor.UI.Commands
{
    /// <summary>
    /// A command that runs an action without a parameter; the command parameter is ignored.
    /// </summary>
    public class RelayCommand : DelegateCommand
    {
        public RelayCommand(Action execute) : this(execute, null)
        {
        }

        public RelayCommand(Action execute, Func<bool> canExecute)
            : base(parameter => execute(), canExecute == null ? (Predicate<object>)null : parameter => canExecute())
        {
        }
    }
}
