/*
 * A concrete text field that adds nothing beyond TextField.
 */
using System.Runtime.Serialization;

namespace BaseTypesLib.Model
{
	[DataContract(IsReference = true)]
	public class EditField : TextField
	{
		#region Constructor

		public EditField()
			: base()
		{ }

		#endregion
	}
}
