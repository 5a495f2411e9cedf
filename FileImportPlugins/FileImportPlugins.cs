using System;
using System.IO;

using Rhino;
using Rhino.Commands;
using Rhino.PlugIns;
using Rhino.FileIO;

namespace FileImportPlugins {
	public class FileImportPluginsCommand : Command {
		public FileImportPluginsCommand() => Instance = this;

		public static FileImportPluginsCommand Instance { get; private set; }

		public override string EnglishName => "FileImportPluginsCommand";

		protected override Result RunCommand(RhinoDoc doc, RunMode mode) {
			// No command is needed to use file importers.
			return Rhino.Commands.Result.Success;
		}
	}

	public class FileImportPluginsPlugIn : FileImportPlugIn {
		public FileImportPluginsPlugIn() => Instance = this;

		public static FileImportPluginsPlugIn Instance { get; private set; }

		/// <summary>
		/// The order of these AddFileType calls fixes each entry's index, and ReadFile's
		/// expected_index values mirror it, so reordering here needs matching changes there.
		/// </summary>
		protected override FileTypeList AddFileTypes(FileReadOptions options) {
			var list = new FileTypeList();

			// Rhino must know what extensions the user wants to import.
			// This way, the 'Files of type' menu gets populated.
			list.AddFileType("My Super File (*.super)", "super");
			list.AddFileType("My duplicate File (*.dup)", "dup");
			list.AddFileType("My Mediocre File (*.med)", "med");
			list.AddFileType("My File (*.my)", "my");

			return list;
		}

		protected override bool ReadFile(
			string filename, int index, RhinoDoc doc, FileReadOptions options
		) {
			var ext = Path.GetExtension(filename);
			int expected_index;

			// We expect Rhino to give our preferred index if the user has selected
			// one of our entry in 'Files of type'.
			if (ext.ToLower().EndsWith("super")) {
				expected_index = 0;
			} else if (ext.ToLower().EndsWith("dup")) {
				expected_index = 1;
			} else if (ext.ToLower().EndsWith("med")) {
				expected_index = 2;
			} else if (ext.ToLower().EndsWith("my")) {
				expected_index = 3;
			} else {
				// Any other extension reports the read as failed.
				return false;
			}

			// Nothing is read into doc. Only the index Rhino passed is logged beside the expected
			// one, and success is returned either way.
			RhinoApp.WriteLine($"PLUGIN-1: {filename}: Expected {expected_index}, got {index}");
			return true;
		}

		protected override LoadReturnCode OnLoad(ref string errorMessage) {
			RhinoApp.WriteLine("Loaded FileImportPluginsPlugIn");
			return LoadReturnCode.Success;
		}

		/// <summary>
		/// Loaded on demand, so OnLoad's message appears only once the plug-in is needed.
		/// </summary>
		public override PlugInLoadTime LoadTime => PlugInLoadTime.WhenNeeded;
	}
}
