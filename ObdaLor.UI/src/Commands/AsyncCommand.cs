using System;
using System.ComponentModel;
using System.Reflection;
using System.Threading.Tasks;
using System.Windows.Input;
using log4net;

namespace ObdaLor.UI.Commands
{
    public static class AsyncCommand
    {
        public static AsyncCommand<TResult> Create<TResult>(Func<Task<TResult>> command)
        {
            return new AsyncCommand<TResult>(command);
        }
    }

    /// <summary>
    /// Runs an asynchronous task, one run at a time, and raises TaskCompleted with its result after
    /// every run. A run that throws is logged and completes with the default result.
    /// </summary>
    public class AsyncCommand<TResult> : ICommand, INotifyPropertyChanged
    {
        private static readonly ILog Log = LogManager.GetLogger(MethodBase.GetCurrentMethod().DeclaringType);
        private readonly Func<Task<TResult>> _command;
        private bool _isExecuting;

        public AsyncCommand(Func<Task<TResult>> command)
        {
            _command = command;
        }

        public event EventHandler<TResult> TaskCompleted;
        public event EventHandler CanExecuteChanged;
        public event PropertyChangedEventHandler PropertyChanged;

        /// <summary>
        /// True while a run is in progress; the command cannot run again until it ends.
        /// </summary>
        public bool IsExecuting
        {
            get { return _isExecuting; }
            private set
            {
                _isExecuting = value;
                PropertyChanged?.Invoke(this, new PropertyChangedEventArgs("IsExecuting"));
                CanExecuteChanged?.Invoke(this, EventArgs.Empty);
            }
        }

        public bool CanExecute(object parameter)
        {
            return !IsExecuting;
        }

        public async void Execute(object parameter)
        {
            await ExecuteAsync(parameter);
        }

        public async Task ExecuteAsync(object parameter)
        {
            var result = default(TResult);
            IsExecuting = true;
            try
            {
                result = await _command();
            }
            catch (Exception e)
            {
                Log.Error(e);
            }
            finally
            {
                IsExecuting = false;
            }

            TaskCompleted?.Invoke(this, result);
        }
    }
}
