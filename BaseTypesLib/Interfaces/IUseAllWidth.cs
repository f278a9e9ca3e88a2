namespace BaseTypesLib.Interfaces
{
    /// <summary>
    /// Minimal interface. Just tells us that this class has the concept
    /// of taking all width, if our gui doesn't know anything about it.
    /// </summary>
    public interface IUseAllWidth
    {
        /// <summary>
        /// When true, the item takes all the width its container gives it.
        /// </summary>
        bool UseAllWidth { get; set; }
    }
}
