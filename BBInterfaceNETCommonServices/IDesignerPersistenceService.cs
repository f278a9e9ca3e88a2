/*
 * Contract for loading and saving designer files; loading yields a Field, saving requires a
 * MainScreen.
 */
using BaseTypesLib.Model;

namespace BBInterfaceNET.CommonServices
{
    public interface IDesignerPersistenceService
    {
        Field LoadFile(string filePath);
        bool Save(string filePath, MainScreen data);
        bool WriteInitialFileData(string FilePath);
    }

}
