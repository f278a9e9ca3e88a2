/*
 * Horizontal placement of an image within its background area.
 */
namespace BaseTypesLib.Model.Backgrounds
{
    public enum PositionX
    {
        Left, Center, Right
    }
}
