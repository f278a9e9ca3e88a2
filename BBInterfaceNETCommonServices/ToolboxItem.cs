using BaseTypesLib.Model;
using System;

namespace BBInterfaceNET.CommonServices
{
    /// <summary>
    /// Describes one control offered in the designer toolbox. Properties are plain settable fields
    /// with no validation, so any of them may be null.
    /// </summary>
    public class ToolboxItem
    {
        private string description;
        /// <summary>
        /// Description of this control
        /// </summary>
        public string Description
        {
            get { return description; }
            set { description = value; }
        }

        private Type type;
        /// <summary>
        /// Type of this control
        /// </summary>
        public Type Type
        {
            get { return type; }
            set { type = value; }
        }

        private string category;
        /// <summary>
        /// Category for this control
        /// </summary>
        public string Category
        {
            get { return category; }
            set { category = value; }
        }

       
    }

}
