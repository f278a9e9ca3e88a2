/*
 * Contract for handing an action to a dispatcher to run.
 */
using System;

namespace BBInterfaceNET.Services
{
    public interface IDispatcherService
    {
        void Dispatch(Action action);
    }
}
