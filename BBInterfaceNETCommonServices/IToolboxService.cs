/*
 * Contract that supplies the available ToolboxItem entries as a list.
 */
using System.Collections.Generic;


namespace BBInterfaceNET.CommonServices
{
    public interface IToolboxService
    {
        List<ToolboxItem> GetItems();
    }

}
