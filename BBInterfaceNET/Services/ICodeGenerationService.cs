/*
 * Contract for generating a project's code into a directory, then invoking a callback.
 */
using System;

namespace BBInterfaceNET.Services
{
    public interface ICodeGenerationService
    {
        void GenerateCode(string projectPath, string projectName, string outputDir, Action callback);
    }
}
