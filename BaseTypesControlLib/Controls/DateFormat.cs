/*
 * Lists five date format levels, Short to Full then Default, valued zero to four.
 */
namespace BaseTypesControlLib.Controls
{
    public enum DateFormat
    {
        Short, Medium, Long, Full, Default
    }
}
