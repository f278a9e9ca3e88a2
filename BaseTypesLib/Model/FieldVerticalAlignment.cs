/*
 * Model vertical alignment of a field: top, centre or bottom.
 */
namespace BaseTypesLib.Model
{
    public enum FieldVerticalAlignment
    {
        Top, Center, Bottom
    }
}
