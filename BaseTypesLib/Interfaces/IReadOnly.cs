/*
 * Marks an object that carries a settable read-only flag.
 */
namespace BaseTypesLib.Interfaces
{
    public interface IReadOnly
    {
        bool ReadOnly { get; set; }
    }
}
