using System;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Threading;
using System.Xml.Linq;
using BBInterfaceNET.RuntimeTemplates;
using ExplorerInfrastructure;

namespace BBInterfaceNET.Services
{
    /// <summary>
    /// Writes a Java screen class for every designer file of a project, off the UI thread.
    /// </summary>
    public class CodeGenerationService : ICodeGenerationService
    {
        /// <summary>
        /// A designer file \a\Main.bbfx gives outputDir\view\a\Main.java. The callback runs once
        /// at the end, whether or not a file failed.
        /// </summary>
        public void GenerateCode(string projectPath, string projectName, string outputDir, Action callback)
        {
            ThreadPool.QueueUserWorkItem(state =>
            {
                try
                {
                    XElement project = XElement.Load(Path.Combine(projectPath, projectName));
                    // Entry names start with '\', which is stripped to get the path in the project.
                    var files = project.Descendants(ProjectFileConstants.FILE_ENTRY_NAME)
                        .Select(p => p.Attribute(ProjectFileConstants.NAME_ATTRIBUTE).Value.Substring(1))
                        .Where(p => p.ToLower().EndsWith(ProjectFileConstants.FILE_EXTENSION))
                        .ToList();

                    foreach (string file in files)
                    {
                        GenerateFile(Path.Combine(projectPath, file),
                            Path.Combine(outputDir, "view", Path.ChangeExtension(file, ".java")));
                    }
                }
                catch (Exception e)
                {
                    Debug.WriteLine("Error reading the project: " + e.Message);
                }
                finally
                {
                    callback();
                }
            });
        }

        private void GenerateFile(string sourceFilePath, string outputPath)
        {
            try
            {
                FieldGenerationTemplate template = new FieldGenerationTemplate();
                template.SourceFilePath = sourceFilePath;
                template.OutputPath = outputPath;
                string code = template.TransformText();

                Directory.CreateDirectory(Path.GetDirectoryName(outputPath));
                File.WriteAllText(outputPath, code);
            }
            catch (Exception e)
            {
                Debug.WriteLine("Error generating " + sourceFilePath + ": " + e.Message);
            }
        }
    }
}
