// Stands in for RhinoCommon, Rhino's SDK: only what the two plug-ins use.
using System;
using System.Collections.Generic;
using Rhino.FileIO;

namespace Rhino
{
    public static class RhinoApp
    {
        /// <summary>
        /// This stub prints to the console; Rhino writes the message to its command-line window.
        /// </summary>
        public static void WriteLine(string message)
        {
            Console.WriteLine(message);
        }
    }

    public class RhinoDoc
    {
    }
}

namespace Rhino.FileIO
{
    public class FileReadOptions
    {
    }
}

namespace Rhino.Commands
{
    public enum Result { Success }

    public enum RunMode { Interactive }

    public abstract class Command
    {
        public abstract string EnglishName { get; }

        protected internal abstract Result RunCommand(RhinoDoc doc, RunMode mode);
    }
}

namespace Rhino.PlugIns
{
    public enum LoadReturnCode { Success }

    public enum PlugInLoadTime { AtStartup, WhenNeeded }

    public class FileTypeList
    {
        internal List<(string Description, string Extension)> FileTypes { get; } = new();

        public void AddFileType(string description, string extension)
        {
            FileTypes.Add((description, extension));
        }
    }

    public abstract class FileImportPlugIn
    {
        protected internal abstract FileTypeList AddFileTypes(FileReadOptions options);

        protected internal abstract bool ReadFile(string filename, int index, RhinoDoc doc, FileReadOptions options);

        protected internal abstract LoadReturnCode OnLoad(ref string errorMessage);

        public abstract PlugInLoadTime LoadTime { get; }
    }
}
