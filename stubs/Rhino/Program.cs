// Stands in for the Rhino program: Rhino PLUGIN.dll..., then a line each: Import FILE [N], or a command's name.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using Rhino.Commands;
using Rhino.FileIO;
using Rhino.PlugIns;

namespace Rhino
{
    public static class Program
    {
        public static void Main(string[] args)
        {
            var doc = new RhinoDoc();
            var options = new FileReadOptions();
            var menu = new List<(FileImportPlugIn PlugIn, int Index, string Extension)>();
            var commands = new Dictionary<string, (FileImportPlugIn PlugIn, Command Command)>();
            var loaded = new HashSet<FileImportPlugIn>();
            string errorMessage = null;

            void Load(FileImportPlugIn plugIn)
            {
                if (plugIn != null && loaded.Add(plugIn))
                {
                    // OnLoad's return code and error message are ignored here, so a plug-in counts
                    // as loaded whatever it returns; Rhino stops loading a plug-in whose OnLoad
                    // returns an error code.
                    plugIn.OnLoad(ref errorMessage);
                }
            }

            foreach (var path in args)
            {
                var types = Assembly.LoadFrom(path).GetTypes();
                var plugIn = (FileImportPlugIn)Activator.CreateInstance(types.Single(type => type.IsSubclassOf(typeof(FileImportPlugIn))));
                foreach (var type in types.Where(type => type.IsSubclassOf(typeof(Command))))
                {
                    var command = (Command)Activator.CreateInstance(type);
                    commands[command.EnglishName] = (plugIn, command);
                }
                var fileTypes = plugIn.AddFileTypes(options).FileTypes;
                for (int index = 0; index < fileTypes.Count; index++)
                {
                    menu.Add((plugIn, index, fileTypes[index].Extension));
                    Console.WriteLine($"{menu.Count} {fileTypes[index].Description}");
                }
                if (plugIn.LoadTime == PlugInLoadTime.AtStartup)
                {
                    Load(plugIn);
                }
            }

            string line;
            while ((line = Console.ReadLine()) != null)
            {
                var words = line.Split(' ', StringSplitOptions.RemoveEmptyEntries);
                if (words.Length > 1 && words[0] == "Import")
                {
                    var entry = words.Length > 2 && int.TryParse(words[2], out var number)
                        ? menu.ElementAtOrDefault(number - 1)
                        : menu.FirstOrDefault(item => words[1].EndsWith("." + item.Extension, StringComparison.OrdinalIgnoreCase));
                    Load(entry.PlugIn);
                    if (entry.PlugIn == null || !entry.PlugIn.ReadFile(words[1], entry.Index, doc, options))
                    {
                        Console.WriteLine($"Unable to import {words[1]}");
                    }
                }
                else if (commands.TryGetValue(line, out var command))
                {
                    Load(command.PlugIn);
                    Console.WriteLine($"{line}: {command.Command.RunCommand(doc, RunMode.Interactive)}");
                }
                else
                {
                    Console.WriteLine($"Unknown command: {line}");
                }
            }
        }
    }
}
