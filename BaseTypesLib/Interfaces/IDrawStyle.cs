namespace BaseTypesLib.Interfaces
{
    /// <summary>
    /// Marks the fields that draw text in a style of their own.
    /// </summary>
    public interface IDrawStyle
    {
    }
}
