/*
 * How a manager arranges its contents: horizontally, vertically or in a custom way.
 */
namespace BaseTypesLib.Model
{
    public enum ManagerLayout
    {
        Horizontal, Vertical, Custom
    }
}
