namespace BaseTypesControlLib.Controls
{
    public enum TimeFormat
    {
        /// <summary>
        /// Saved by name; Default shows as Short.
        /// </summary>
        Short, Long, Default
    }
}
