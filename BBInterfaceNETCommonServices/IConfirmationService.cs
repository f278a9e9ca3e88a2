/*
 * Declares a confirmation dialog whose nullable boolean answer arrives through a callback.
 */
using System;


namespace BBInterfaceNET.CommonServices
{
    public interface IConfirmationService
    {
        void ShowConfirmationDialog( string caption, string text, Action<bool?> callback );
    }

}
