using System.Windows;

namespace ExplorerInfrastructure
{
    //interface for merging external resource dictionary
    public interface IDictionaryMergingService
    {
        /// <summary>
        /// Implementations add the given dictionary to their own resources so its entries become
        /// available.
        /// </summary>
        void MergeDictionary(ResourceDictionary dictionary);
    }
}
