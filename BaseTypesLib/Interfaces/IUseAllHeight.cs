namespace BaseTypesLib.Interfaces
{
    /// <summary>
    /// Minimal interface. Just tells us that this class has the concept
    /// of taking all height, if our gui doesn't know anything about it.
    /// </summary>
    public interface IUseAllHeight
    {
        /// <summary>
        /// When true, the item takes all the height its container gives it.
        /// </summary>
        bool UseAllHeight { get; set; }
    }
}
