// Stand-in for Prism 4 (Microsoft.Practices.Prism), which no registry here serves: only the
// members this project calls.
using System;

namespace Microsoft.Practices.Prism
{
    /// <summary>
    /// An object that knows whether it is the active one, and tells when that changes.
    /// </summary>
    public interface IActiveAware
    {
        bool IsActive { get; set; }

        event EventHandler IsActiveChanged;
    }
}
