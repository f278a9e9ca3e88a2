using System.Windows;
using ExplorerInfrastructure;

namespace BBInterfaceNET.Services
{
    /// <summary>
    /// Merges module dictionaries into the application's resources, so every window finds their
    /// entries.
    /// </summary>
    public class DictionaryMergingService : IDictionaryMergingService
    {
        public void MergeDictionary(ResourceDictionary dictionary)
        {
            Application.Current.Resources.MergedDictionaries.Add(dictionary);
        }
    }
}
