/*
 * View abstraction exposing only a settable DataContext for binding.
 */
namespace ExplorerInfrastructure
{
    public interface IView
    {
        object DataContext { get; set; }
    }
}
