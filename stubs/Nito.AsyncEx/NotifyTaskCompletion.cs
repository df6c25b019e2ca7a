// A small replacement for the task-notification part of Nito.AsyncEx 4 (only 5.1.2, which lacks it,
// is served on NuGet), not that library: only the members the add-in and its XAML use.
using System;
using System.ComponentModel;
using System.Threading;
using System.Threading.Tasks;

namespace Nito.AsyncEx
{
    /// <summary>
    /// A task whose result can be bound to: Result changes when the task ends.
    /// </summary>
    public interface INotifyTaskCompletion<TResult> : INotifyPropertyChanged
    {
        Task<TResult> Task { get; }

        /// <summary>
        /// The task's result once it has run to completion, otherwise the default value.
        /// </summary>
        TResult Result { get; }

        bool IsFaulted { get; }
    }

    public static class NotifyTaskCompletion
    {
        public static INotifyTaskCompletion<TResult> Create<TResult>(Task<TResult> task) => new NotifyTaskCompletion<TResult>(task);

        public static INotifyTaskCompletion<TResult> Create<TResult>(Func<Task<TResult>> asyncAction) => Create(asyncAction());
    }

    internal sealed class NotifyTaskCompletion<TResult> : INotifyTaskCompletion<TResult>
    {
        public NotifyTaskCompletion(Task<TResult> task)
        {
            Task = task;
            if (!task.IsCompleted)
            {
                // Raised on the creator's context (the UI thread) when it has one.
                var scheduler = SynchronizationContext.Current == null ? TaskScheduler.Current : TaskScheduler.FromCurrentSynchronizationContext();
                task.ContinueWith(t =>
                    {
                        PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(nameof(Result)));
                        PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(nameof(IsFaulted)));
                    }, CancellationToken.None, TaskContinuationOptions.ExecuteSynchronously, scheduler);
            }
        }

        public Task<TResult> Task { get; }

        public TResult Result => Task.Status == TaskStatus.RanToCompletion ? Task.Result : default(TResult);

        public bool IsFaulted => Task.IsFaulted;

        public event PropertyChangedEventHandler PropertyChanged;
    }
}
