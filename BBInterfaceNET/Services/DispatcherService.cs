using System;
using System.Windows;

namespace BBInterfaceNET.Services
{
    /// <summary>
    /// Runs actions on the UI thread, from whatever thread asks.
    /// </summary>
    public class DispatcherService : IDispatcherService
    {
        public void Dispatch(Action action)
        {
            Application.Current.Dispatcher.BeginInvoke(action);
        }
    }
}
