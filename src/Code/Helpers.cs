/*
 * Small binding helpers. DelegateCommand adapts an action and a predicate to ICommand, and
 * ToObservableCollection copies a sequence into an ObservableCollection for data-bound lists.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Windows.Input;
using System.ServiceModel.Syndication;

namespace GarvaRio.Code
{
    public class DelegateCommand : ICommand
    {
        Func<object, bool> canExecute;
        Action<object> executeAction;
        /// <summary>
        /// Holds the last value canExecute returned. It starts false, so the first true result
        /// raises CanExecuteChanged.
        /// </summary>
        bool canExecuteCache;

        public DelegateCommand(Action<object> executeAction, Func<object, bool> canExecute)
        {
            this.executeAction = executeAction;
            this.canExecute = canExecute;
        }


        public bool CanExecute(object parameter)
        {
            // Each query reruns the predicate, and CanExecuteChanged fires only when the answer
            // differs from the cached one, for example false to true.
            bool temp = canExecute(parameter);

            if (canExecuteCache != temp)
            {
                canExecuteCache = temp;
                if (CanExecuteChanged != null)
                {
                    CanExecuteChanged(this, new EventArgs());
                }
            }

            return canExecuteCache;
        }

        public event EventHandler CanExecuteChanged;

        public void Execute(object parameter)
        {
            executeAction(parameter);
        }
    }

    public static class CustomExtensions
    {
        public static ObservableCollection<T> ToObservableCollection<T>(this IEnumerable<T> coll)
        {
            // A null source yields an empty collection rather than an exception.
            if (coll == null) return new ObservableCollection<T>();
            var c = new ObservableCollection<T>();
            foreach (var e in coll)
                c.Add(e);
            return c;
        }
    }
}
