using System.ComponentModel;
using System.Runtime.Serialization;

namespace BaseTypesLib.Model
{
    /// <summary>
    /// Field that displays horizontal or vertical line. It is not visible if field is used in Vertial or Horizontal
    /// field managers.
    /// </summary>
    [DataContract(IsReference = true)]
    public class SeparatorField : Field
    {
        /// <summary>
        /// Only the backing field is a data member. Its value is recomputed from Manager on every
        /// read of IsHorizontal.
        /// </summary>
        [DataMember] private bool isHorizontal;

        public SeparatorField()
        {
            // The handler subscribes to this object's own notifications so that a change of
            // container also refreshes IsHorizontal.
            this.PropertyChanged += SeparatorField_PropertyChanged;
        }

        void SeparatorField_PropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            // Only changes to Manager affect orientation.
            if (e.PropertyName == "Manager")
            {
                OnPropertyChanged("IsHorizontal");
            }
        }

        /// <summary>
        /// Gets bool value indicating whether separator is requested to be in horizontal position
        /// </summary>
        [Browsable(false)]
        public bool IsHorizontal
        {
            get
            {
                // read-only property.
                if ((Manager is Screen) || (Manager is VerticalFieldManager))
                    isHorizontal = true;
                else
                    isHorizontal = false;
                return isHorizontal;
            }
        }
    }
}
