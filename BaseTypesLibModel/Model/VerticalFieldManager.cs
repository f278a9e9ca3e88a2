/*
 * Manager whose layout is fixed to vertical by overriding ManagerLayout; it adds no state of its
 * own.
 */
using System.Runtime.Serialization;

namespace BaseTypesLib.Model
{
    [DataContract(IsReference = true)]
    public class VerticalFieldManager : Manager
    {
        public override ManagerLayout ManagerLayout
        {
            get { return ManagerLayout.Vertical; }
        }
    }
}
