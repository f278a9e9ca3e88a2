/*
 * Reads and writes designer screens as XML files, reporting failure through a null or false result
 * instead of an exception. LoadFile parses the file into an XElement, rebuilds the model with
 * Field.FromXml and casts the result to MainScreen. Save serializes a MainScreen through GetXml.
 * WriteInitialFileData reuses Save with a new MainScreen.
 */
using BaseTypesLib.Model;
using System;
using System.Diagnostics;
using System.IO;
using System.Xml;
using System.Xml.Linq;

namespace BBInterfaceNET.CommonServices
{
    public class FileDesignerPersistenceService : IDesignerPersistenceService
    {
        public Field LoadFile(string filePath)
        {
            MainScreen dataFromFile = null;
            try
            {
                XElement root;
                // DTDs are refused and no resolver is set, so external entities are never fetched;
                // a file with a DOCTYPE throws and LoadFile returns null.
                XmlReaderSettings settings = new XmlReaderSettings
                {
                    DtdProcessing = DtdProcessing.Prohibit,
                    XmlResolver = null
                };
                using (XmlReader reader = XmlReader.Create(filePath, settings))
                {
                    root = XElement.Load(reader);
                }
                // A root describing anything other than a MainScreen makes this cast throw, which
                // is caught and yields null.
                dataFromFile = (MainScreen)Field.FromXml(root);
            }
            catch (Exception e)
            {
                Debug.WriteLine("Error loading file: " + e.Message);
            }
            return dataFromFile;
        }

        public bool Save(String filePath, MainScreen data)
        {
            bool rc = false;
            try
            {
                XElement root = data.GetXml();
                root.Save(filePath, SaveOptions.None);
                rc = true;
            }
            catch (Exception e)
            {
                Debug.WriteLine("Error saving file: " + e.Message);
            }
            return rc;
        }

        public bool WriteInitialFileData(string filePath)
        {
           return Save(filePath, new MainScreen());
        }
    }
}
