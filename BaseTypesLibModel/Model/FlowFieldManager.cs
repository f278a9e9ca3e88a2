/*
 * A manager created with vertical scrolling and full-width use switched on. Its layout is fixed as
 * Horizontal, because ManagerLayout has no setter and always returns that value.
 */
using System.Windows;
using BaseTypesLib.Interfaces;
using System.Runtime.Serialization;

namespace BaseTypesLib.Model
{
	[DataContract(IsReference = true)]
	public class FlowFieldManager : Manager
	{
        #region Constructor

        public FlowFieldManager()
            : base()
        {
            VerticalScroll = true;
            UseAllWidth = true;
        }

        #endregion Constructor

        #region Public Properties

        public override ManagerLayout ManagerLayout
        {
            get { return ManagerLayout.Horizontal; }
        }

        #endregion Public Properties
    }
}
