/*
 * Access level a field can be given: public, private or protected.
 */
namespace BaseTypesLib.Model
{
    public enum FieldVisibility
    {
        Public, Private, Protected
    }
}
