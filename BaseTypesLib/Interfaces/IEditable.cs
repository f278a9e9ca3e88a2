namespace BaseTypesLib.Interfaces
{
    /// <summary>
    /// Establishes common interface for editing members of a collection. It enables
    /// the ability to decide whether or not an item is "editable".
    /// </summary>
    public interface IEditable 
    {
        /// <summary>
        /// When false, the item should not be edited.
        /// </summary>
        bool Editable { get; set; }   
    }
}
