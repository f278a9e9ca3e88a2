/*
 * Abstraction that presents an AddFieldViewModel and hands a bool result back to the caller.
 */
using BBInterfaceNET.Designer.ViewModels;

namespace BBInterfaceNET.Designer.Services
{
    public interface IAddFieldService
    {
        bool ShowAddFieldView(AddFieldViewModel vm);
    }
}
