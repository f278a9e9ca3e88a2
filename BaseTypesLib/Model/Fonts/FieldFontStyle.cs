/*
 * Font styles for a field; FontStyleConverter shows only Italic as italic.
 */
namespace BaseTypesLib.Model.Fonts
{
    public enum FieldFontStyle
    {
        Plain, Italic, Bold, Underlined
    }
}
