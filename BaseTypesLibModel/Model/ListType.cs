/*
 * Enumerates two list kinds, Object and Custom, with underlying values 0 and 1.
 */
namespace BaseTypesLib.Model
{
    public enum ListType
    {
        Object,
        Custom
    }
}
