/*
 * Model horizontal alignment; HorizontalAlignmentConverter maps it to WPF's.
 */
namespace BaseTypesLib.Model
{
    public enum FieldHorizontalAlignment 
    {
        Left, Center, Right
    }
}
