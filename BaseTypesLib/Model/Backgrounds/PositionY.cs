/*
 * Vertical placement of an image within its background area.
 */
namespace BaseTypesLib.Model.Backgrounds
{
    public enum PositionY
    {
        Top, Center, Bottom
    }
}
